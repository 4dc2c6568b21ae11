/*
 * Container model for a tree component. ApplyAttribute routes recognised source attributes into
 * fields, and the writing methods turn non-empty fields into bindings. A custom icon, chosen by
 * Behavior and ContentPath, is emitted in one of two ways depending on the output language. It
 * becomes either a nested template and custom component during the empty hook, or a single
 * attribute binding. Both ways register the icon file as an output.
 */
using System.Collections.Generic;
using HtmlAgilityPack;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using DallaRen;


namespace Widgets
{
    internal class TreeWidget : DataAccess.ChildContainerModel
    {
        internal const string TreeTitle = "树形组件";
        public string Name, Source, Href;

        internal string CssClass = string.Empty;

        internal string InlineStyle = string.Empty;
        internal string Caption = string.Empty;

        /// <summary>
        /// Defaults to the akjy key; only the avzp value together with a ContentPath turns on the
        /// custom icon.
        /// </summary>
        internal string Behavior = Core2.ResourceKeys.akjy();

        internal string ContentPath = string.Empty;

        internal override string GetEmptyValue() => Core2.ResourceKeys.awag();

        internal TreeWidget()
        {
            SetTagStyle(ModelTagStyle.ZmTree);
        }

        internal override string GetTargetTag()
        {
            AddUseOutput(Core2.ResourceKeys.asdc());
            return Core2.ResourceKeys.asdc();
        }

        internal override void ApplyAttribute(string c
            , string e, AttributeValueQuote i, HtmlNode l, Core.HtmlNodeProcessor n)
        {
            // Later matchers are skipped once one returns true, and the base sees the attribute
            // only if every matcher returns false.
            if (!TryMatchAttributeValue(c, e, ref Name, new string[] { Core2.ResourceKeys.ajua(), Core2.ResourceKeys.aqcl() })
                && !TryMatchAttributeValue(c, e, ref Source, new string[] { Core2.ResourceKeys.ajdw(), Core2.ResourceKeys.bsmo() })
                && !TryMatchAttributeValue(c, e, ref Href, new string[] { Core2.ResourceKeys.bsmp() })
                && !TryMatchAttribute(c, e, ref Caption, new string[] { Core2.ResourceKeys.bsmq() })
                && !TryMatchAttribute(c, e, ref InlineStyle, new string[] { Core2.ResourceKeys.bsmr() })
                && !TryMatchAttribute(c, e, ref Behavior, new string[] { Core2.ResourceKeys.bsms() })
                && !TryMatchAttribute(c, e, ref ContentPath, new string[] { Core2.ResourceKeys.bsmt() })
                && !TryMatchAttribute(c, e, ref CssClass, new string[] { Core2.ResourceKeys.bsmu() }))
            {
                base.ApplyAttribute(c, e, i, l, n);
            }
        }

        private bool IsCustomIcon() => Behavior == Core2.ResourceKeys.avzp() && !string.IsNullOrEmpty(ContentPath);

        internal override void WriteEmptyHook(UiTransWriter c, Dictionary<string, object> e)
        {
            //增加依赖(自定义类型)
            if (IsCustomIcon() && ToJsonText() != LanguageType.WeiXinHtml)
            {
                // The component name is the last path segment, e.g. "img/icons/leaf.svg" gives
                // "leaf.svg".
                string localFile = GetFileName(ContentPath);

                var images = new TemplateBlock2();
                images.AddBinding(Core2.ResourceKeys.bsmv(), Core2.ResourceKeys.akjr(), AttributeValueQuote.DoubleQuote);
                //增加
                var mIcon = new App.Wrappers.CustomComponent();
                mIcon.SetCustomName(localFile);
                mIcon.AddDisplayBinding(Core2.ResourceKeys.bsmw());
                mIcon.AddTwoWayBinding(Core2.ResourceKeys.auzo(), Core2.ResourceKeys.bsmx());
                //表达式
                if (!string.IsNullOrEmpty(Source))
                {
                    string refCode = Source;
                    if (refCode.EndsWith(Core2.ResourceKeys.aqcg()))
                    {
                        // When Source ends with the aqcg key, the bsmy key goes in before its last
                        // two characters, e.g. at index 4 for a six-character Source; otherwise it
                        // is appended.
                        refCode = refCode.Insert(refCode.Length - 2, Core2.ResourceKeys.bsmy());
                    }
                    else
                    {
                        refCode = refCode + Core2.ResourceKeys.bsmy();
                    }
                    mIcon.AddTwoWayBinding(Core2.ResourceKeys.axjw(), refCode);
                }
                if (!string.IsNullOrEmpty(CssClass))
                {
                    mIcon.AppendBinding(Core2.ResourceKeys.bsmd(), CssClass, AttributeValueQuote.DoubleQuote);
                }
                // The component goes inside the template block, and the block is added to Children
                // before base.WriteEmptyHook runs, so it is in place for that call.
                images.Children.Add(mIcon);

                Children.Add(images);
                AddOutput(localFile, ContentPath);
            }

            base.WriteEmptyHook(c, e);
        }

        internal override void WriteBindAttributes(UiTransWriter c, Dictionary<string, object> e)
        {
            // Each field adds its binding only when non-empty, so unset attributes produce
            // nothing.
            if (!string.IsNullOrEmpty(Name))
            {
                AddTwoWayBinding(Core2.ResourceKeys.ajua(), Name);
            }
            if (!string.IsNullOrEmpty(Source))
            {
                AddTwoWayBinding(Core2.ResourceKeys.aknp(), Source);
            }
            if (!string.IsNullOrEmpty(Caption))
            {
                AppendBinding(Core2.ResourceKeys.bsmz(), Caption, AttributeValueQuote.DoubleQuote);
            }
            if (!string.IsNullOrEmpty(InlineStyle))
            {
                AppendBinding(Core2.ResourceKeys.bsna(), InlineStyle, AttributeValueQuote.DoubleQuote);
            }
            if (!string.IsNullOrEmpty(Href))
            {
                AddTwoWayBinding(Core2.ResourceKeys.bsmp(), Href);
            }
            if (!string.IsNullOrEmpty(CssClass))
            {
                AppendBinding(Core2.ResourceKeys.bsmd(), CssClass, AttributeValueQuote.DoubleQuote);
            }
            // The WeiXinHtml counterpart of the custom-icon branch in WriteEmptyHook: the file
            // name becomes a plain attribute instead of a nested component.
            if (IsCustomIcon() && ToJsonText() == LanguageType.WeiXinHtml)
            {
                string localFile = GetFileName(ContentPath);
                AddBinding(Core2.ResourceKeys.bsnb(), localFile, AttributeValueQuote.DoubleQuote);

                AddOutput(localFile, ContentPath);
            }
            base.WriteBindAttributes(c, e);
        }

        /// <summary>
        /// Splits only on '/', so a path using backslashes comes back whole, and a path ending in
        /// '/' yields an empty last segment.
        /// </summary>
        private string GetFileName(string c)
        {
            if(string.IsNullOrEmpty(c))
            {
                return Core2.ResourceKeys.ahpr();
            }
            string[] pathSec = c.Split('/');
            return pathSec[pathSec.Length - 1];
        }

    }
}
