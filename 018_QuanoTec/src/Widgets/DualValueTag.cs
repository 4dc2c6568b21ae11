/*
 * Abstract component that holds two values parsed from attributes and always writes both back out.
 * ApplyAttribute captures them and keeps those attributes from reaching the base.
 * WriteBindAttributes writes the base attributes first, then both values, each preceded by a
 * space.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using HtmlAgilityPack;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using DallaRen;
using Core2;


namespace Widgets
{
    [Serializable]
    abstract class DualValueTag : Models.ComponentModel2
    {
        /// <summary>
        /// Both values default to ResourceKeys.akjf(), so an element with neither attribute still
        /// outputs both.
        /// </summary>
        internal string secondaryValue = ResourceKeys.akjf();
        internal string primaryValue = ResourceKeys.akjf();

        internal override void ApplyAttribute(string name, string value, AttributeValueQuote quote, HtmlNode node, Core.HtmlNodeProcessor processor)
        {
            // Either of two attribute names sets the primary value; if both appear, the later one
            // processed wins.
            if (name == ResourceKeys.bsnn() || name == ResourceKeys.akjf())
            {
                primaryValue = value;
                return;
            }
            if (name == ResourceKeys.akrf())
            {
                secondaryValue = value;
                return;
            }
            base.ApplyAttribute(name, value, quote, node, processor);
        }
        internal override void WriteBindAttributes(UiTransWriter writer, Dictionary<string, object> context)
        {
            base.WriteBindAttributes(writer, context);
            WriteSpace(writer);
            WriteAttribute(ResourceKeys.bsnn(), primaryValue, writer, context, AttributeValueQuote.DoubleQuote);
            WriteSpace(writer);
            WriteAttribute(ResourceKeys.akrf(), secondaryValue, writer, context, AttributeValueQuote.DoubleQuote);
        }
    }
}
