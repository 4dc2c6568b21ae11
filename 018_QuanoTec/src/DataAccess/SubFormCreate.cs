/*
 * Holds the settings of one sub-form (从表) on top of the base SysSetSubForm, and copies them
 * between an IGetData source and an ISetData target. ReadData first lets the base class read its
 * own values. It then fills the scalar keys and rebuilds three column lists: the columns, the
 * linked columns and the target columns, each entry a SysSetColumn that reads its own nested
 * record. WriteData walks the same keys in the same order and writes each list as child ISetData
 * records made by the target. Read and write must use matching ResourceKeys for every field, or a
 * written record will not read back into the same fields.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Core2;
using com.jalvanix.ixritec.appcom.common.framework;
using Storage;
using QuanoTec.Sys.Model;

namespace DataAccess
{
    internal class SubFormCreate : SysSetSubForm
    {
        #region - 从表结构 -

        /// <summary>
        /// 从表编号
        /// </summary>
        string _SubFormNo;

        /// <summary>
        /// 父键
        /// </summary>
        string _ParentKey;

        /// <summary>
        /// 目标栏位集
        /// </summary>
        List<SysSetColumn> _DstColumns;

        /// <summary>
        /// 关联栏位集
        /// </summary>
        List<SysSetColumn> _LinkedColumns;

        /// <summary>
        /// Persisted scalar settings. The three string keys pass through TextHelper.TrimOrNull in
        /// their property setters, while the sort order and row count are stored exactly as given.
        /// </summary>
        string _ValueKey;
        string _LabelKey;
        string _ExtraKey;
        int _SortOrder;
        int _RowCount;

        /// <summary>
        /// 栏位集
        /// </summary>
        List<SysSetColumn> _Columns;

        /// <summary>
        /// Sort and filter keys are kept exactly as passed to their setters, without the TrimOrNull
        /// step the other string setters apply.
        /// </summary>
        string _SortKey;
        string _FilterKey;

        /// <summary>
        /// In-memory references to the related form, table, category and setting, the ones this
        /// sub-form jumps to, and the parent sub-form. ReadData and WriteData never touch them, so
        /// a read or write leaves them as they were on the object.
        /// </summary>
        SysSetForm _ThisForm;
        SysSetTable _ThisTable;
        SysCategory _CurCategory;
        SysSetting _CurApp;
        SysSetTable _OtherTable;
        SysSetForm _OtherForm;
        SysCategory _OtherCategory;
        SysSetting _OtherApp;
        SysSetSubForm _SuperSubForm;

        /// <summary>
        /// 父键
        /// </summary>
        internal string GetParentKey()
        {
            return _ParentKey;
        }

        /// <summary>
        /// 父键
        /// </summary>
        internal void SetParentKey
            (string c)
        {
            // Stored through TextHelper.TrimOrNull, the same as SubFormNo, ValueKey, LabelKey and
            // ExtraKey.
            _ParentKey = TextHelper.TrimOrNull(c);
        }

        /// <summary>
        /// 从表编号
        /// </summary>
        [XmlAttribute]
        public string SubFormNo
        {
            get { return _SubFormNo; }
            set { _SubFormNo = TextHelper.TrimOrNull(value); }
        }

        /// <summary>
        /// 目标栏位集
        /// </summary>
        [XmlElement("dstCols")]
        internal List<SysSetColumn> DstColumns
        {
            get { return _DstColumns; }
            set { _DstColumns = value; }
        }

        /// <summary>
        /// 关联栏位集
        /// </summary>
        [XmlAttribute]
        internal List<SysSetColumn> LinkedColumns
        {
            get { return _LinkedColumns; }
            set { _LinkedColumns = value; }
        }

        /// <summary>
        /// 取值键
        /// </summary>
        [XmlAttribute]
        internal string ValueKey
        {
            get { return _ValueKey; }
            set { _ValueKey = TextHelper.TrimOrNull(value); }
        }

        /// <summary>
        /// 显示键
        /// </summary>
        [XmlAttribute]
        internal string LabelKey
        {
            get { return _LabelKey; }
            set { _LabelKey = TextHelper.TrimOrNull(value); }
        }

        /// <summary>
        /// 附加键
        /// </summary>
        [XmlAttribute]
        internal string ExtraKey
        {
            get { return _ExtraKey; }
            set { _ExtraKey = TextHelper.TrimOrNull(value); }
        }

        /// <summary>
        /// 顺序
        /// </summary>
        [XmlAttribute]
        internal int SortOrder
        {
            get { return _SortOrder; }
            set { _SortOrder = value; }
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
            (int c)
        {
            _RowCount = c;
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
            (List<SysSetColumn> c)
        {
            _Columns = c;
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
            (string c)
        {
            _SortKey = c;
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
            (string c)
        {
            _FilterKey = c;
        }

        /// <summary>
        ///    《表单》
        /// </summary>
        public SysSetForm GetThisForm()
        {
            return _ThisForm;
        }

        /// <summary>
        ///    《表单》
        /// </summary>
        internal void SetThisForm
            (SysSetForm c)
        {
            _ThisForm = c;
        }

        /// <summary>
        ///    《表格》
        /// </summary>
        public SysSetTable GetThisTable()
        {
            return _ThisTable;
        }

        /// <summary>
        ///    《表格》
        /// </summary>
        internal void SetThisTable
            (SysSetTable c)
        {
            _ThisTable = c;
        }

        /// <summary>
        ///    《分类》
        /// </summary>
        public SysCategory GetCurCategory()
        {
            return _CurCategory;
        }

        /// <summary>
        ///    《分类》
        /// </summary>
        internal void SetCurCategory
            (SysCategory c)
        {
            _CurCategory = c;
        }

        /// <summary>
        ///    《应用》
        /// </summary>
        public SysSetting GetCurApp()
        {
            return _CurApp;
        }

        /// <summary>
        ///    《应用》
        /// </summary>
        internal void SetCurApp
            (SysSetting c)
        {
            _CurApp = c;
        }

        /// <summary>
        ///    《跳转表格》
        /// </summary>
        public SysSetTable GetOtherTable()
        {
            return _OtherTable;
        }

        /// <summary>
        ///    《跳转表格》
        /// </summary>
        internal void SetOtherTable
            (SysSetTable c)
        {
            _OtherTable = c;
        }

        /// <summary>
        ///    《跳转表单》
        /// </summary>
        public SysSetForm GetOtherForm()
        {
            return _OtherForm;
        }

        /// <summary>
        ///    《跳转表单》
        /// </summary>
        internal void SetOtherForm
            (SysSetForm c)
        {
            _OtherForm = c;
        }

        /// <summary>
        ///    《跳转分类》
        /// </summary>
        public SysCategory GetOtherCategory()
        {
            return _OtherCategory;
        }

        /// <summary>
        ///    《跳转分类》
        /// </summary>
        internal void SetOtherCategory
            (SysCategory c)
        {
            _OtherCategory = c;
        }

        /// <summary>
        ///    《跳转应用》
        /// </summary>
        public SysSetting GetOtherApp()
        {
            return _OtherApp;
        }

        /// <summary>
        ///    《跳转应用》
        /// </summary>
        internal void SetOtherApp
            (SysSetting c)
        {
            _OtherApp = c;
        }

        /// <summary>
        ///    《上级从表》
        /// </summary>
        public SysSetSubForm GetSuperSubForm()
        {
            return _SuperSubForm;
        }

        /// <summary>
        ///    《上级从表》
        /// </summary>
        internal void SetSuperSubForm
            (SysSetSubForm c)
        {
            _SuperSubForm = c;
        }

        /// <summary>
        ///    《设置分级参数》
        /// </summary>
        internal override void ReadData(IGetData oGetData)
        {
            // The base class reads its own fields from the same record first. Nothing below uses
            // those values, but WriteData keeps the same base-first order.
            base.ReadData(oGetData);
            // Each string goes through its setter, so the trimming rules apply to stored values as
            // well. Each key read here is written back by WriteData under the same ResourceKeys
            // call, which keeps a write followed by a read consistent.
            SetParentKey(oGetData.GetStringValue(ResourceKeys.awwe()));
            SubFormNo = oGetData.GetStringValue(ResourceKeys.awwd());
            ValueKey = oGetData.GetStringValue(ResourceKeys.bosl());
            SetFilterKey(oGetData.GetStringValue(ResourceKeys.bosm()));
            LabelKey = oGetData.GetStringValue(ResourceKeys.boss());
            ExtraKey = oGetData.GetStringValue(ResourceKeys.boso());
            SortOrder = oGetData.GetIntValue(ResourceKeys.bosp());
            SetRowCount(oGetData.GetIntValue(ResourceKeys.bosq()));
            // The sort key here comes from bost(), and WriteData writes it back under that same
            // key.
            SetSortKey(oGetData.GetStringValue(ResourceKeys.bost()));

            //读取列表结构
            SetColumns(new List<SysSetColumn>());
            // A fresh list replaces any earlier columns, so calling ReadData twice does not
            // append. Each child record under bosu() becomes one SysSetColumn, kept in source
            // order.
            foreach (IGetData row in oGetData.GetIGetDataListValue(ResourceKeys.bosu()))
            {
                SysSetColumn rowcolumn = new SysSetColumn();
                rowcolumn.ReadData(row);
                // GetColumns() returns the list just set above, so each column lands in the new
                // list.
                GetColumns().Add(rowcolumn);
            }
            //加载关联栏位集
            LinkedColumns = ReadColumnList(oGetData, ResourceKeys.bjwv());
            //加载目标栏位集
            DstColumns = ReadColumnList(oGetData, ResourceKeys.bosv());
        }
        /// <summary>
        /// 设置栏位集
        /// </summary>
        List<SysSetColumn> ReadColumnList
            (IGetData oGetData, string node)

        {
            // Builds a new list on every call. When the node yields no records, the result is an
            // empty list rather than null, and the items keep the source order.
            List<SysSetColumn> list = new List<SysSetColumn>();
            foreach (IGetData SetColumn in oGetData.GetIGetDataListValue(node))
            {
                SysSetColumn column = new SysSetColumn();
                column.ReadData(SetColumn);
                list.Add(column);
            }
            return list;
        }
        /// <summary>
        /// 设置栏位集
        /// </summary>
        internal override void WriteData(ISetData oSetData)
        {
            // Written in the same order and under the same keys that ReadData reads, so reading
            // the result back fills the same fields.
            base.WriteData(oSetData);
            oSetData.SetValue(ResourceKeys.awwe(), GetParentKey());
            oSetData.SetValue(ResourceKeys.awwd(), SubFormNo);
            oSetData.SetValue(ResourceKeys.bosl(), ValueKey);
            oSetData.SetValue(ResourceKeys.bosm(), GetFilterKey());
            oSetData.SetValue(ResourceKeys.boss(), LabelKey);
            oSetData.SetValue(ResourceKeys.boso(), ExtraKey);
            oSetData.SetValue(ResourceKeys.bosp(), SortOrder);
            oSetData.SetValue(ResourceKeys.bosq(), GetRowCount());
            oSetData.SetValue(ResourceKeys.bost(), GetSortKey());

            //list从表
            List<ISetData> RowList = new List<ISetData>();
            //遍历
            foreach (SysSetColumn rowcolumn in GetColumns())
            {
                // Each column gets its own child record from the target's CreateISetData, fills
                // it, and the whole list is stored under one key afterwards. GetColumns() must not
                // be null here, so the columns have to be set first, for example by ReadData; a
                // null list throws at the foreach.
                ISetData oRowGatDadta = oSetData.CreateISetData();
                rowcolumn.WriteData(oRowGatDadta);
                RowList.Add(oRowGatDadta);
            }
            oSetData.SetISetListDataValue(ResourceKeys.bosu(), RowList);
            //保存关联栏位集
            WriteColumnList(oSetData, ResourceKeys.bjwv(), LinkedColumns);
            //保存目标栏位集
            WriteColumnList(oSetData, ResourceKeys.bosv(), DstColumns);
        }
        /// <summary>
        /// 保存栏位集
        /// </summary>
        void WriteColumnList
            (ISetData oSetData, string node, List<SysSetColumn> SourceList)
        {
            // Same pattern as the column loop in WriteData: one child record per item, all stored
            // under node as a list. An empty SourceList writes an empty list, but a null one
            // throws at the foreach, so LinkedColumns and DstColumns need to have been set.
            List<ISetData> trgList = new List<ISetData>();
            foreach (var item in SourceList)
            {
                ISetData returnValue1 = oSetData.CreateISetData();
                item.WriteData(returnValue1);
                trgList.Add(returnValue1);
            }
            oSetData.SetISetListDataValue(node, trgList);
        }
        #endregion
    }
}
