/*
 * Describes one page to be built (页面构造体) on top of SysOperateCreate, and copies its settings to
 * and from IGetData/ISetData records. ReadData calls the base reader, fills the scalar form
 * settings, then builds the column list, the extra columns and a list of SubFormCreate entries,
 * each of which reads its own nested columns. WriteData mirrors this with the same keys and order,
 * and picks a WriteList overload by the list's element type. The related form, table, setting,
 * category, pick list and report objects are held only in memory. GetEditableColumns and the two
 * Resolve methods work on the loaded state.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;
using DataAccess;
using Storage;
using Core2;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 页面构造体
    /// </summary>
    [XmlRootAttribute("SysOperateFormCreate")]//XML根名
    [Serializable] //序列化
    public class SysOperateFormCreate : SysOperateCreate
    {
        #region - 基础参数 -

        /// <summary>
        /// 选单包编码
        /// </summary>
        string _PicklistSno;

        /// <summary>
        /// 选单键
        /// </summary>
        string _PickListKey;

        /// <summary>
        /// 从表集
        /// </summary>
        List<SubFormCreate> _SubForms;

        /// <summary>
        /// 附加栏位集
        /// </summary>
        List<SysSetColumn> _ExtraColumns;

        /// <summary>
        /// Persisted form settings. The string values pass through TextHelper.TrimOrNull in their
        /// property setters, while the form order and row count are stored as given.
        /// </summary>
        string _FormTitle;
        string _FormCode;
        string _FormType;
        string _FormStyle;
        string _FormGroup;
        string _FormRemark;
        int _FormOrder;
        int _RowCount;

        /// <summary>
        /// 栏位集
        /// </summary>
        List<SysSetColumn> _Columns;

        /// <summary>
        /// Sort and filter keys, kept exactly as passed to their setters.
        /// </summary>
        string _SortKey;
        string _FilterKey;

        /// <summary>
        /// In-memory references to the pick list, the current and jump-target forms, tables,
        /// settings and categories, the parent sub-form with its main form and table, and a report.
        /// ReadData and WriteData leave them unchanged. ResolvePackageNo reads ThisForm, and
        /// ResolveOtherPackageNo reads OtherForm.
        /// </summary>
        SysPickList _PicklistData;
        SysSetForm _ThisForm;
        SysSetTable _ThisTable;
        SysSetting _CurApp;
        SysCategory _CurCategory;
        SysSetForm _OtherForm;
        SysSetTable _OtherTable;
        SysSetting _OtherApp;
        SysCategory _OtherCategory;
        SysSetSubForm _SuperSubForm;
        SysSetForm _SuperForm;
        SysSetTable _SuperTable;
        SysReportMain _PickReportData;

        /// <summary>
        /// 选单键
        /// </summary>
        internal string GetPickListKey()
        {
            return _PickListKey;
        }

        /// <summary>
        /// 选单键
        /// </summary>
        internal void SetPickListKey
            (string value)
        {
            // Trimmed through TextHelper.TrimOrNull like the other string settings, unlike the
            // sort and filter keys.
            _PickListKey = TextHelper.TrimOrNull(value);
        }

        /// <summary>
        /// 选单包编码
        /// </summary>
        [XmlAttribute]
        public string PicklistSno
        {
            get { return _PicklistSno; }
            set { _PicklistSno = TextHelper.TrimOrNull(value); }
        }

        /// <summary>
        /// 从表集
        /// </summary>
        [XmlElement("dstSubFormList")]
        internal List<SubFormCreate> SubForms
        {
            get { return _SubForms; }
            set { _SubForms = value; }
        }

        /// <summary>
        /// 附加栏位集
        /// </summary>
        [XmlAttribute()]
        internal List<SysSetColumn> ExtraColumns
        {
            get { return _ExtraColumns; }
            set { _ExtraColumns = value; }
        }

        /// <summary>
        /// 表单标题
        /// </summary>
        [XmlAttribute]
        internal string FormTitle
        {
            get { return _FormTitle; }
            set { _FormTitle = TextHelper.TrimOrNull(value); }
        }

        /// <summary>
        /// 表单编码
        /// </summary>
        [XmlAttribute]
        internal string FormCode
        {
            get { return _FormCode; }
            set { _FormCode = TextHelper.TrimOrNull(value); }
        }

        /// <summary>
        /// 表单类型
        /// </summary>
        [XmlAttribute]
        internal string FormType
        {
            get { return _FormType; }
            set { _FormType = TextHelper.TrimOrNull(value); }
        }

        /// <summary>
        /// 表单样式
        /// </summary>
        [XmlAttribute]
        internal string FormStyle
        {
            get { return _FormStyle; }
            set { _FormStyle = TextHelper.TrimOrNull(value); }
        }

        /// <summary>
        /// 表单分组
        /// </summary>
        [XmlAttribute]
        internal string FormGroup
        {
            get { return _FormGroup; }
            set { _FormGroup = TextHelper.TrimOrNull(value); }
        }

        /// <summary>
        /// 表单备注
        /// </summary>
        [XmlAttribute]
        internal string FormRemark
        {
            get { return _FormRemark; }
            set { _FormRemark = TextHelper.TrimOrNull(value); }
        }

        /// <summary>
        /// 表单顺序
        /// </summary>
        [XmlAttribute]
        internal int FormOrder
        {
            get { return _FormOrder; }
            set { _FormOrder = value; }
        }

        /// <summary>
        /// 行数
        /// </summary>
        internal int GetRowCount()
        {
            return _RowCount;
        }

        /// <summary>
        /// 行数
        /// </summary>
        internal void SetRowCount
            (int value)
        {
            _RowCount = value;
        }

        /// <summary>
        /// 栏位集
        /// </summary>
        internal List<SysSetColumn> GetColumns()
        {
            return _Columns;
        }

        /// <summary>
        /// 栏位集
        /// </summary>
        internal void SetColumns
            (List<SysSetColumn> value)
        {
            _Columns = value;
        }

        /// <summary>
        /// 排序键
        /// </summary>
        internal string GetSortKey()
        {
            return _SortKey;
        }

        /// <summary>
        /// 排序键
        /// </summary>
        internal void SetSortKey
            (string value)
        {
            _SortKey = value;
        }

        /// <summary>
        /// 过滤键
        /// </summary>
        internal string GetFilterKey()
        {
            return _FilterKey;
        }

        /// <summary>
        /// 过滤键
        /// </summary>
        internal void SetFilterKey
            (string value)
        {
            _FilterKey = value;
        }
        #endregion

        #region - 其他变量 -

        /// <summary>
                                                       /// 当前包
                                                       /// </summary>
        public SysPickList PicklistData
        {
            // These properties can be read publicly but set only from within the assembly, and
            // none of them is stored by WriteData or restored by ReadData.
            get { return _PicklistData; }
            internal set { _PicklistData = value; }
        }

        /// <summary>
                                                    /// 当前表单
                                                    /// </summary>
        public SysSetForm ThisForm
        {
            get { return _ThisForm; }
            internal set { _ThisForm = value; }
        }

        /// <summary>
                                               /// 当前表格
                                               /// </summary>
        public SysSetTable ThisTable
        {
            get { return _ThisTable; }
            internal set { _ThisTable = value; }
        }

        /// <summary>
                                         /// 当前应用
                                         /// </summary>
        public SysSetting CurApp
        {
            get { return _CurApp; }
            internal set { _CurApp = value; }
        }

        /// <summary>
                                                 /// 当前分类
                                                 /// </summary>
        public SysCategory CurCategory
        {
            get { return _CurCategory; }
            internal set { _CurCategory = value; }
        }

        /// <summary>
                                                   /// 跳转表单
                                                   /// </summary>
        public SysSetForm OtherForm
        {
            get { return _OtherForm; }
            internal set { _OtherForm = value; }
        }

        /// <summary>
                                               /// 跳转表格
                                               /// </summary>
        public SysSetTable OtherTable
        {
            get { return _OtherTable; }
            internal set { _OtherTable = value; }
        }

        /// <summary>
                                         /// 跳转应用
                                         /// </summary>
        public SysSetting OtherApp
        {
            get { return _OtherApp; }
            internal set { _OtherApp = value; }
        }

        /// <summary>
                                                 /// 跳转分类
                                                 /// </summary>
        public SysCategory OtherCategory
        {
            get { return _OtherCategory; }
            internal set { _OtherCategory = value; }
        }

        /// <summary>
                                                /// 表体为从表
                                                /// </summary>
        public SysSetSubForm SuperSubForm
        {
            get { return _SuperSubForm; }
            internal set { _SuperSubForm = value; }
        }

        /// <summary>
                                        /// 从表的主表
                                        /// </summary>
        public SysSetForm SuperForm
        {
            get { return _SuperForm; }
            internal set { _SuperForm = value; }
        }

        /// <summary>
                                               /// 从表的主表格
                                               /// </summary>
        public SysSetTable SuperTable
        {
            get { return _SuperTable; }
            internal set { _SuperTable = value; }
        }

        /// <summary>
                                               /// 包报表
                                               /// </summary>
        public SysReportMain PickReportData
        {
            get { return _PickReportData; }
            internal set { _PickReportData = value; }
        }

        #endregion

        #region - 独有方法 -

        /// <summary>
                                     /// 设置基础参数
                                     /// </summary>
        internal override void ReadData(IGetData oGetData)
        {
            // The base settings are read first from the same record, and WriteData keeps the same
            // base-first order.
            base.ReadData(oGetData);
            // Each value goes through its setter, so trimming applies to stored data too. Every
            // key here is written back by WriteData under the same ResourceKeys call, which keeps
            // these fields intact across a write and a read.
            SetPickListKey(oGetData.GetStringValue(ResourceKeys.bosh()));
            PicklistSno = oGetData.GetStringValue(ResourceKeys.bjdy());
            FormTitle = oGetData.GetStringValue(ResourceKeys.bosi());
            FormCode = oGetData.GetStringValue(ResourceKeys.bosj());
            FormType = oGetData.GetStringValue(ResourceKeys.bosk());
            FormStyle = oGetData.GetStringValue(ResourceKeys.bosl());
            SetFilterKey(oGetData.GetStringValue(ResourceKeys.bosm()));
            FormGroup = oGetData.GetStringValue(ResourceKeys.bosn());
            FormRemark = oGetData.GetStringValue(ResourceKeys.boso());
            FormOrder = oGetData.GetIntValue(ResourceKeys.bosp());
            SetRowCount(oGetData.GetIntValue(ResourceKeys.bosq()));
            SetSortKey(oGetData.GetStringValue(ResourceKeys.bosr()));

            //栏位集
            SetColumns(new List<SysSetColumn>());
            // The column list is replaced, not appended to, and filled in source order from the
            // child records under awtf().
            foreach (var column in oGetData.GetIGetDataListValue(ResourceKeys.awtf()))
            {
                var SetColumn = new SysSetColumn();
                SetColumn.ReadData(column);
                GetColumns().Add(SetColumn);
            }

            //附加栏位集
            ExtraColumns = ReadColumnList(oGetData, ResourceKeys.awtg());
            //从表
            SubForms = ReadSubFormList(oGetData, ResourceKeys.awth());
        }
        /// <summary>
                                                                                         /// 设置从表
                                                                                         /// </summary>
        List<SubFormCreate> ReadSubFormList
            (IGetData oGetData, string node)
        {
            // Each child record becomes a SubFormCreate whose own ReadData also loads its nested
            // column lists, so the whole sub-form tree is read in one pass. A node with no records
            // yields an empty list, not null.
            List<SubFormCreate> list = new List<SubFormCreate>();
            foreach (var SubFormData in oGetData.GetIGetDataListValue(node))
            {
                var SetSubForm = new SubFormCreate();
                SetSubForm.ReadData(SubFormData);
                list.Add(SetSubForm);
            }
            return list;
        }
        /// <summary>
                                                                /// 从数据集构造表结构
                                                                /// </summary>
        List<SysSetColumn> ReadColumnList
            (IGetData oGetData, string node)
        {
            // Works like the loop for the main columns, but returns a new list instead of filling
            // GetColumns(). It is used for the extra columns.
            List<SysSetColumn> list = new List<SysSetColumn>();
            foreach (var SetColumn in oGetData.GetIGetDataListValue(node))
            {
                var column = new SysSetColumn();
                column.ReadData(SetColumn);
                list.Add(column);
            }
            return list;
        }
        /// <summary>
                                                      /// 设置基础参数
                                                      /// </summary>
        internal override void WriteData(ISetData oSetData)
        {
            // Keys and order mirror ReadData field for field, so the record can be read back into
            // the same fields.
            base.WriteData(oSetData);
            //基础参数
            oSetData.SetValue(ResourceKeys.bosh(), GetPickListKey());
            oSetData.SetValue(ResourceKeys.bjdy(), PicklistSno);
            oSetData.SetValue(ResourceKeys.bosi(), FormTitle);
            oSetData.SetValue(ResourceKeys.bosj(), FormCode);
            oSetData.SetValue(ResourceKeys.bosk(), FormType);
            oSetData.SetValue(ResourceKeys.bosl(), FormStyle);
            oSetData.SetValue(ResourceKeys.bosm(), GetFilterKey());
            oSetData.SetValue(ResourceKeys.bosn(), FormGroup);
            oSetData.SetValue(ResourceKeys.boso(), FormRemark);
            oSetData.SetValue(ResourceKeys.bosp(), FormOrder);
            oSetData.SetValue(ResourceKeys.bosq(), GetRowCount());
            oSetData.SetValue(ResourceKeys.bosr(), GetSortKey());

            //栏位集
            List<ISetData> columnList = new List<ISetData>();
            // GetColumns() must have been set before writing, as ReadData does; a null list throws
            // NullReferenceException at the foreach. Each column writes into its own child record
            // from CreateISetData.
            foreach (var column in GetColumns())
            {
                ISetData returnValue2 = oSetData.CreateISetData();
                column.WriteData(returnValue2);
                columnList.Add(returnValue2);
            }
            oSetData.SetISetListDataValue(ResourceKeys.awtf(), columnList);
            //附加栏位集
            WriteList(oSetData, ResourceKeys.awtg(), ExtraColumns);
            //从表
            WriteList(oSetData, ResourceKeys.awth(), SubForms);
        }
        /// <summary>
                                                                       /// 设置从表
                                                                       /// </summary>
        void WriteList
            (ISetData oSetData, string node,
            List<SubFormCreate> SourceList)
        {
            // Chosen by the compiler for List<SubFormCreate>. Each sub-form writes its own scalars
            // and nested column lists into a fresh child record, so the sub-form tree is written
            // recursively. A null SubForms throws at the foreach.
            List<ISetData> trgList = new List<ISetData>();
            foreach (var item in SourceList)
            {
                ISetData returnValue1 = oSetData.CreateISetData();
                item.WriteData(returnValue1);
                trgList.Add(returnValue1);
            }
            oSetData.SetISetListDataValue(node, trgList);
        }
        /// <summary>
                                                                /// 设置栏位集参数
                                                                /// </summary>
        void WriteList
            (ISetData oSetData, string node,
            List<SysSetColumn> SourceList)
        {
            // Overload for column lists such as ExtraColumns. Its body matches the sub-form
            // version and only the element type differs, so overload resolution at compile time,
            // not a runtime check, decides which one runs.
            List<ISetData> trgList = new List<ISetData>();
            foreach (var item in SourceList)
            {
                ISetData returnValue1 = oSetData.CreateISetData();
                item.WriteData(returnValue1);
                trgList.Add(returnValue1);
            }
            oSetData.SetISetListDataValue(node, trgList);
        }

        /// <summary>
        /// 获取可编辑栏位集
        /// </summary>
        /// <returns></returns>
        internal List<SysSetColumn> GetEditableColumns()
        {
            // Returns a new list holding the same column objects whose show type is
            // FieldShowType.edit, in their original order. For columns A (edit), B (other), C
            // (edit), the result is [A, C]. Changing a returned column changes the one in
            // GetColumns(), but adding or removing list items does not.
            List<SysSetColumn> Ruler = new List<SysSetColumn>();
            foreach (SysSetColumn column in GetColumns())
            {
                // Any other show type is skipped. A column whose show type is not edit never
                // appears in the result, even if other code treats it as input.
                if (column.GetFieldShowType() == FieldShowType.edit)
                {
                    Ruler.Add(column);
                }
            }
            return Ruler;
        }

        /// <summary>
        /// 获取包编码
        /// </summary>
        /// <returns></returns>
        internal string ResolvePackageNo()
        {
            // A non-empty base Tag wins, and the form's own package number applies only when Tag
            // is null or empty. Example: with Tag "P1" the result is "P1" whatever ThisForm holds.
            // With Tag null the result is ThisForm.PackageNo, and ThisForm must then be set or a
            // NullReferenceException follows.
            if (string.IsNullOrEmpty(base.Tag))
            {
                return ThisForm.PackageNo;
            }
            return base.Tag;
        }

        /// <summary>
        /// 获取跳转包编码
        /// </summary>
        /// <returns></returns>
        internal string ResolveOtherPackageNo()
        {
            // Same rule as ResolvePackageNo, but it falls back to OtherForm. When Tag is set, both
            // methods return the same value, so the jump target's package number is used only when
            // Tag is null or empty, and OtherForm must be set in that case.
            if (string.IsNullOrEmpty(base.Tag))
            {
                return OtherForm.PackageNo;
            }
            return base.Tag;
        }
        #endregion
    }
}
