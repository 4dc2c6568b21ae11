/*
 * Holds one column entry of a form configuration: five string values exposed as XML attributes,
 * loaded by ReadData from an IGetData source and saved by WriteData to an ISetData sink under the
 * same five keys. Both methods let the base class handle its own data first. ColumnSno, FormSno
 * and ColumnCode go through TextHelper.TrimOrNull when set, while Alias and ColumnLabel keep
 * exactly what is assigned.
 */
using System;
using System.Xml.Serialization;
using QuanoTec.Sys.Model;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;
using Storage;
namespace App.Localization
{
    /// <summary>
    /// 系统配置_表单明细_表字段配置
    /// </summary>
    [Serializable]
    [XmlRoot("SysSetForm_Column")]
    internal class SysSetFormColumn : BasicModelBase
    {
        #region Declare

        ///	<summary>
        ///	别名
        ///	</summary>
        private string alias;
        ///	<summary>
        ///	字段号
        ///	</summary>
        private string columnSno;
        ///	<summary>
        ///	字段标签
        ///	</summary>
        private string columnLabel;
        ///	<summary>
        ///	表单号
        ///	</summary>
        private string formSno;
        ///	<summary>
        /// 字段编码
        ///	</summary>
        private string columnCode;
        #endregion

        #region Propertys
        /// <summary>
        /// Alias
        /// </summary>		
        [XmlAttribute]
        internal string Alias
        {
            get => alias;
            set => alias = value;
        }
        /// <summary>
        /// ColumnSno
        /// </summary>		
        [XmlAttribute]
        internal string ColumnSno
        {
            get => columnSno;
            // Normalized with TextHelper.TrimOrNull, so what is stored may differ from the
            // assigned text; FormSno and ColumnCode follow the same rule.
            set => columnSno = TextHelper.TrimOrNull(value);
        }
        /// <summary>
        /// ColumnLabel
        /// </summary>		
        [XmlAttribute]
        internal string ColumnLabel
        {
            get => columnLabel;
            set => columnLabel = value;
        }
        /// <summary>
        /// FormSno
        /// </summary>		
        [XmlAttribute]
        internal string FormSno
        {
            get => formSno;
            set => formSno = TextHelper.TrimOrNull(value);
        }

        /// <summary>
        /// ColumnCode
        /// </summary>		
        [XmlAttribute]
        internal string ColumnCode
        {
            get => columnCode;
            set => columnCode = TextHelper.TrimOrNull(value);
        }
        #endregion

        #region Load/Save

        /// <summary>
        /// Assigns through the properties rather than the fields, so loaded values get the same
        /// TrimOrNull handling as values set in code.
        /// </summary>
        internal override void ReadData(IGetData c)
        {
            // Runs first so inherited fields are filled before this class adds its own five
            // values.
            base.ReadData(c);
            Alias = c.GetStringValue(ResourceKeys.ailu());
            ColumnSno = c.GetStringValue(ResourceKeys.bjee());
            ColumnLabel = c.GetStringValue(ResourceKeys.bjef());
            FormSno = c.GetStringValue(ResourceKeys.akrm());
            ColumnCode = c.GetStringValue(ResourceKeys.bjdx());
        }
        /// <summary>
        /// Uses the same key for each property as ReadData; a key changed here but not there would
        /// make a saved value fail to load back.
        /// </summary>
        internal override void WriteData(ISetData c)
        {
            base.WriteData(c);
            c.SetValue(ResourceKeys.ailu(), Alias);
            c.SetValue(ResourceKeys.bjee(), ColumnSno);
            c.SetValue(ResourceKeys.bjef(), ColumnLabel);
            c.SetValue(ResourceKeys.akrm(), FormSno);
            c.SetValue(ResourceKeys.bjdx(), ColumnCode);
        }
        #endregion
    }
}
