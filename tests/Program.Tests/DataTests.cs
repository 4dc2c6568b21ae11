using System;
using System.Data;
using System.IO;
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Model;
using Xunit;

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
        public void SqliteProviderRejectsNullIntoNotNullColumn()
        {
            IProvider db = Provider("Data Source=" + dbFile);
            db.ExecNonQuery("CREATE TABLE Item (Id INTEGER PRIMARY KEY, Name TEXT NOT NULL)");
            db.ClearParameters();
            db.AddParameter("Name", null);
            Assert.ThrowsAny<Exception>(() => db.ExecNonQuery("INSERT INTO Item (Name) VALUES (:Name)"));
            db.Close();
        }

        [Fact]
        public void BadConnectionStringThrows()
        {
            IProvider db = Provider("Data Source=" + dbFile + ";NoSuchKeyword=1");
            Assert.ThrowsAny<Exception>(() => db.ExecNonQuery("CREATE TABLE Item (Id INTEGER)"));
        }

        public void Dispose()
        {
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            if (File.Exists(dbFile))
            {
                File.Delete(dbFile);
            }
        }
    }
}
