/*
 * Holds a cached set of pick-list nodes and picks a matching row for each one. PickListCache.Load
 * reads one row per node from GlobalCacheDataUtil's basic table into PickListNode objects keyed by
 * Name. It then scans the cached table and attaches a SelectedRow to each non-root node. A
 * PickListNode exposes its settings as properties read from the last row in its rows list, with
 * typed defaults when an enum column is null. The lookup methods scan the node dictionary by code,
 * key, parent key or selected label, while Definition, Settings and Template are built lazily in
 * one BuildLookups call that needs Load to have run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using DataAccess2;
using Storage;
using ResourceKeys = Core2.ResourceKeys;

namespace Core
{
    /// <summary>
    /// Node values come from CurrentRow; properties that use the DataRow indexer throw
    /// ArgumentException when the table lacks the column, and a DBNull value becomes an empty
    /// string through ToString.
    /// </summary>
    [Serializable]
    internal class PickListNode
    {
        private string code;
        private string name;
        private DataRow selectedRow;
        private bool isExpanded = false;
        private ZmHashList children = null;

        #region 属性

        /// <summary>
        /// Only the last entry is read, through CurrentRow; LoadNodes adds exactly one row per
        /// node, and an empty list makes every row-based property throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal List<DataRow> rows = new List<DataRow>();

        public PickListNode()
        {
        }

        internal string Code
        {
            get { return this.code; }
            set { this.code = value; }
        }

        internal string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        internal bool IsTreeView
        {
            get
            {
                PickListViewType viewType = ViewType;
                // True for exactly four view types; a null column yields none through ViewType, so
                // the result is false.
                return (viewType == PickListViewType.catetree || viewType == PickListViewType.leftright || viewType == PickListViewType.topbottom || viewType == PickListViewType.tabsearch);
            }
        }

        /// <summary>
        /// 是否是自身下拉树形
        /// </summary>
        internal bool IsSelfTree => ViewType == PickListViewType.selftree;

        internal string LabelText => DbUtil.GetRowStringValue(CurrentRow, ResourceKeys.atlk());

        internal int SortOrder => DbUtil.GetRowIntValue(CurrentRow, ResourceKeys.atpz());

        internal string DisplayField => CurrentRow[ResourceKeys.aqlq()].ToString();

        internal string ValueField => CurrentRow[ResourceKeys.arjg()].ToString();

        internal string KeyField => CurrentRow[ResourceKeys.arjf()].ToString();

        internal string ColumnOneText => DbUtil.GetRowStringValue(CurrentRow, ResourceKeys.asiw());

        internal string TitleText => DbUtil.GetRowStringValue(CurrentRow, ResourceKeys.asix());

        /// <summary>
        /// Read from the same column that LoadSelectedRows groups the cached rows by, which is how
        /// a node finds its candidate selected rows.
        /// </summary>
        internal string ParentKey => CurrentRow[ResourceKeys.aqmm()].ToString();

        internal string IconName => CurrentRow[ResourceKeys.avmr()].ToString();

        internal string Remark => CurrentRow[ResourceKeys.aqyt()].ToString();

        internal string ExtraInfo => CurrentRow[ResourceKeys.aqyu()].ToString();

        /// <summary>
        /// Reads the same column that LoadNodes copies into Name, so for loaded nodes Sequence
        /// equals Name.
        /// </summary>
        internal string Sequence => CurrentRow[ResourceKeys.ajsv()].ToString();

        internal string Filter => CurrentRow[ResourceKeys.apls()].ToString();

        internal string Category => CurrentRow[ResourceKeys.asij()].ToString();

        internal PickListDynamicType DynamicType
        {
            get
            {
                var sourceDbColumn = CurrentRow[ResourceKeys.atpk()];
                // A null or DBNull column means Table; any other value goes through
                // Convert.ToInt32 and is cast without checking that it is a defined member.
                if (sourceDbColumn == null || sourceDbColumn == DBNull.Value)
                {
                    return PickListDynamicType.Table;
                }
                return (PickListDynamicType)(Convert.ToInt32(sourceDbColumn));
            }
        }

        internal PickListViewType ViewType
        {
            get
            {
                var lastDbColumn = CurrentRow[ResourceKeys.atpr()];
                // Missing values default to none, which IsTreeView and IsSelfTree both treat as
                // false.
                if (lastDbColumn == null || lastDbColumn == DBNull.Value)
                {
                    return PickListViewType.none;
                }
                return (PickListViewType)(Convert.ToInt32(lastDbColumn));
            }
        }

        internal PickListExtTextColumnType ExtTextColumnType
        {
            get
            {
                var pickViewType = CurrentRow[ResourceKeys.aqyw()];
                // Defaults to none when the column is null or DBNull; other values are cast
                // unchecked.
                if (pickViewType == null || pickViewType == DBNull.Value)
                {
                    return PickListExtTextColumnType.none;
                }
                return (PickListExtTextColumnType)(Convert.ToInt32(pickViewType));
            }
        }

        internal PickListExtTextColumnSplitType ExtTextSplitType
        {
            get
            {
                var pickViewType = CurrentRow[ResourceKeys.aqyx()];
                // Defaults to whiteSpace when the column is null or DBNull.
                if (pickViewType == null || pickViewType == DBNull.Value)
                {
                    return PickListExtTextColumnSplitType.whiteSpace;
                }
                return (PickListExtTextColumnSplitType)(Convert.ToInt32(pickViewType));
            }
        }

        internal string Prefix => CurrentRow[ResourceKeys.aqyy()].ToString();

        internal string Suffix => CurrentRow[ResourceKeys.aqyz()].ToString();

        internal string SqlText => CurrentRow[ResourceKeys.aqar()].ToString();

        internal string NameAlias => Name;

        /// <summary>
        /// A node is root when its DisplayField equals ResourceKeys.arcz(); root nodes get no
        /// selected row, are left out of GetChildNodes and GetRelatedNodes, and count as hidden.
        /// </summary>
        internal bool IsRoot => DisplayField == ResourceKeys.arcz();

        internal DataRow CurrentRow
        {
            get { return rows[rows.Count - 1]; }
        }

        internal DataRow SelectedRow
        {
            get { return selectedRow; }
            // Set by PickListCache.LoadSelectedRows from the cached table; it stays null when no
            // cached row shares this node's ParentKey.
            set { selectedRow = value; }
        }

        #endregion

        internal bool HasSelectedRow => SelectedRow != null;

        internal string SelectedLabel
        {
            get
            {
                // The Selected* properties read SelectedRow columns, not CurrentRow ones, and
                // return null instead of throwing when no row was selected.
                if (SelectedRow != null)
                {
                    return SelectedRow[ResourceKeys.auaq()].ToString();
                }

                return null;
            }
        }

        internal string SelectedValue
        {
            get
            {
                if (SelectedRow != null)
                {
                    return SelectedRow[ResourceKeys.avms()].ToString();
                }

                return null;
            }
        }

        internal string SelectedTitle
        {
            get
            {
                if (SelectedRow != null)
                {
                    return SelectedRow[ResourceKeys.avmt()].ToString();
                }

                return null;
            }
        }

        internal string SelectedIcon
        {
            get
            {
                if (SelectedRow != null)
                {
                    return SelectedRow[ResourceKeys.avmu()].ToString();
                }

                return null;
            }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            internal set { isExpanded = value; }
        }

        public ZmHashList Children
        {
            get { return children; }
            internal set { children = value; }
        }

        public bool IsKeyEmpty
        {
            get
            {
                // A DBNull key column becomes an empty string through ToString, so a null key
                // counts as empty.
                if (String.IsNullOrEmpty(KeyText))
                {
                    return true;
                }
                return false;
            }
        }

        public string KeyText => CurrentRow[ResourceKeys.atgj()].ToString();

        public string ParentText => CurrentRow[ResourceKeys.avmv()].ToString();
    }


    /// <summary>
    /// 值集合
    /// </summary>
    internal class PickListCache
    {
        #region Field

        private SystemDataCache source;

        private string dataSetName;

        /// <summary>
        /// Filled together with pickListSettings and templateText by BuildLookups.
        /// </summary>
        internal EntityResolver pickListDefinition;

        internal CodeTableLookup pickListSettings;

        internal string templateText;

        /// <summary>
        /// Keyed by node Name; Code is not checked for uniqueness, so FindNode returns the first
        /// match in enumeration order.
        /// </summary>
        internal Dictionary<string, PickListNode> nodes = new Dictionary<string, PickListNode>();

        #endregion

        public PickListCache()
        {
        }

        #region Property

        internal SystemDataCache Source
        {
            get { return source; }
            set { source = value; }
        }

        internal string DataSetName
        {
            get { return dataSetName; }
            set { dataSetName = value; }
        }

        internal EntityResolver Definition
        {
            get
            {
                // Each lazy getter checks only its own field, but BuildLookups replaces all three,
                // so a null Item3 from GetPickListData makes every Template read rebuild
                // Definition and Settings as well.
                if (pickListDefinition == null)
                {
                    BuildLookups();
                }
                return pickListDefinition;
            }
        }

        internal CodeTableLookup Settings
        {
            get
            {
                if (pickListSettings == null)
                {
                    BuildLookups();
                }
                return pickListSettings;
            }
        }

        internal string Template
        {
            get
            {
                if (templateText == null)
                {
                    BuildLookups();
                }
                return templateText;
            }
        }

        #endregion

        internal void Load(SystemDataCache cache, string name)
        {
            // Must run before any lookup, since BuildLookups passes DataSetName and the filled
            // nodes to GlobalCacheDataUtil.
            DataSetName = name;
            Source = cache;
            LoadNodes();
        }

        private void LoadNodes()
        {
            StringBuilder log = new StringBuilder();
            foreach (DataRow row in GlobalCacheDataUtil.GetBasicDataTable(DataSetName, log).Rows)
            {
                PickListNode node = new PickListNode();
                node.Code = row[ResourceKeys.akhd()].ToString();
                node.Name = row[ResourceKeys.ajsv()].ToString();
                node.rows.Add(row);
                // Dictionary.Add throws ArgumentException when two rows carry the same Name, so
                // names in the basic table must be unique.
                nodes.Add(node.Name, node);
            }
            // Row selection runs only after every node exists, because it iterates the full
            // dictionary.
            LoadSelectedRows();
        }

        private void LoadSelectedRows()
        {
            StringBuilder log = new StringBuilder();
            DataTable table = GlobalCacheDataUtil.GetCachedDataTable(DataSetName, log);
            Dictionary<string, List<DataRow>> groupedRows = new Dictionary<string, List<DataRow>>();
            foreach (DataRow row in table.Rows)
            {
                string key = row[ResourceKeys.aqmm()].ToString();
                // Rows whose atzn column reads as integer 1 are left out of every group.
                if (DbUtil.GetRowIntValue(row, ResourceKeys.atzn()) != 1)
                {
                    List<DataRow> list = new List<DataRow>();
                    // A new list is stored only when the key is new, and the row is appended
                    // either way, so every stored list holds at least one row.
                    if (groupedRows.ContainsKey(key))
                    {
                        list = groupedRows[key];
                    }
                    else
                    {
                        groupedRows.Add(key, list);
                    }
                    list.Add(row);
                }
            }

            foreach (string key in nodes.Keys)
            {
                PickListNode node = nodes[key];
                // Root nodes never receive a SelectedRow.
                if (!node.IsRoot)
                {
                    string parentKey = node.ParentKey;
                    if (groupedRows.ContainsKey(parentKey))
                    {
                        node.SelectedRow = SelectBestRow(groupedRows[parentKey]);
                    }
                }
            }
        }

        private DataRow SelectBestRow(List<DataRow> candidates)
        {
            // Chooses in stages: a lone candidate wins outright, lists from LoadSelectedRows never
            // being empty; then the first case-insensitive aqlq/avmu match wins; otherwise rows
            // with avmw equal to avms are gathered, one wins, several go to SelectByTitle, and
            // none falls back to SelectClosestRow over all candidates.
            if (candidates.Count < 2)
            {
                return candidates[0];
            }
            List<DataRow> matched = new List<DataRow>();
            foreach (DataRow row in candidates)
            {
                // A case-insensitive match returns at once, before later rows are compared, so
                // list order decides ties.
                if (row[ResourceKeys.aqlq()].ToString().ToLower() == row[ResourceKeys.avmu()].ToString().ToLower())
                {
                    return row;
                }
                if (row[ResourceKeys.avmw()].ToString() == row[ResourceKeys.avms()].ToString())
                {
                    matched.Add(row);
                }
            }
            if (matched.Count == 1)
            {
                return matched[0];
            }
            if (matched.Count > 1)
            {
                return SelectByTitle(matched);
            }
            return SelectClosestRow(candidates);
        }

        private DataRow SelectClosestRow(List<DataRow> candidates)
        {
            // Picks the row whose aqlq length is nearest its avmu length, for example lengths 8
            // and 5 give 3 and beat a row with 10 and 4 giving 6; an exact case-insensitive match
            // returns immediately, ties keep the earlier row, and the result is null when the list
            // is empty or every difference is 1000 or more.
            DataRow closest = null;
            int minDiff = 1000;
            foreach (DataRow row in candidates)
            {
                if (row[ResourceKeys.aqlq()].ToString().ToLower() == row[ResourceKeys.avmu()].ToString().ToLower())
                {
                    return row;
                }
                int diff = row[ResourceKeys.aqlq()].ToString().Length - row[ResourceKeys.avmu()].ToString().ToLower().Length;
                if (diff < 0)
                {
                    diff *= -1;
                }
                if (diff < minDiff)
                {
                    closest = row;
                    minDiff = diff;
                }
            }
            return closest;
        }

        private DataRow SelectByTitle(List<DataRow> candidates)
        {
            // Keeps rows whose avmx equals avmt: one wins, several are ranked by SelectClosestRow,
            // and none sends the whole input there.
            List<DataRow> matched = new List<DataRow>();
            foreach (DataRow row in candidates)
            {
                if (row[ResourceKeys.avmx()].ToString() == row[ResourceKeys.avmt()].ToString())
                {
                    matched.Add(row);
                }
            }
            if (matched.Count == 1)
            {
                return matched[0];
            }
            if (matched.Count > 1)
            {
                return SelectClosestRow(matched);
            }
            return SelectClosestRow(candidates);
        }

        internal string GetTitle(string code)
        {
            PickListNode node = FindNode(code);
            if (node == null)
            {
                // An unknown code yields ResourceKeys.ahpr() rather than null.
                return ResourceKeys.ahpr();
            }
            return node.Name;
        }

        internal PickListNode FindNode(string code)
        {
            // A linear scan over all nodes, because the dictionary is keyed by Name, not Code.
            foreach (string key in nodes.Keys)
            {
                if (nodes[key].Code == code)
                {
                    return nodes[key];
                }
            }
            return null;
        }

        internal bool IsNodeHidden(string code)
        {
            // Looks up by Code, while IsHiddenKey looks up by dictionary key; both return false
            // for an unknown node.
            PickListNode node = FindNode(code);
            if (node == null)
            {
                return false;
            }
            return node.IsRoot;
        }

        internal bool IsHiddenKey(string key)
        {
            PickListNode node;
            nodes.TryGetValue(key, out node);
            if (node == null)
            {
                return false;
            }
            return node.IsRoot;
        }

        internal PickListNode GetNode(string key)
        {
            // Unlike IsHiddenKey, this throws KeyNotFoundException for an unknown key.
            return nodes[key];
        }

        internal List<PickListNode> GetChildNodes(string parentKey)
        {
            List<PickListNode> returnRows = new List<PickListNode>();
            foreach (string key in nodes.Keys)
            {
                // Children are non-root nodes with the given ParentKey that got no SelectedRow;
                // nodes with a selected row are reached through GetRelatedNodes instead.
                if (!nodes[key].IsRoot && nodes[key].ParentKey == parentKey && !nodes[key].HasSelectedRow)
                {
                    returnRows.Add(nodes[key]);
                }
            }
            return returnRows;
        }

        internal List<PickListNode> GetRelatedNodes(string label)
        {
            List<PickListNode> returnRows = new List<PickListNode>();
            foreach (string key in nodes.Keys)
            {
                // Matches on SelectedLabel, so only nodes that were given a SelectedRow can
                // appear.
                if (!nodes[key].IsRoot && nodes[key].HasSelectedRow && nodes[key].SelectedLabel == label)
                {
                    returnRows.Add(nodes[key]);
                }
            }
            return returnRows;
        }

        internal BaseProvider BusinessDatabase()
        {
            return AppEnvironment.GetCurBusinessDb();
        }

        private void BuildLookups()
        {
            // Creates fresh lookup objects on each call and fills all three fields from one
            // GetPickListData tuple: Item1 entries, Item2 tables and Item3 template text.
            pickListDefinition = new EntityResolver();
            pickListDefinition.DbProvider = BusinessDatabase();
            pickListSettings = new CodeTableLookup();
            StringBuilder log = new StringBuilder();
            Tuple<ZmHash, ZmHash, string> pickListData = GlobalCacheDataUtil.GetPickListData(DataSetName, nodes, log);
            pickListDefinition.Entries = pickListData.Item1;
            pickListSettings.Tables = pickListData.Item2;
            templateText = pickListData.Item3;
        }
    }
}
