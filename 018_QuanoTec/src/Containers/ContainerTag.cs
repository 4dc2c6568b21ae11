/*
 * Abstract block-level tag base built on DualValueTag. It reports itself as a block and filters
 * attributes before they reach the inherited handling.
 */
using HtmlAgilityPack;
using System;
using Core2;

namespace Containers
{
    [Serializable]
    abstract class ContainerTag : Widgets.DualValueTag
    {
        public override bool IsBlock()
        {
            return true;
        }

        internal override void ApplyAttribute(string name, string value, AttributeValueQuote quote, HtmlNode node, Core.HtmlNodeProcessor processor)
        {
            // An attribute named by ResourceKeys.avpz() is dropped here and never reaches the base
            // handler.
            if (name != ResourceKeys.avpz())
            {
                if (name == ResourceKeys.bowl() || name == ResourceKeys.blvr())
                {
                    // Because IsBlock is true here, marking the tag as wrapped stops
                    // ComponentModel2 from generating its own template binding when attributes are
                    // written.
                    isWrapped = true;
                    base.ApplyAttribute(name, value, quote, node, processor);
                    return;
                }
                base.ApplyAttribute(name, value, quote, node, processor);
            }
        }
    }
}
