/*
 * Stores an alias, a table name, a list of field sources and an optional join-target node, and on
 * generation assembles one statement string from them. GenerateBody wraps shared collections for
 * tables, joins and conditions in a GenerationContext2. It dispatches the join target into that
 * context and then lets each required source add tables, columns, tail clauses and joins through
 * BuildSql. The collected pieces are joined with fixed ResourceKeys separators into column, from,
 * where and tail text. That text is written in a single WriteString call.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using System.Collections.Generic;
using System.Linq;
using QuanoTec.Sys.GenCode;

namespace ActionModels
{
    class FromClause : CodeGen.Pages.NodeBase
    {
        private string alias;
        private string tableName;
        public List<Nodes.FieldConfig> sources = new List<Nodes.FieldConfig>();
        /// <summary>
        /// Optional node kept in the tail steps; when set, it is dispatched into the context before
        /// any source runs.
        /// </summary>
        private CodeGen.Pages.NodeBase joinTarget;

        public string GetAlias() { return this.alias; }
        public void SetAlias(string value) { this.alias = value; }
        public string GetTableName() { return this.tableName; }
        public void SetTableName(string value) { this.tableName = value; }
        public CodeGen.Pages.NodeBase GetJoinTarget() { return this.joinTarget; }
        public void SetJoinTarget(CodeGen.Pages.NodeBase value) { this.joinTarget = value; }

        /// <summary>
        /// Reads the same keys as OnLoad; the two differ only in which base method they call first.
        /// </summary>
        internal override void LoadRange(IGetData data)
        {
            base.LoadRange(data);
            this.SetAlias(data.GetStringValue(Core2.ResourceKeys.akeq()));
            this.SetTableName(data.GetStringValue(Core2.ResourceKeys.apls()));
            this.sources = this.ReadChildList<Nodes.FieldConfig>(data, Core2.ResourceKeys.bcmu());
        }
        public override void OnLoad(IGetData data)
        {
            base.OnLoad(data);
            this.SetAlias(data.GetStringValue(Core2.ResourceKeys.akeq()));
            this.SetTableName(data.GetStringValue(Core2.ResourceKeys.apls()));
            this.sources = this.ReadChildList<Nodes.FieldConfig>(data, Core2.ResourceKeys.bcmu());
        }
        internal override void OnSave(ISetData data)
        {
            base.OnSave(data);
            data.SetValue(Core2.ResourceKeys.akeq(), this.GetAlias());
            data.SetValue(Core2.ResourceKeys.apls(), this.GetTableName());
            this.WriteChildList<Nodes.FieldConfig>(data, Core2.ResourceKeys.bcmu(), this.sources);
        }
        internal override void OnLoadTail(IGetData data)
        {
            base.OnLoadTail(data);
            this.SetJoinTarget(base.ReadNode(data, Core2.ResourceKeys.akni()));
        }
        internal override void OnSaveTail(ISetData data)
        {
            base.OnSaveTail(data);
            this.WriteNode(data, Core2.ResourceKeys.akni(), this.GetJoinTarget());
        }

        internal override void GenerateBody(LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
        {
            List<string> columns = new List<string>();
            List<string> extraColumns = new List<string>();
            List<string> tailClauses = new List<string>();
            List<string> conditions = new List<string>();
            // Maps each table name to the text written after it in the from part; the context
            // exposes it as its lookup.
            Dictionary<string, string> tables = new Dictionary<string, string>();
            List<string> joins = new List<string>();
            string mainTable = Core2.ResourceKeys.ahpr();
            // The context holds tables, joins and conditions, so anything the join target's
            // dispatch puts into them reaches the output together with what the sources add.
            App.Export.GenerationContext2 context = new App.Export.GenerationContext2();
            context.SetLookup(tables);
            context.SetLines(joins);
            context.SetExtras(conditions);
            // Runs before the source loop, so any tables or joins the join target adds come ahead
            // of those from the sources.
            this.AddJoinTarget(context);
            Dictionary<string, string> firstMap = new Dictionary<string, string>();
            Dictionary<string, string> secondMap = new Dictionary<string, string>();
            foreach (Nodes.FieldConfig source in this.sources)
            {
                // Sources not marked IsRequired contribute nothing to the statement.
                if (source.IsRequired)
                {
                    source.BuildSql(tables, columns, extraColumns, tailClauses, Core2.ResourceKeys.ahpr(), firstMap, secondMap, Core2.ResourceKeys.aqnj(), joins, QuanoTec.Sys.Global.AppEnvironment.GetCurBusinessDb());
                }
            }
            // Kept as the from text only when there is neither a main table nor any collected
            // table.
            string fromText = Core2.ResourceKeys.ahpr();
            // mainTable holds the ahpr key, so this branch runs only when that key is non-empty,
            // and it then reads the tables entry under that name.
            if (!string.IsNullOrEmpty(mainTable))
            {
                fromText = mainTable + Core2.ResourceKeys.aiym() + tables[mainTable] + Core2.ResourceKeys.aiym();
            }
            else if (tables.Count > 0)
            {
                string firstTable = tables.Keys.First();
                fromText = firstTable + Core2.ResourceKeys.aiym() + tables[firstTable] + Core2.ResourceKeys.aiym();
            }
            // Joins are separated by aiym, and the join block is wrapped in aiym on both sides.
            if (joins.Count > 0)
            {
                fromText = fromText + Core2.ResourceKeys.aiym() + string.Join(Core2.ResourceKeys.aiym(), joins) + Core2.ResourceKeys.aiym();
            }
            // ajsi is the column text when no source added a column; with columns c1 and c2 it
            // becomes c1, aixa, c2.
            string columnText = Core2.ResourceKeys.ajsi();
            if (columns.Count > 0)
            {
                columnText = string.Join(Core2.ResourceKeys.aixa(), columns);
            }
            // With no conditions the where part is just aiym; with conditions x and y it becomes
            // aknd, x, akgz, y.
            string whereText = Core2.ResourceKeys.aiym();
            if (conditions.Count > 0)
            {
                whereText = Core2.ResourceKeys.aknd() + string.Join(Core2.ResourceKeys.akgz(), conditions);
            }
            // Tail clauses are joined with begz; an empty list gives an empty string.
            string tailText = string.Join(Core2.ResourceKeys.begz(), tailClauses);
            // The order is fixed: bull, columns, aknc, from, aiym, where, aiym, tail.
            string sql = Core2.ResourceKeys.bull() + columnText + Core2.ResourceKeys.aknc() + fromText + Core2.ResourceKeys.aiym() + whereText + Core2.ResourceKeys.aiym() + tailText;
            writer.WriteString(sql);
        }

        /// <summary>
        /// Does nothing when no join target is set.
        /// </summary>
        public void AddJoinTarget(App.Export.GenerationContext2 context)
        {
            if (this.GetJoinTarget() != null)
            {
                context.Dispatch(this.GetJoinTarget());
            }
        }
    }
}
