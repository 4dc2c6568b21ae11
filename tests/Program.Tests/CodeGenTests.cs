using System.Collections.Generic;
using System.Data;
using QuanoTec.Sys.Model;
using QuanoTec.Tools.GenSql;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Generates the create-table and insert script of 018 from a small table design (a SysSetTable
    /// with its SysSetColumns) the way the app-package export runs TableSql.GenCode.
    /// </summary>
    public class CodeGenTests
    {
        static SysSetColumn Col(string name, DbCommonDataType type, int length, int keyType)
        {
            return new SysSetColumn { ColumnDbName = name, DataType = type, Length = length, KeyType = keyType };
        }

        static TableSql Gen(List<SysSetColumn> cols, DataTable rows)
        {
            var sql = new TableSql
            {
                tablemodel = new SysSetTable { PhysicalName = "T_ORDER", Alias = "orders" },
                collist = cols,
                datatable = rows,
                DBType = DatabaseType.SQLite,
            };
            sql.GenCode();
            return sql;
        }

        [Fact]
        public void TableDesign_GivesCreateTableAndOneInsertPerRow()
        {
            var rows = new DataTable();
            rows.Columns.Add("ORDER_ID", typeof(int));
            rows.Columns.Add("ORDER_NO", typeof(string));
            rows.Rows.Add(1, "A1");
            rows.Rows.Add(2, "B2");
            var sql = Gen(new List<SysSetColumn>
            {
                Col("ORDER_ID", DbCommonDataType.INT, 0, 1),
                Col("ORDER_NO", DbCommonDataType.VARCHAR, 20, 0),
            }, rows);

            string create = sql.CreateTable.ToString();
            Assert.StartsWith("CREATE TABLE T_ORDER", create);
            Assert.Contains("ORDER_ID", create);
            Assert.Contains("ORDER_NO", create);
            Assert.True(sql.HasIdentityColumu);
            Assert.Single(sql.InsertDataList);
            string inserts = sql.InsertData.ToString();
            Assert.Equal(2, inserts.Split("INSERT INTO T_ORDER (ORDER_ID,ORDER_NO) VALUES (").Length - 1);
            Assert.Contains("'A1'", inserts);
            Assert.Contains("'B2'", inserts);
        }

        [Fact]
        public void EmptyDesign_GivesTableWithoutColumnsAndNoInserts()
        {
            var sql = Gen(new List<SysSetColumn>(), null);

            Assert.StartsWith("CREATE TABLE T_ORDER", sql.CreateTable.ToString());
            Assert.DoesNotContain(",", sql.CreateTable.ToString());
            Assert.False(sql.HasIdentityColumu);
            Assert.Empty(sql.InsertDataList);
        }
    }
}
