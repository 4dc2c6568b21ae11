using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using QuanoTec.Sys.DAL;
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Model;
using Xunit;
using Keys = Core2.ResourceKeys;

namespace Program.Tests
{
    /// <summary>
    /// The SQLite provider the way AppEnvironment reaches it: ProviderFactory.CreateProvider on a
    /// database record, then parameterised SQL through the project's IProvider.
    /// </summary>
    public class DataTests : IDisposable
    {
        private readonly string dbFile = Path.Combine(Path.GetTempPath(), "datatests_" + Guid.NewGuid().ToString("N") + ".db");

        private IProvider Provider(string connection)
        {
            return ProviderFactory.CreateProvider(new SysSetDatabase { DbType = DatabaseType.SQLite, ConnStrOld = connection });
        }

        [Fact]
        public void SqliteProviderCreatesInsertsAndReadsBack()
        {
            IProvider db = Provider("Data Source=" + dbFile);
            db.ExecNonQuery("CREATE TABLE Item (Id INTEGER PRIMARY KEY, Name TEXT NOT NULL, Amount REAL)");

            // Parameters are written ":name" in the SQL and added by bare name, as the DAL classes do.
            db.ClearParameters();
            db.AddParameter("Name", "first");
            db.AddParameter("Amount", 12.5);
            Assert.Equal(1, db.ExecNonQuery("INSERT INTO Item (Name, Amount) VALUES (:Name, :Amount)"));
            db.ClearParameters();
            db.AddParameter("Name", "second");
            db.AddParameter("Amount", 1);
            Assert.Equal(1, db.ExecNonQuery("INSERT INTO Item (Name, Amount) VALUES (:Name, :Amount)"));

            db.ClearParameters();
            db.AddParameter("Name", "first");
            DataTable table = db.ExecDataSet("SELECT Id, Name, Amount FROM Item WHERE Name=:Name").Tables[0];
            Assert.Single(table.Rows);
            Assert.Equal("first", table.Rows[0]["Name"]);
            Assert.Equal(12.5, Convert.ToDouble(table.Rows[0]["Amount"]));

            db.ClearParameters();
            Assert.Equal(2L, Convert.ToInt64(db.ExecScalar("SELECT COUNT(*) FROM Item")));
            db.Close();
        }

        [Fact]
        public void ScriptDataAccessPageQueryComesFromTheProvider()
        {
            // scripts reach SqlSelectPage, which hands the row range on to the provider's SQL
            var db = ProviderFactory.GetSyntaxProvider(DatabaseType.SQLite);
            var access = new Bindings.ScriptDataAccess(db, new DallaRen.Native.JsObject());
            Assert.Equal(db.SqlSelectPageNoSize(3, 20, "Item", "Amount > 1", "Id", "Name"),
                access.SqlSelectPage(3, 20, "Item", "Amount > 1", "Id", "Name"));
        }

        [Fact]
        public void DalListByRawFieldsPutsTheConditionsUnderOneWhere()
        {
            // the web designer's database picker lists the databases whose main flag (aqow) is 1
            var dal = new SysSetDatabaseDal { Current_DB = new SysSetDatabase { DbType = DatabaseType.SQLite, ConnStrOld = "Data Source=" + dbFile } };
            ProjectSettings.WriteTable(dbFile, dal, "INSERT INTO " + Keys.anbz() + " (SNO, IDT, " + Keys.aqow()
                + ") VALUES ('D1', '2026-01-01', 1), ('D2', '2026-02-01', 0), ('D3', '2026-03-01', 1)");

            var sbrMsg = new StringBuilder();

            Assert.True(dal.SelectListByRawFields(new Dictionary<string, object> { { Keys.aqow(), 1 } }, out List<SysSetDatabase> found, ref sbrMsg));
            Assert.Equal(new[] { "D3", "D1" }, found.ConvertAll(d => d.SerialNo));
        }

        [Fact]
        public void ConnectionRunsACommandAfterACommit()
        {
            var conn = new com.jalvanix.ixritec.appcom.common.db.ZmConnection(new Microsoft.Data.Sqlite.SqliteConnection("Data Source=" + dbFile));
            conn.Open();
            conn.BeginTransaction();
            var create = conn.Connection.CreateCommand();
            conn.InitCommand(create);
            create.CommandText = "CREATE TABLE Item (Id INTEGER)";
            create.ExecuteNonQuery();
            conn.Commit();

            var insert = conn.Connection.CreateCommand();
            conn.InitCommand(insert);
            insert.CommandText = "INSERT INTO Item (Id) VALUES (1)";
            Assert.Equal(1, insert.ExecuteNonQuery());
            conn.Close();
        }

        [Fact]
        public void SqliteRightGivesTheLastCharacters()
        {
            var db = new com.jalvanix.ixritec.appcom.common.db.SQLiteProvider("Data Source=" + dbFile);
            Assert.Equal("ef", db.ExecScalar("SELECT " + db.SqlRight("'abcdef'", "2")));
        }

        public void Dispose()
        {
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            if (File.Exists(dbFile))
            {
                File.Delete(dbFile);
            }
        }

        [Fact]
        public void DalReadsAMenuWithItsRemark()
        {
            // a menu row as the menu DAL writes it: its remark under the column it inserts (asqy)
            var dal = new DataAccess2.SysMenuDal { Current_DB = new SysSetDatabase { DbType = DatabaseType.SQLite, ConnStrOld = "Data Source=" + dbFile } };
            ProjectSettings.WriteTable(dbFile, dal, "INSERT INTO " + Keys.anbr() + " (SNO, IDT, " + Keys.ateq() + ", " + Keys.asqy()
                + ") VALUES ('M1', '2026-01-01', 'Orders', 'main menu')");
            var sbrMsg = new StringBuilder();

            Assert.True(dal.SelectBySNO("M1", out SysMenu menu, ref sbrMsg));
            Assert.Equal("Orders", menu.Title);
            Assert.Equal("main menu", menu.Remark);
        }

        /// <summary>
        /// Records the commands the provider would run, with their parameter values.
        /// </summary>
        private class CommandRecorder : com.jalvanix.ixritec.appcom.common.db.SQLiteProvider
        {
            internal readonly List<string> Sql = new List<string>();
            internal readonly List<object> Values = new List<object>();

            private void Record(string sql, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList paramlist)
            {
                Sql.Add(sql);
                if (paramlist != null)
                {
                    foreach (var param in paramlist)
                    {
                        Values.Add(param.ParamValue);
                    }
                }
            }

            public override int ExecNonQueryParams(string sql, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList cmdParamlist)
            {
                Record(sql, cmdParamlist);
                return 0;
            }

            public override DataSet ExecDataSetParams(string commandText, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList cmdParamlist)
            {
                Record(commandText, cmdParamlist);
                var ds = new DataSet();
                ds.Tables.Add();
                return ds;
            }
        }

        [Fact]
        public void ConditionValuesReachTheCommandAsParameters()
        {
            // a name with a quote and a list of names, in a delete and in the select a merge starts with
            var db = new CommandRecorder();
            var equal = new com.jalvanix.ixritec.appcom.common.framework.ZmQueryConditionList();
            equal.AddStringEqual("Name", "O'Brien");
            db.Delete("Item", equal);
            var inList = new com.jalvanix.ixritec.appcom.common.framework.ZmQueryConditionList();
            inList.Add("Name", Keys.begu(), Keys.aiyr() + "Smith, Jo" + Keys.aiyr() + Keys.aixa() + Keys.aiyr() + "Lee" + Keys.aiyr(), false);
            db.Delete("Item", inList);
            var merge = new com.jalvanix.ixritec.appcom.common.framework.ZmQueryConditionList();
            merge.Add("Name", Keys.ahyg(), "O'Brien");
            db.MergeTable(new com.jalvanix.ixritec.appcom.common.framework.ZmHashList(), false, "Item", merge,
                new com.jalvanix.ixritec.appcom.common.db.TalreViaParamList(), new com.jalvanix.ixritec.appcom.common.db.TalreViaParamList());

            Assert.Equal(3, db.Sql.Count);
            Assert.All(db.Sql, sql => Assert.DoesNotContain("O'Brien", sql));
            Assert.DoesNotContain("Smith", db.Sql[1]);
            Assert.Equal(new object[] { "O'Brien", "Smith, Jo", "Lee", "O'Brien" }, db.Values);
        }

        [Fact]
        public void AmountInWordsGivesEachDigitItsUnit()
        {
            Assert.Equal("人民币壹元整", QuanoTec.Util.Com.DataConvert.ToRMB(1m));
            Assert.Equal("人民币壹仟贰佰叁拾肆元伍角陆分", QuanoTec.Util.Com.DataConvert.ToRMB(1234.56m));
        }

        [Fact]
        public void BytesWrittenOverALongerFileReplaceIt()
        {
            File.WriteAllBytes(dbFile, new byte[] { 1, 2, 3, 4, 5 });
            var file = com.jalvanix.ixritec.appcom.common.framework.ZmFile.OpenBytesWrite(dbFile);
            file.WriteBytes(new byte[] { 9, 8 });
            file.Close();
            Assert.Equal(new byte[] { 9, 8 }, File.ReadAllBytes(dbFile));
        }

        [Fact]
        public void JsonNumberReadAsTextKeepsAllItsDigits()
        {
            var data = com.jalvanix.ixritec.appcom.common.framework.TextJsonGetData.FromJsonStr("{\"id\":12345678901234567890}");
            Assert.Equal("12345678901234567890", data.GetStringValue("id"));
        }

        [Fact]
        public void RowWithAnEmptyYesNoCellReadsAsNo()
        {
            // a query result turned into hashes keeps the database's null in the cell
            var table = new DataTable();
            table.Columns.Add("Active", typeof(bool));
            table.Rows.Add(DBNull.Value);
            Assert.False(QuanoTec.Util.Com.JSON.FromDataTable(table)[0].GetBoolValue("Active"));
        }

        [Fact]
        public void XmlWithADeclarationConvertsItsRootElement()
        {
            var hash = com.jalvanix.ixritec.appcom.common.util.XmlHelper.XmlToHash("<?xml version=\"1.0\"?><order qty=\"3\"/>");
            Assert.Equal("3", hash.GetHashValue("order").GetStringValue(Keys.ajsf() + "qty"));
        }

        [Fact]
        public void NameValueListRoundTripsThroughXml()
        {
            var list = new DataAccess2.NameValueList { Key = "colors" };
            list.Items.Add(new DataAccess2.NameValueItem { Name = "red", Value = "#f00" });
            list.Items.Add(new DataAccess2.NameValueItem { Name = "blue", Value = "#00f" });
            string xml = Storage.XmlHelper.SerializeToString<DataAccess2.NameValueList>(list);
            var back = Storage.XmlHelper.DeserializeFromReader<DataAccess2.NameValueList>(new StringReader(xml.TrimStart('\uFEFF')));
            Assert.Equal("colors", back.Key);
            Assert.Equal("#00f", back.ToNameValueCollection()["blue"]);
            Assert.Equal(2, back.Items.Count);
        }

        /// <summary>
        /// The extra fields are set: an empty set is written as a hidden key, which this build does not decode.
        /// </summary>
        [Fact]
        public void SysMenuRoundTripsThroughXml()
        {
            var menu = new SysMenu { Code = "sales", Title = "Orders", Order = 3, TargetType = MenuTargetType.Url };
            menu.EcHash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash { { "size", 2 } };
            string xml = Storage.XmlHelper.SerializeToString<SysMenu>(menu);
            var back = Storage.XmlHelper.DeserializeFromReader<SysMenu>(new StringReader(xml.TrimStart('\uFEFF')));
            Assert.Equal("sales", back.Code);
            Assert.Equal("Orders", back.Title);
            Assert.Equal(3, back.Order);
            Assert.Equal(MenuTargetType.Url, back.TargetType);
        }

        [Fact]
        public void GeneratedCreateTableKeepsEachColumnsNullability()
        {
            var sql = new QuanoTec.Tools.GenSql.TableSql
            {
                tablemodel = new SysSetTable { PhysicalName = "T_ORDER", Alias = "orders" },
                collist = new List<SysSetColumn>
                {
                    new SysSetColumn { ColumnDbName = "ORDER_NO", DataType = DbCommonDataType.VARCHAR, Length = 20, SupportNull = false },
                    new SysSetColumn { ColumnDbName = "NOTE", DataType = DbCommonDataType.VARCHAR, Length = 20, SupportNull = true },
                },
                DBType = DatabaseType.SQLite,
            };
            sql.GenCode();
            IProvider db = Provider("Data Source=" + dbFile);
            db.ExecNonQuery(sql.CreateTable.ToString());
            Assert.Equal(1, db.ExecNonQuery("INSERT INTO T_ORDER (ORDER_NO, NOTE) VALUES ('A1', NULL)"));
            Assert.ThrowsAny<Exception>(() => db.ExecNonQuery("INSERT INTO T_ORDER (ORDER_NO, NOTE) VALUES (NULL, 'x')"));
            db.Close();
        }

        [Fact]
        public void HashListReadOfANullValueIsEmpty()
        {
            var hash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash { { "rows", null } };
            Assert.Empty(hash.GetIGetDataListValue("rows"));
        }
    }
}
