/*
 * Describes how a form relates a main column to a sub column through a join key. FormSno,
 * MainColumnSno, SubColumnSno, JoinKey, Remark, ExtraKey and a DataChangeType mode are loaded by
 * ReadData and saved by WriteData under paired keys, each after BasicModelBase's own data. Form,
 * MainCol, SubCol, MainSubForm, RelatedSubForm and the SubForms list are object links held in
 * memory; neither method touches them, so they have to be filled separately. The change mode is
 * reachable only through GetChangeType and SetChangeType.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;
using Storage;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 系统配置_表单关联配置
    /// </summary>
    [Serializable]
    [XmlRoot("SysSetFormRelation")]
    public class SysSetFormRelation : BasicModelBase
    {
        #region Declare

        private SysSetForm form;
        private string formSno;
        private string mainColumnSno;
        private string subColumnSno;
        private string joinKey;
        private SysSetSubForm mainSubForm;
        private SysSetSubForm relatedSubForm;
        private string remark;
        private string extraKey;
        private SysSetColumn mainCol;
        private SysSetColumn subCol;
        /// <summary>
        /// Keeps its default value until ReadData finds a value TryReadEnum accepts or
        /// SetChangeType is called.
        /// </summary>
        private DataChangeType changeType;

        #endregion
        #region SubModel

        /// <summary>
        /// 主EX_SysSetForm表单
        /// </summary>
        public SysSetForm Form
        {
            get => form;
            set => form = value;
        }
        /// <summary>
        /// 主EX_SysSetFormColumn表字段
        /// </summary>
        public SysSetColumn MainCol
        {
            get => mainCol;
            set => mainCol = value;
        }
        /// <summary>
        /// 子EX_SysSetFormColumn表字段
        /// </summary>
        public SysSetColumn SubCol
        {
            get => subCol;
            set => subCol = value;
        }
        /// <summary>
        /// 从表集合
        /// </summary>
        internal List<SysSetSubForm> SubForms = new List<SysSetSubForm>();

        #endregion SubModel

        #region QuickBinding

        /// <summary>
        /// 表单号
        /// </summary>

        [XmlAttribute]
        internal string FormSno
        {
            get => formSno;
            // Normalized with TextHelper.TrimOrNull, like ExtraKey.
            set => formSno = TextHelper.TrimOrNull(value);
        }
        /// <summary>
        /// 主字段号
        /// </summary>

        [XmlAttribute]
        internal string MainColumnSno
        {
            get => mainColumnSno;
            // Stored exactly as given, without the TrimOrNull call used by FormSno and ExtraKey;
            // SubColumnSno, JoinKey and Remark are handled the same way.
            set => mainColumnSno = value;
        }
        /// <summary>
        /// 子字段号
        /// </summary>

        [XmlAttribute]
        internal string SubColumnSno
        {
            get => subColumnSno;
            set => subColumnSno = value;
        }

        /// <summary>
        /// 关联键
        /// </summary>
        [XmlAttribute]
        internal string JoinKey
        {
            get => joinKey;
            set => joinKey = value;
        }
        /// <summary>
        /// 主从表
        /// </summary>
        [XmlIgnore]
        internal SysSetSubForm MainSubForm
        {
            // XmlIgnore keeps it out of XML, and ReadData and WriteData do not handle it, so it
            // exists only while the object is in memory; RelatedSubForm is treated the same way.
            get => mainSubForm;
            set => mainSubForm = value;
        }
        /// <summary>
        /// 关联从表
        /// </summary>
        [XmlIgnore]
        internal SysSetSubForm RelatedSubForm
        {
            get => relatedSubForm;
            set => relatedSubForm = value;
        }
        /// <summary>
        /// 备注
        /// </summary>
        [XmlAttribute]
        internal string Remark
        {
            get => remark;
            set => remark = value;
        }
        /// <summary>
        /// 扩展键
        /// </summary>
        [XmlAttribute]
        internal string ExtraKey
        {
            get => extraKey;
            set => extraKey = TextHelper.TrimOrNull(value);
        }
        #endregion QuickBinding

        #region NotQuickBinding

        /// <summary>
        /// 修改模式
        /// </summary>
        internal DataChangeType GetChangeType()
        {
            return changeType;
        }

        internal void SetChangeType(DataChangeType c)
        {
            changeType = c;
        }
        #endregion NotQuickBinding

        #region Load/Save

        /// <summary>
        /// Assigns through the setters, so FormSno and ExtraKey are normalized on load just as when
        /// set in code.
        /// </summary>
        internal override void ReadData(IGetData c)
        {
            base.ReadData(c);
            FormSno = c.GetStringValue(ResourceKeys.akrm());
            MainColumnSno = c.GetStringValue(ResourceKeys.bjea());
            SubColumnSno = c.GetStringValue(ResourceKeys.bjeb());
            JoinKey = c.GetStringValue(ResourceKeys.bjec());
            Remark = c.GetStringValue(ResourceKeys.atls());
            ExtraKey = c.GetStringValue(ResourceKeys.bjed());
            // When the stored value cannot be read as a DataChangeType, SetChangeType is skipped
            // and the previous mode stays in place.
            if (base.TryReadEnum<DataChangeType>(c, ResourceKeys.bjcw(), out DataChangeType t)) { SetChangeType(t); }
        }

        /// <summary>
        /// Uses the same seven keys as ReadData; each pair has to change together for saved
        /// relations to load back.
        /// </summary>
        internal override void WriteData(ISetData c)
        {
            base.WriteData(c);
            c.SetValue(ResourceKeys.akrm(), FormSno);
            c.SetValue(ResourceKeys.bjea(), MainColumnSno);
            c.SetValue(ResourceKeys.bjeb(), SubColumnSno);
            c.SetValue(ResourceKeys.bjec(), JoinKey);
            c.SetValue(ResourceKeys.atls(), Remark);
            c.SetValue(ResourceKeys.bjed(), ExtraKey);
            // WriteEnum is the counterpart of the TryReadEnum call in ReadData.
            WriteEnum(c, ResourceKeys.bjcw(), GetChangeType());
        }

        #endregion
    }
}
