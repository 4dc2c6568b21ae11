/*
 * Category record that adds an alias, an owning AppNO and an IgnoreName switch to the
 * package-remark base model; all three are copied through the key/value stores after the base
 * fields. ResolvedName exposes the inherited Name unless IgnoreName is set.
 */
using System;
using System.Xml.Serialization;

using QuanoTec.Framework.ADO;
using QuanoTec.Util.Com;

using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.Sys.Model
{
    [Serializable]
    [XmlRoot("SysCategory")]
    public class SysCategory : PackageRemarkModelBase
    {
        private string _Alias;
        // 菜单分类的固定值；与隐藏的字符串一样，取值是自身的名字
        internal static readonly string YimsMenuRname = "YimsMenuRname";

        /// <summary>
        /// 是否忽略名称的写入
        /// </summary>
        private bool _IgnoreName;

        /// <summary>
        /// 是否忽略名称的写入
        /// </summary>
        [XmlAttribute]
        public bool IgnoreName
        {
            get { return this._IgnoreName; }
            set { this._IgnoreName = value; }
        }

        /// <summary>
        /// 类别标题
        /// </summary>
        [XmlAttribute]
        public string Alias
        {
            get { return this._Alias; }
            set { this._Alias = value; }
        }

       
        /// <summary>
        /// Base fields are read first, and the three keys below must match those used in WriteData
        /// so the values survive a round trip.
        /// </summary>
        internal override void ReadData(IGetData data)
        {
            base.ReadData(data);

            this.IgnoreName = data.GetBoolValue(Core2.ResourceKeys.IgnoreNameKey());
            this.Alias = data.GetStringValue(Core2.ResourceKeys.AliasKey());
            this.AppNO = data.GetStringValue(Core2.ResourceKeys.AppNoKey());
        }

        /// <summary>
        /// Writes the same three keys as ReadData, after the base fields.
        /// </summary>
        internal override void WriteData(ISetData data)
        {
            base.WriteData(data);

            data.SetValue(Core2.ResourceKeys.IgnoreNameKey(), this.IgnoreName);
            data.SetValue(Core2.ResourceKeys.AliasKey(), this.Alias);
            data.SetValue(Core2.ResourceKeys.AppNoKey(), this.AppNO);
        }

        /// <summary>
        /// Backs AppNO; it is declared after the copy methods, but both of them read and write it
        /// under AppNoKey.
        /// </summary>
        private string _AppNO;

        [XmlAttribute]
        public string AppNO
        {
            get { return _AppNO; }
            set { _AppNO = value; }
        }

        /// <summary>
        /// 中/英文名称
        /// </summary>
        internal string ResolvedName
        {
            // Returns string.Empty rather than null when IgnoreName is true, so callers can
            // concatenate or compare without a null check; otherwise the inherited Name is
            // returned unchanged, and that may itself be null.
            get
            {
                if (IgnoreName)
                {
                    return string.Empty;
                }

                return base.Name;
            }
        }
    }
}
