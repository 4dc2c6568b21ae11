/*
 * Adds a trimmed remark and a combined name-plus-remark display string on top of BasicModelBase.
 * The remark is stored after the base fields when records are read and written.
 */
using System;
using System.Data.Common;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;
using Storage;
using QuanoTec.Util;
using QuanoTec.Cache;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// SysRemarkModelBase
    /// </summary>
    [Serializable]
    public class RemarkModelBase : BasicModelBase
    {
        /// <summary>
        /// 组件名称备注名称
        /// </summary>
        public string NameRemark
        {
            get
            {
                // Adds the remark in parentheses only when it has text: Name "Grid" with Remark
                // "main" gives "Grid(main)", and a null or empty remark gives just "Grid".
                return Name + (string.IsNullOrEmpty(Remark) ? "" : "(" + Remark + ")");
            }
        }  

        /// <summary>
        /// 名称备注
        /// </summary>
        private string __remark;

        /// <summary>
        /// 备注
        /// </summary>
        [XmlAttribute]
        public string Remark
        {
            get
            {
                return __remark;
            }
            set
            {
                // Every assignment, including the one in ReadData, passes through
                // TextHelper.TrimOrNull.
                __remark = TextHelper.TrimOrNull(value);
            }
        }

        #region 序列化

        /// <summary>
        /// 序列化
        /// </summary>
        internal override void ReadData(IGetData _reader)
        {
            // The base call comes first, so the remark follows the inherited fields, in the same
            // order WriteData uses.
            base.ReadData(_reader);
            Remark = _reader.GetStringValue(SuperField.remark);
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        internal override void WriteData(ISetData _writer)
        {
            base.WriteData(_writer);
            _writer.SetValue(SuperField.remark, Remark);
        }
        #endregion
    }
}
