/*
 * Describes one binding of a control attribute: its name, path expression, quote style, mode,
 * kind, input kind, and list or format details. It can save itself to a JObject and load itself
 * back through JsonHelper2 and a PreCompileWrapper, clone itself field by field, and derive source
 * and target names from its path. Enum fields are written with ToString and read back with
 * Enum.Parse, so the saved text must match the enum member names.
 */
using HtmlAgilityPack;
using Newtonsoft.Json.Linq;
using QuanoTec.Design;
using ResourceKeys = Core2.ResourceKeys;

namespace Core
{

    /// <summary>
    /// 数据绑定项
    /// </summary>
    internal class BindingEntry
    {
        /// <summary>
        /// Set by the creating code, usually equal to the BindingDictionary key. Renaming it later
        /// does not move the entry to a new key.
        /// </summary>
        private string bindingName;
        /// <summary>
        /// 数据绑定的模式
        /// </summary>
        internal QuanoTec.Design.DatasBindingMode Mode;

        /// <summary>
        /// 数据绑定的方式
        /// </summary>
        internal QuanoTec.Design.DatasBindingType Kind;

        /// <summary>
        /// 输入绑定模式
        /// </summary>
        internal QuanoTec.Design.InputBindingType InputKind;

        //绑定表达式
        private string path;
        private string converterName;
        private string fallbackValue;
        private string itemName;
        private string filterValue;
        private string formatString;
        private string styleName;

        /// <summary>
        /// 绑定项的名称
        /// </summary>
        internal string GetBindingName()
        {
            return bindingName;
        }

        internal void SetBindingName(string key)
        {
            bindingName = key;
        }

        /// <summary>
        /// 获取前端绑定Watch的控件名称
        /// </summary>
        internal string GetTargetName()
        {
            // A null or empty path gives the empty string instead of throwing.
            if (string.IsNullOrEmpty(GetPath()))
            {
                return ResourceKeys.Common_EmptyStr();
            }

            // For a path such as "form.name" that contains the Designer_Point marker, the split on
            // '.' returns "name". A path without the marker gives the empty string.
            if (GetPath().Contains(ResourceKeys.Designer_Point()))
            {
                return GetPath().Split('.')[1];
            }

            return ResourceKeys.Common_EmptyStr();
        }


        /// <summary>
        /// 获取前端绑定Watch的控件的名称的前缀
        /// </summary>
        internal string GetSourceName()
        {
            if (string.IsNullOrEmpty(GetPath()))
            {
                return ResourceKeys.Common_EmptyStr();
            }

            if (GetPath().Contains(ResourceKeys.Designer_Point()))
            {
                // Same test as GetTargetName, but takes the first segment: "form.name" gives
                // "form".
                return GetPath().Split('.')[0];
            }

            return ResourceKeys.Common_EmptyStr();
        }

        /// <summary>
        /// JS前端配置处理时获取前端绑定Watch的数据
        /// </summary>
        internal string GetPath()
        {
            return path;
        }

        internal void SetPath(string value)
        {
            path = value;
        }

        internal string GetConverterName()
        {
            return converterName;
        }

        internal void SetConverterName(string value)
        {
            converterName = value;
        }

        internal string GetFallbackValue()
        {
            return fallbackValue;
        }

        internal void SetFallbackValue(string value)
        {
            fallbackValue = value;
        }

        internal string GetItemName()
        {
            return itemName;
        }

        internal void SetItemName(string value)
        {
            itemName = value;
        }

        internal string GetFilterValue()
        {
            return filterValue;
        }

        internal void SetFilterValue(string value)
        {
            filterValue = value;
        }

        internal string GetFormatString()
        {
            return formatString;
        }

        internal void SetFormatString(string value)
        {
            formatString = value;
        }

        internal string GetStyleName()
        {
            return styleName;
        }

        internal void SetStyleName(string value)
        {
            styleName = value;
        }

        /// <summary>
        /// Writes all twelve values under their ResourceKeys property names. This includes the
        /// binding name, which LoadFromJson reads back into the entry. Enums are stored by member
        /// name.
        /// </summary>
        internal virtual void SaveToJson(Newtonsoft.Json.Linq.JObject jObj, PreCompileWrapper converter)
        {
            JsonHelper2.AddString(converter, GetBindingName(), jObj, ResourceKeys.Prop_Key());
            JsonHelper2.AddString(converter, GetPath(), jObj, ResourceKeys.Prop_Expression());
            JsonHelper2.AddString(converter, Quote.ToString(), jObj, ResourceKeys.Prop_QuoteType());
            JsonHelper2.AddString(converter, Mode.ToString(), jObj, ResourceKeys.Prop_Mode());
            JsonHelper2.AddString(converter, Kind.ToString(), jObj, ResourceKeys.Prop_BindingType());
            JsonHelper2.AddString(converter, GetItemName(), jObj, ResourceKeys.Prop_ItemName());
            JsonHelper2.AddString(converter, GetFilterValue(), jObj, ResourceKeys.Prop_FilterValue());
            JsonHelper2.AddString(converter, GetFormatString(), jObj, ResourceKeys.Prop_FormatString());
            JsonHelper2.AddString(converter, GetConverterName(), jObj, ResourceKeys.Prop_ConverterName());
            JsonHelper2.AddString(converter, GetFallbackValue(), jObj, ResourceKeys.Prop_FallbackValue());
            JsonHelper2.AddString(converter, GetStyleName(), jObj, ResourceKeys.Prop_StyleName());
            JsonHelper2.AddString(converter, InputKind.ToString(), jObj, ResourceKeys.Prop_InputBindingType());
        }

        internal virtual void LoadFromJson(Newtonsoft.Json.Linq.JObject jObj, PreCompileWrapper converter)
        {
            // Strings are assigned as read, even when absent. Enum fields change only when their
            // text is non-empty, so an empty or absent value keeps whatever the entry already
            // holds (DoubleQuote for Quote on a new entry).
            SetBindingName(JsonHelper2.GetString(converter, jObj, ResourceKeys.Prop_Key()));

            SetPath(JsonHelper2.GetString(converter, jObj, ResourceKeys.Prop_Expression()));

            string str_Mode = JsonHelper2.GetString(converter, jObj, ResourceKeys.Prop_Mode());
            if (!string.IsNullOrEmpty(str_Mode))
            {
                // Enum.Parse is case-sensitive here and throws ArgumentException for text that
                // names no member.
                Mode = (QuanoTec.Design.DatasBindingMode)System.Enum.Parse(typeof(QuanoTec.Design.DatasBindingMode), str_Mode);

            }

            string str_QuoteType = JsonHelper2.GetString(converter, jObj, ResourceKeys.Prop_QuoteType());
            if (!string.IsNullOrEmpty(str_QuoteType))
            {
                Quote = (HtmlAgilityPack.AttributeValueQuote)System.Enum.Parse(typeof(HtmlAgilityPack.AttributeValueQuote), str_QuoteType);

            }

            string str_BindingType = JsonHelper2.GetString(converter, jObj, ResourceKeys.Prop_BindingType());
            if (!string.IsNullOrEmpty(str_BindingType))
            {
                Kind = (QuanoTec.Design.DatasBindingType)System.Enum.Parse(typeof(QuanoTec.Design.DatasBindingType), str_BindingType);

            }

            SetItemName(JsonHelper2.GetString(converter, jObj, ResourceKeys.Prop_ItemName()));

            SetFilterValue(JsonHelper2.GetString(converter, jObj, ResourceKeys.Prop_FilterValue()));

            SetFormatString(JsonHelper2.GetString(converter, jObj, ResourceKeys.Prop_FormatString()));

            SetConverterName(JsonHelper2.GetString(converter, jObj, ResourceKeys.Prop_ConverterName()));

            SetFallbackValue(JsonHelper2.GetString(converter, jObj, ResourceKeys.Prop_FallbackValue()));

            SetStyleName(JsonHelper2.GetString(converter, jObj, ResourceKeys.Prop_StyleName()));

            string str_InputBindingType = JsonHelper2.GetString(converter, jObj, ResourceKeys.Prop_InputBindingType());
            if (!string.IsNullOrEmpty(str_InputBindingType))
            {
                InputKind = (QuanoTec.Design.InputBindingType)System.Enum.Parse(typeof(QuanoTec.Design.InputBindingType), str_InputBindingType);

            }

        }


        internal virtual BindingEntry Clone()
        {
            // Every field is copied, including Quote and InputKind. Strings are immutable, so
            // sharing them between the two entries is harmless.
            BindingEntry newItem = new BindingEntry();

            newItem.SetBindingName(this.GetBindingName());
            newItem.Mode = this.Mode;
            newItem.Kind = this.Kind;
            newItem.Quote = this.Quote;

            newItem.SetPath(this.GetPath());
            newItem.SetItemName(this.GetItemName());
            newItem.SetFilterValue(this.GetFilterValue());
            newItem.SetFormatString(this.GetFormatString());
            newItem.SetConverterName(this.GetConverterName());
            newItem.SetFallbackValue(this.GetFallbackValue());
            newItem.SetStyleName(this.GetStyleName());
            newItem.InputKind = this.InputKind;

            return newItem;
        }


        internal bool EndsWithPath(string str)
        {
            // Returns true only when str is non-empty and the binding name, not the path, ends
            // with it. The comparison uses EndsWith's default culture-sensitive rules.
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }

            if (!GetBindingName().EndsWith(str))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 替换绑定项名称中的文本
        /// </summary>
        internal string ReplaceBindingName(string oldVale, string newVale)
        {
            // Replaces every occurrence of oldVale and returns the new name. Only the entry
            // changes, so a BindingDictionary holding it still lists it under the old key.
            SetBindingName(GetBindingName().Replace(oldVale, newVale));
            return GetBindingName();
        }


        /// <summary>
        /// 属性值的引号方式
        /// </summary>
        internal HtmlAgilityPack.AttributeValueQuote Quote = AttributeValueQuote.DoubleQuote;
    }
}
