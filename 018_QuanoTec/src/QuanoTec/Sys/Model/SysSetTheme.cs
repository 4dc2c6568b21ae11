/*
 * Describes one theme: an alias, script, default setting, style text, template, system flag and
 * theme type, layered on the common package and remark data from the base class. ReadData and
 * WriteData move these values to and from the storage abstraction under ResourceKeys entries after
 * the base class does the same for its own members. Three of the text setters pass values through
 * TextHelper.TrimOrNull, while Alias and ThemeDefault keep values as given.
 */
using System;
using System.Xml.Serialization;
using System.Text.Json.Serialization;
using Storage;
using ResourceKeys = Core2.ResourceKeys;
using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 主题样式。
    /// </summary>
    [XmlRoot(nameof(SysSetTheme))]
    [System.Serializable]
    public class SysSetTheme : PackageRemarkModelBase
    {
        private string alias;

        [XmlAttribute] public string Alias
        {
            get => alias;
            set => alias = value;
        }

        private string themeScript;

        [XmlAttribute] public string ThemeScript
        {
            get => themeScript;
            // Normalized through TextHelper.TrimOrNull, as are ThemeStyle and ThemeTemplate but
            // not ThemeDefault.
            set => themeScript = TextHelper.TrimOrNull(value);
        }

        private string themeDefault;

        /// <summary>
        /// 主题设置项
        /// </summary>
        [XmlAttribute] public string ThemeDefault
        {
            get => themeDefault;
            set => themeDefault = value;
        }

        private string themeStyle;

        /// <summary>
        /// 主题样式
        /// </summary>
        [XmlAttribute] public string ThemeStyle
        {
            get => themeStyle;
            set => themeStyle = TextHelper.TrimOrNull(value);
        }

        private string themeTemplate;

        /// <summary>
        /// 代码模板
        /// </summary>
        [XmlAttribute] internal string ThemeTemplate
        {
            get => themeTemplate;
            set => themeTemplate = TextHelper.TrimOrNull(value);
        }

        private bool isSystem;

        [XmlAttribute]
        public bool IsSystem
        {
            get => isSystem;
            set => isSystem = value;
        }

        internal override void ReadData(IGetData data)
        {
            // The base data is read first. Alias and IsSystem use the same keys that SysSetTable
            // uses for its alias and system flag.
            base.ReadData(data);
            Alias = data.GetStringValue(ResourceKeys.ailu());
            ThemeScript = data.GetStringValue(ResourceKeys.bakg());
            ThemeDefault = data.GetStringValue(ResourceKeys.bakh());
            ThemeStyle = data.GetStringValue(ResourceKeys.baki());
            ThemeTemplate = data.GetStringValue(ResourceKeys.bakj());
            IsSystem = data.GetBoolValue(ResourceKeys.atwo());
            // ThemeType is assigned only when the enum is read successfully; otherwise it keeps
            // its current value.
            if (TryReadEnum(data, ResourceKeys.bvfo(), out CommonThemeType commonThemeType))
            {
                ThemeType = commonThemeType;
            }
        }

        internal override void WriteData(ISetData data)
        {
            base.WriteData(data);
            data.SetValue(ResourceKeys.ailu(), Alias);
            data.SetValue(ResourceKeys.bakg(), ThemeScript);
            data.SetValue(ResourceKeys.bakh(), ThemeDefault);
            data.SetValue(ResourceKeys.baki(), ThemeStyle);
            data.SetValue(ResourceKeys.bakj(), ThemeTemplate);
            data.SetValue(ResourceKeys.atwo(), IsSystem);
            // Written with WriteEnum, which matches the conditional TryReadEnum in ReadData.
            WriteEnum(data, ResourceKeys.bvfo(), ThemeType);
        }

        private CommonThemeType themeType;
        [XmlAttribute] internal CommonThemeType ThemeType
        {
            get => themeType;
            set => themeType = value;
        }
    }
}
