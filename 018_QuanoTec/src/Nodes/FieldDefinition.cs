/*
 * Models one filter condition and its column type, persists both through key-value data records,
 * and turns the condition into clause text. FieldDefinition stores column, table, kind, operator
 * and operand, and keeps a ColumnType in Options that reads and writes its own keys in the same
 * record. AppendClause prefixes the column with a mapped table alias, adds an operator chosen by
 * kind, and wraps the operand when ColumnType reports a string-like type. ColumnType parses its
 * type name into DbCommonDataType for that test.
 */
using System;
using System.Collections.Generic;
using QuanoTec.Sys;
namespace Nodes
{
    #pragma warning disable 219
    internal class FieldDefinition : App.Export.ModelBase2
    {
        private string column;
        private string table;
        private string kind;
        private string operatorName;
        private string operand;
        public ColumnType Options = new ColumnType();
        public string GetColumn()
        {
            return this.column;
        }
        public void SetColumn(string value)
        {
            this.column = value;
        }
        public string GetTable()
        {
            return this.table;
        }
        public void SetTable(string value)
        {
            this.table = value;
        }
        public string GetKind()
        {
            return this.kind;
        }
        public void SetKind(string value)
        {
            this.kind = value;
        }
        public string GetOperator()
        {
            return this.operatorName;
        }
        public void SetOperator(string value)
        {
            this.operatorName = value;
        }
        public string GetOperand()
        {
            return this.operand;
        }
        public void SetOperand(string value)
        {
            this.operand = value;
        }
        internal override void ReadFields(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.ReadFields(data);

            this.SetColumn(data.GetStringValue(Core2.ResourceKeys.ajdy()));
            this.SetTable(data.GetStringValue(Core2.ResourceKeys.akeq()));
            this.SetKind(data.GetStringValue(Core2.ResourceKeys.bobs()));
            this.SetOperator(data.GetStringValue(Core2.ResourceKeys.bobt()));
            this.SetOperand(data.GetStringValue(Core2.ResourceKeys.aizf()));
            // Options is replaced by a fresh ColumnType read from the same record, so its keys
            // must not clash with the field's own keys.
            this.Options = new Nodes.ColumnType();
            this.Options.ReadFields(data);
        }

        internal override void WriteFields(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {           
            // base.WriteFields runs last here, while ReadFields calls the base first.
            data.SetValue(Core2.ResourceKeys.bobt(), this.GetOperator());
            data.SetValue(Core2.ResourceKeys.aizf(), this.GetOperand());
            data.SetValue(Core2.ResourceKeys.ajdy(), this.GetColumn());
            data.SetValue(Core2.ResourceKeys.akeq(), this.GetTable());
            data.SetValue(Core2.ResourceKeys.bobs(), this.GetKind());

            this.Options.WriteFields(data);
            base.WriteFields(data);
        }

        internal void AppendClause(System.Collections.Generic.Dictionary<string, string> aliases, System.Collections.Generic.List<string> clauses)
        {
            string tablePrefix = Core2.ResourceKeys.ahpr();
            // The alias is used only when Table is non-empty, is present in the map, and maps to a
            // non-empty value; otherwise the column keeps the ahpr prefix.
            if (string.IsNullOrEmpty(this.GetTable()) == false && aliases.ContainsKey(this.GetTable()))
            {
                string alias = aliases[this.GetTable()];
                if (string.IsNullOrEmpty(alias) == false)
                {
                    tablePrefix = alias + Core2.ResourceKeys.aige();
                }
            }

            string clause = tablePrefix + this.GetColumn();

            // Kinds bdao and ajbw end the clause with fixed text and take no operand. Every other
            // kind is followed by the operand, with an empty kind or ahvm written as ahyg.
            if (this.GetKind() == Core2.ResourceKeys.bdao())
            {
                clause += Core2.ResourceKeys.bobw();
            }
            else if (this.GetKind() == Core2.ResourceKeys.ajbw())
            {
                clause += Core2.ResourceKeys.bobx();
            }
            else
            {
                if (this.GetKind() == Core2.ResourceKeys.ahvm() || string.IsNullOrEmpty(this.GetKind()))
                {
                    clause += Core2.ResourceKeys.ahyg();
                }
                else
                {
                    clause += this.GetKind();
                }

                string wrapper = Core2.ResourceKeys.ahpr();
                // Any column type that IsStringLike accepts gets its operand wrapped in aiyr on
                // both sides.
                if (this.Options.IsStringLike())
                {
                    wrapper = Core2.ResourceKeys.aiyr();
                }

                // Example for a string-like column: operator ajup yields
                // prefix+column+kindText+aiyr+bobu+operand+bobv+aiyr; an INT column gives the same
                // text without the aiyr wrappers.
                if (this.GetOperator() == Core2.ResourceKeys.ajup())
                {
                    clause = clause + wrapper + Core2.ResourceKeys.bobu() + this.GetOperand() + Core2.ResourceKeys.bobv() + wrapper;
                }
                else if(this.GetOperator()==Core2.ResourceKeys.ajvo())
                {
                    // This branch never wraps the operand; it only makes sure the operand starts
                    // with apnz. Because StartsWith is called on it, Operand must not be null
                    // here.
                    string operandText = this.GetOperand();
                    if(!operandText.StartsWith(Core2.ResourceKeys.apnz()))
                    {
                        operandText = Core2.ResourceKeys.apnz()+operandText; 
                    }
                    clause+=operandText;
                }
                else
                {
                    clause = clause + wrapper + this.GetOperand() + wrapper;
                }
            }

            clauses.Add(clause);
        }
    }

    internal class ColumnType : App.Export.ModelBase2
    {
        private string typeName;
        private int length;
        private int precision;
        private int scale;

        public string GetTypeName()
        {
            return this.typeName;
        }
        public void SetTypeName(string value)
        {
            this.typeName = value;
        }
        public int GetLength()
        {
            return this.length;
        }
        public void SetLength(int value)
        {
            this.length = value;
        }
        public int GetPrecision()
        {
            return this.precision;
        }
        public void SetPrecision(int value)
        {
            this.precision = value;
        }
        public int GetScale()
        {
            return this.scale;
        }
        public void SetScale(int value)
        {
            this.scale = value;
        }

        public QuanoTec.Sys.Model.DbCommonDataType GetDataType()
        {
            QuanoTec.Sys.Model.DbCommonDataType dt = QuanoTec.Sys.Model.DbCommonDataType.NA;
            // Enum.TryParse used this way is case-sensitive and also accepts numeric text.
            Enum.TryParse<QuanoTec.Sys.Model.DbCommonDataType>(this.GetTypeName(), out dt);
            return dt;
        }

        internal bool IsStringLike()
        {
            QuanoTec.Sys.Model.DbCommonDataType dataType = this.GetDataType();
            // Returns true for every parsed type other than INT, NUMERIC, BIGINT and DECIMAL, so
            // the operand of any other type is wrapped like text.
            return dataType != QuanoTec.Sys.Model.DbCommonDataType.INT && dataType != QuanoTec.Sys.Model.DbCommonDataType.NUMERIC && dataType != QuanoTec.Sys.Model.DbCommonDataType.BIGINT && dataType != QuanoTec.Sys.Model.DbCommonDataType.DECIMAL; 

        }

        internal static Nodes.ColumnType FromColumn(QuanoTec.Sys.Model.SysSetColumn column)
        {
            Nodes.ColumnType columnType = new Nodes.ColumnType();
            // The type is stored as its ToString text, which GetDataType parses back.
            columnType.SetTypeName(column.DataType.ToString());
            columnType.SetLength(column.Length);
            columnType.SetPrecision(column.Precision);
            columnType.SetScale(column.Scale);

            return columnType;
        }

        internal override void ReadFields(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.ReadFields(data);

            this.SetScale(data.GetIntValue(Core2.ResourceKeys.aqby()));
            this.SetLength(data.GetIntValue(Core2.ResourceKeys.atwf()));
            this.SetTypeName(data.GetStringValue(Core2.ResourceKeys.bdez()));
            this.SetPrecision(data.GetIntValue(Core2.ResourceKeys.ajvg()));
        }

        internal override void WriteFields(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            // These keys match the ones ReadFields reads, and base.WriteFields again runs last.
            data.SetValue(Core2.ResourceKeys.ajvg(), this.GetPrecision());
            data.SetValue(Core2.ResourceKeys.aqby(), this.GetScale());
            data.SetValue(Core2.ResourceKeys.atwf(), this.GetLength());
            data.SetValue(Core2.ResourceKeys.bdez(), this.GetTypeName());
            base.WriteFields(data);
        }
    }
}
