/*
 * Loads table and field metadata from DataRow objects into definition objects, records at most one
 * pending change per object, and sends the resulting command text to a database. Each Execute
 * method builds its text from ResourceKeys fragments plus values passed through a quote-doubling
 * Escape. It then runs that text through a provider that ProviderFactory creates for the given
 * SysSetDatabase on every call. The expected order is LoadFromRow, then an optional TrySet call,
 * then Execute; the change-gated methods do nothing until a TrySet call has succeeded.
 * SchemaBuilder only groups the shared script buffer, target database and lookup dictionaries.
 */
namespace App.Export
{
    /// <summary>
    /// Holds the schema, table, column and type strings read from one row, plus a one-shot change
    /// flag.
    /// </summary>
    internal class TableDefinition
    {
        public string SchemaName { get; set; }

        public string TableName { get; set; }

        public string ColumnName { get; set; }

        public string DataType { get; set; }

        /// <summary>
        /// Each value is read through DbUtil.GetRowStringValue using a column name returned by
        /// ResourceKeys; FieldDefinition reads its first three values with the same three keys.
        /// </summary>
        internal void LoadFromRow(System.Data.DataRow c)
        {
            this.SchemaName = QuanoTec.Util.Com.DbUtil.GetRowStringValue(c, Core2.ResourceKeys.ajsv());
            this.TableName = QuanoTec.Util.Com.DbUtil.GetRowStringValue(c, Core2.ResourceKeys.apls());
            this.ColumnName = QuanoTec.Util.Com.DbUtil.GetRowStringValue(c, Core2.ResourceKeys.bbvi());
            this.DataType = QuanoTec.Util.Com.DbUtil.GetRowStringValue(c, Core2.ResourceKeys.bbrr());
        }

        /// <summary>
        /// Only the first acceptable name is kept. Null, empty, or text containing the bbuo
        /// fragment is ignored. After one success IsChanged stays true, so calling with "A" and
        /// then "B" leaves TableName as "A".
        /// </summary>
        internal void TrySetTableName(string c)
        {
            if (string.IsNullOrEmpty(c))
            {
                return;
            }
            if (c.Contains(Core2.ResourceKeys.bbuo()))
            {
                return;
            }
            if (!this.IsChanged)
            {
                this.IsChanged = true;
                this.TableName = c;
            }
        }

        /// <summary>
        /// Does nothing unless TrySetTableName has succeeded; otherwise the command joins the
        /// escaped TableName and SchemaName between fixed fragments.
        /// </summary>
        internal void ExecuteAlterSchema(QuanoTec.Sys.Model.SysSetDatabase c)
        {
            if (this.IsChanged)
            {
                string sql = Core2.ResourceKeys.bbvj() + Escape(this.TableName) + Core2.ResourceKeys.bbvk() + Escape(this.SchemaName) + Core2.ResourceKeys.aiyr();
                var provider = QuanoTec.Framework.ETL.ProviderFactory.CreateProvider(c);
                provider.ExecNonQuery(sql);
            }
        }

        /// <summary>
        /// Unlike ExecuteAlterSchema, this has no IsChanged check, so each call sends its command
        /// again.
        /// </summary>
        internal void ExecuteAddColumn(QuanoTec.Sys.Model.SysSetDatabase c)
        {
            string sql = Core2.ResourceKeys.bbvl() + Escape(this.ColumnName) + Core2.ResourceKeys.bbvk() + Escape(this.SchemaName) + Core2.ResourceKeys.aiyr();
            var provider = QuanoTec.Framework.ETL.ProviderFactory.CreateProvider(c); provider.ExecNonQuery(sql);
        }

        internal void ExecuteCreateTable(QuanoTec.Sys.Model.SysSetDatabase c)
        {
            string sql = Core2.ResourceKeys.bbvm() + Escape(this.SchemaName) + Core2.ResourceKeys.ahty() + Escape(this.TableName) + Core2.ResourceKeys.ahty() + Escape(this.ColumnName) + Core2.ResourceKeys.ahty() + Escape(this.DataType) + Core2.ResourceKeys.apqo();
            var provider = QuanoTec.Framework.ETL.ProviderFactory.CreateProvider(c); provider.ExecNonQuery(sql);
        }

        /// <summary>
        /// Doubles every single quote, so "O'Brien" becomes "O''Brien". Null stays null, and string
        /// concatenation turns it into an empty piece of the command.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Set only by TrySetTableName and never reset in this class, so each instance accepts a
        /// single rename.
        /// </summary>
        public bool IsChanged = false;
    }

    internal class FieldDefinition
    {
        public string Code { get; set; }

        public int SortOrder { get; set; }

        public string Caption { get; set; }

        public string Description { get; set; }

        public string ParentCode { get; set; }

        public string Formula { get; set; }

        public string Unit { get; set; }

        public string Remark { get; set; }

        public string DefaultValue { get; set; }

        /// <summary>
        /// SortOrder is the only value read with GetRowIntValue; all the others are strings.
        /// </summary>
        internal void LoadFromRow(System.Data.DataRow c)
        {
            this.Code = QuanoTec.Util.Com.DbUtil.GetRowStringValue(c, Core2.ResourceKeys.ajsv());
            this.Caption = QuanoTec.Util.Com.DbUtil.GetRowStringValue(c, Core2.ResourceKeys.apls());
            this.Description = QuanoTec.Util.Com.DbUtil.GetRowStringValue(c, Core2.ResourceKeys.bbvi());
            this.ParentCode = QuanoTec.Util.Com.DbUtil.GetRowStringValue(c, Core2.ResourceKeys.aitm());
            this.Formula = QuanoTec.Util.Com.DbUtil.GetRowStringValue(c, Core2.ResourceKeys.bbsu());
            this.Unit = QuanoTec.Util.Com.DbUtil.GetRowStringValue(c, Core2.ResourceKeys.bbss());
            this.Remark = QuanoTec.Util.Com.DbUtil.GetRowStringValue(c, Core2.ResourceKeys.bbst());
            this.SortOrder = QuanoTec.Util.Com.DbUtil.GetRowIntValue(c, Core2.ResourceKeys.bbvn());
            this.DefaultValue = QuanoTec.Util.Com.DbUtil.GetRowStringValue(c, Core2.ResourceKeys.bbvo());
        }

        /// <summary>
        /// Returns true only on the call that first sets IsChanged. The accepted text goes into
        /// Caption, not Code. Null, empty, or text containing either the bbuo or bbrk fragment
        /// returns false without any change.
        /// </summary>
        internal bool TrySetCode(string c)
        {
            if (string.IsNullOrEmpty(c))
            {
                return false;
            }
            if (c.Contains(Core2.ResourceKeys.bbuo()) || c.Contains(Core2.ResourceKeys.bbrk()))
            {
                return false;
            }
            if (!this.IsChanged)
            {
                this.IsChanged = true;
                this.Caption = c;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs only after TrySetCode has succeeded. Null ParentCode, Formula, Unit and Remark are
        /// replaced by the ahpr value before escaping, while Caption and Code are escaped as they
        /// are.
        /// </summary>
        internal void ExecuteUpdate(QuanoTec.Sys.Model.SysSetDatabase c)
        {
            if (this.IsChanged)
            {
                string sql =
                    Core2.ResourceKeys.bbvp()
                    + Escape(this.Caption)
                    + Core2.ResourceKeys.bbvq()
                    + Escape(this.ValueOrDefault(this.ParentCode))
                    + Core2.ResourceKeys.bbvr()
                    + Escape(this.ValueOrDefault(this.Formula))
                    + Core2.ResourceKeys.bbvs()
                    + Escape(this.ValueOrDefault(this.Unit))
                    + Core2.ResourceKeys.bbvt()
                    + Escape(this.ValueOrDefault(this.Remark))
                    + Core2.ResourceKeys.bbvk()
                    + Escape(this.Code)
                    + Core2.ResourceKeys.aiyr();
                var provider = QuanoTec.Framework.ETL.ProviderFactory.CreateProvider(c);
                provider.ExecNonQuery(sql);
            }
        }

        private string ValueOrDefault(string c)
        {
            if (c == null)
            {
                return Core2.ResourceKeys.ahpr();
            }
            return c;
        }

        /// <summary>
        /// Puts Description in the first value slot and Code after the bbvk fragment, and runs on
        /// every call with no IsChanged check.
        /// </summary>
        internal void ExecuteDelete(QuanoTec.Sys.Model.SysSetDatabase c)
        {
            string sql = Core2.ResourceKeys.bbvu() + Escape(this.Description) + Core2.ResourceKeys.bbvk() + Escape(this.Code) + Core2.ResourceKeys.aiyr();
            var provider = QuanoTec.Framework.ETL.ProviderFactory.CreateProvider(c);
            provider.ExecNonQuery(sql);
        }

        /// <summary>
        /// Adds one line to the caller's builder with Code, Caption and Description inserted
        /// without Escape; null values appear as empty text.
        /// </summary>
        internal void AppendScript(System.Text.StringBuilder c)
        {
            c.AppendLine(Core2.ResourceKeys.bbvv() + Code + Core2.ResourceKeys.bbvw() + Caption + Core2.ResourceKeys.ahty() + Description + Core2.ResourceKeys.bbvx());
        }

        /// <summary>
        /// Sends nine values in one command. SortOrder goes in as its ToString text between its own
        /// fragments, and the eight string values are escaped and separated by the ahty fragment.
        /// </summary>
        internal void ExecuteInsert(QuanoTec.Sys.Model.SysSetDatabase c)
        {
            string sql = Core2.ResourceKeys.bbvy() + Escape(Code) + Core2.ResourceKeys.apgm() + SortOrder.ToString() + Core2.ResourceKeys.apgl() + Escape(Caption) + Core2.ResourceKeys.ahty() + Escape(Description) + Core2.ResourceKeys.ahty() + Escape(ParentCode) + Core2.ResourceKeys.ahty() + Escape(Formula) + Core2.ResourceKeys.ahty() + Escape(Unit) + Core2.ResourceKeys.ahty() + Escape(Remark) + Core2.ResourceKeys.ahty() + Escape(DefaultValue) + Core2.ResourceKeys.apqo();
            var provider = QuanoTec.Framework.ETL.ProviderFactory.CreateProvider(c);
            provider.ExecNonQuery(sql);
        }

        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Set only by TrySetCode; once true, later TrySetCode calls return false.
        /// </summary>
        public bool IsChanged = false;
    }

    /// <summary>
    /// Has no logic of its own. It shares the script buffer, target database, table name list and
    /// string-keyed dictionaries between the code that fills and reads them; most setters are
    /// internal.
    /// </summary>
    internal class SchemaBuilder
    {
        public System.Text.StringBuilder Script { get; internal set; }

        public QuanoTec.Sys.Model.SysSetDatabase Database { get; internal set; }

        public System.Collections.Generic.Dictionary<string, QuanoTec.Sys.Model.SysSetTable> TableInfos { get; set; }

        public System.Collections.Generic.List<string> TableNames { get; internal set; }

        public System.Collections.Generic.Dictionary<string, string> Aliases { get; internal set; }

        internal System.Collections.Generic.Dictionary<string, FieldDefinition> FieldDefinitions { get; set; }

        internal System.Collections.Generic.Dictionary<string, TableDefinition> TableDefinitions { get; set; }
    }
}
