/*
 * Turns database rows into NameAliasTypeModel records of serial number, name, alias, type and
 * text, then groups and selects them by type. ReadDataTable and AppendRows build lists from a
 * DataTable, and AppendRows stamps its own type and text on every record. GroupByType indexes a
 * list by type, CollectByTypes flattens the chosen groups back into one list in the order asked,
 * and GetSerialNos projects the serial numbers.
 */
using System.Collections.Generic;
using System.Data;
using QuanoTec.Util.Com;

namespace QuanoTec.Sys.Model
{
    public class NameAliasTypeModel
    {
        private string _sno;
        public string SerialNo {
            get { return _sno; }
            set { _sno = value; }
        }

        private string _name;
        public string name {
            get { return _name; }
            set { _name = value; }
        }

        private string _alias;
        public string alias {
            get { return _alias; }
            set { _alias = value; }
        }

        private string _ttype;
        public string ttype {
            get { return _ttype; }
            set { _ttype = value; }
        }

        private string _ttext;
        public string ttext
        {
            get { return _ttext; }
            set { _ttext = value; }
        }

        /// <summary>
        /// Reads each field with DbUtil.GetRowStringValue from the column named by a
        /// Core2.ResourceKeys entry. AppendRows calls this first and then overrides type, text and
        /// possibly alias.
        /// </summary>
        internal void LoadFromRow(DataRow dr)
        {
            SerialNo = DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.akhd());
            name = DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.ajsv());
            alias = DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.apls());
            ttype = DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.aknn());
            ttext = DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.aspw());
        }
    }

    public class NameAliasTypeModelUtil
    {
        /// <summary>
        /// 读取datatable的成亚数据
        /// </summary>
        public static List<NameAliasTypeModel> ReadDataTable(DataTable table)
        {
            List<NameAliasTypeModel> l = new List<NameAliasTypeModel>();
            foreach (DataRow dr in table.Rows)
            {
                NameAliasTypeModel vcm = new NameAliasTypeModel();
                vcm.LoadFromRow(dr);
                l.Add(vcm);
            }
            return l;
        }

        internal static void AppendRows(List<NameAliasTypeModel> list, DataTable table, string type, string text, string aliasColumn = "alias")
        {
            if (table.Rows.Count > 0)
            {
                foreach (DataRow dr in table.Rows)
                {
                    NameAliasTypeModel vcm = new NameAliasTypeModel();
                    vcm.LoadFromRow(dr);
                    // The type and text passed by the caller replace whatever LoadFromRow read
                    // from the row.
                    vcm.ttext = text;
                    vcm.ttype = type;
                    // Re-reads alias only when aliasColumn names a different column from the one
                    // LoadFromRow already used, so when the two names match, the value already
                    // loaded is kept.
                    if (aliasColumn != Core2.ResourceKeys.apls())
                    {
                        vcm.alias = DbUtil.GetRowStringValue(dr, aliasColumn);
                    }
                    list.Add(vcm);
                }
            }
        }

        /// <summary>
        /// Types are visited in typeList order, and types absent from the map are skipped. A type
        /// named twice adds its group twice, and the records are shared with the map, not copied.
        /// </summary>
        internal static List<NameAliasTypeModel> CollectByTypes(Dictionary<string, List<NameAliasTypeModel>> map, params string[] typeList)
        {
            List<NameAliasTypeModel> l = new List<NameAliasTypeModel>();
            foreach (string type in typeList)
            {
                if (map.ContainsKey(type))
                {
                    l.AddRange(map[type]);
                }
            }
            return l;
        }

        /// <summary>
        /// Keeps the list order and includes null serial numbers as they are.
        /// </summary>
        internal static List<string> GetSerialNos(List<NameAliasTypeModel> list)
        {
            List<string> l = new List<string>();
            foreach (NameAliasTypeModel vcm in list)
            {
                l.Add(vcm.SerialNo);
            }
            return l;
        }

        /// <summary>
        /// Records keep their list order inside each group, and a record whose ttype is null makes
        /// ContainsKey throw ArgumentNullException.
        /// </summary>
        internal static Dictionary<string, List<NameAliasTypeModel>> GroupByType(List<NameAliasTypeModel> list)
        {
            Dictionary<string, List<NameAliasTypeModel>> map = new Dictionary<string, List<NameAliasTypeModel>>();
            foreach (NameAliasTypeModel vcm in list)
            {
                if (map.ContainsKey(vcm.ttype))
                {
                    map[vcm.ttype].Add(vcm);
                }
                else
                {
                    List<NameAliasTypeModel> l = new List<NameAliasTypeModel>();
                    l.Add(vcm);
                    map.Add(vcm.ttype, l);
                }
            }
            return map;
        }

    }
}
