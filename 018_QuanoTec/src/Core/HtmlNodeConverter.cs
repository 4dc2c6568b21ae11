/*
 * Turns an HtmlAgilityPack node tree into a parallel tree of ElementTransform objects. ConvertNode
 * picks a transform class from the node's lower-cased, trimmed tag name, and for one tag also from
 * an attribute value. It then attaches the transform under the given parent and recurses into
 * every child node. The same PageViewModel is set as Target on every node created, and children
 * keep their document order.
 */
using HtmlAgilityPack;
using QuanoTec.Sys.GenCode;
using App.Localization;
using Models;

namespace Core
{
    //元素转换
    internal class HtmlNodeConverter
    {
        /// <summary>
        /// Works depth-first: a node is fully set up and added to e before its first child is
        /// converted, so recursion depth follows the nesting depth of the HTML. The caller supplies
        /// the parent e, which receives the new node.
        /// </summary>
        internal void ConvertNode(HtmlNode c, ElementTransform e, PageViewModel i)
        {
            ElementTransform node = null;
            // Lower-casing and trimming let a tag written in capitals or with surrounding spaces
            // still match its key.
            string tagName = c.Name.ToLower().Trim();
            if (tagName == Core2.ResourceKeys.ajxi())
            {
                // The attribute value comparison is exact and case-sensitive; a missing attribute
                // and an unlisted value both fall back to TagNameTransform.
                if (c.Attributes.Contains(Core2.ResourceKeys.auhb()))
                {
                    string nvaValue = c.Attributes[Core2.ResourceKeys.auhb()].Value;
                    if (nvaValue == Core2.ResourceKeys.auhc())
                    {
                        node = new TagVariantC();
                    }
                    else if (nvaValue == Core2.ResourceKeys.arzl())
                    {
                        node = new TagVariantD();
                    }
                    else if (nvaValue == Core2.ResourceKeys.auhd())
                    {
                        node = new TagVariantE();
                    }
                    else if (nvaValue == Core2.ResourceKeys.auhe())
                    {
                        node = new TagVariantF();
                    }
                    else if (nvaValue == Core2.ResourceKeys.auhf())
                    {
                        node = new TagVariantA();
                    }
                    else if (nvaValue == Core2.ResourceKeys.auhg())
                    {
                        node = new TagVariantB();
                    }
                    else
                    {
                        node = new TagNameTransform();
                    }
                }
                else
                {
                    node = new TagNameTransform();
                }
            }
            else if (tagName == Core2.ResourceKeys.ajvv())
            {
                node = new BindingElementTransform();
            }
            else if (tagName == Core2.ResourceKeys.augz())
            {
                node = new EmptyElementTransform();
            }
            else if (tagName == Core2.ResourceKeys.ajvg())
            {
                node = new SingleCharTagElement();
            }
            else if (tagName == Core2.ResourceKeys.ajuo())
            {
                node = new MediumTagElement();
            }
            else if (tagName == Core2.ResourceKeys.auha())
            {
                node = new ShortTagElement();
            }
            else if (tagName == Core2.ResourceKeys.ajtt())
            {
                node = new TextTransform();
            }
            else if (tagName == Core2.ResourceKeys.ajts())
            {
                node = new PassThroughTransform();
            }
            else
            {
                // Any tag name not matched above gets PlainElementTransform, so node is never null
                // when Target is set.
                node = new PlainElementTransform();
            }
            // Target and Initialize both run before the node is attached and before any child is
            // converted.
            node.Target = i;
            node.Initialize(c);
            e.Children.Add(node);
            foreach (HtmlNode item in c.ChildNodes)
            {
                ConvertNode(item, node, i);
            }
        }
    }
}
