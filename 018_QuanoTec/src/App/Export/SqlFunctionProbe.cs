/*
 * Runs a fixed set of SQL function probes against one configured database and gathers each query's
 * result into a single hash. RunChecks finds the database record by name, builds a provider for
 * it, and calls every Add*Check method in a fixed sequence. Each check asks the provider for an
 * expression, prefixes it with one of two select fragments (aivr or aknf), and hands the text to
 * AddResult. AddResult executes the query with ExecHash and stores the returned hash under the
 * check's key. When all checks have run, the combined results are serialized to JSON; Run is the
 * static entry that creates an instance and starts this sequence.
 */
using System;
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Global;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.Core;
using QuanoTec.Util.Com;
using ResourceKeys = Core2.ResourceKeys;

namespace App.Export
{
    /// <summary>
    /// 测试所有数据库内置函数
    /// </summary>
    internal class SqlFunctionProbe
    {

        /// <summary>
        /// Throws before any query runs if the named database record cannot be found. Nothing in
        /// this class catches exceptions, so a query that throws inside one check stops all the
        /// checks after it.
        /// </summary>
        public void RunChecks()
        {
            StringBuilder message = new StringBuilder();

            SysSetDatabaseDal databaseDal = new SysSetDatabaseDal();
            BaseProvider provider = AppEnvironment.GetCurBusinessDb();

            string databaseName = ResourceKeys.bcib();
            databaseName = ResourceKeys.bcic();
            SysSetDatabase database;
            if (!databaseDal.SelectByName(databaseName, out database, ref message))
            {
                throw new Exception(ResourceKeys.bcid());
            }
            // The provider built for the named database replaces the business-database provider
            // fetched above, so every check runs against the named database.
            provider = AppEnvironment.GetCurDbByDb(database);


            // Shared accumulator: each check adds exactly one entry, and the calls below decide
            // the order of insertion.
            ZmHash results = new ZmHash();


            // The checks share no state other than results, so reordering them only changes the
            // order of the entries.
            AddIsNullCheck(provider, results);
            AddIsNullDefaultCheck(provider, results);
            AddTrimCheck(provider, results);
            AddYearCheck(provider, results);
            AddMonthCheck(provider, results);
            AddDayCheck(provider, results);
            AddLengthCheck(provider, results);
            AddLengthAltCheck(provider, results);
            AddLengthLimitCheck(provider, results);
            AddCeilCheck(provider, results);
            AddCeilOffsetCheck(provider, results);
            AddRandCheck(provider, results);
            AddRandSeedCheck(provider, results);
            AddConcatCheck(provider, results);
            AddRoundCheck(provider, results);
            AddConvertDateCheck(provider, results);
            AddCastCheck(provider, results);
            AddUuidCheck(provider, results);
            AddUuidAltCheck(provider, results);
            AddLeftCheck(provider, results);
            AddRightCheck(provider, results);
            AddNowCheck(provider, results);
            AddNowAltCheck(provider, results);
            AddFormatCheck(provider, results);
            AddDateFormatCheck(provider, results);
            AddStrftimeCheck(provider, results);
            AddDateDiffCheck(provider, results);
            AddTimestampDiffCheck(provider, results);


            // Serialization happens once, after the last check, so a failed run produces no JSON
            // at all.
            string json = JsonHelper.HashToJson(results);

            int length = json.Length;
        }

        #region 常用计算函数

        /// <summary>
        /// test IsNULL
        /// </summary>
        public void AddIsNullCheck(BaseProvider provider, ZmHash results)
        {
            // The expression text comes from the provider, so the SQL sent depends on which
            // provider GetCurDbByDb returned for the database.
            string expression = provider.SqlIsNull(ResourceKeys.bcie(), ResourceKeys.bcif());

            string sql = ResourceKeys.aivr() + expression;
            AddResult(provider, results, sql, ResourceKeys.aiui());
        }

        /// <summary>
        /// test COALESCE
        /// </summary>
        public void AddIsNullDefaultCheck(BaseProvider provider, ZmHash results)
        {
            // Builds the same SQL as AddIsNullCheck; the query runs a second time and its result
            // is stored under aiup instead of aiui.
            string expression = provider.SqlIsNull(ResourceKeys.bcie(), ResourceKeys.bcif());

            string sql = ResourceKeys.aivr() + expression;
            AddResult(provider, results, sql, ResourceKeys.aiup());
        }

        /// <summary>
        /// test TRIM
        /// </summary>
        public void AddTrimCheck(BaseProvider provider, ZmHash results)
        {
            // Trims the fixed bcig value through the provider's builder and stores the outcome
            // under airn.
            string expression = provider.SqlTrim(ResourceKeys.bcig());

            string sql = ResourceKeys.aivr() + expression;
            AddResult(provider, results, sql, ResourceKeys.airn());
        }

        /// <summary>
        /// test YEAR
        /// </summary>
        public void AddYearCheck(BaseProvider provider, ZmHash results)
        {
            // The SqlNow expression is nested as the argument, so the year is computed inside the
            // database from the database's own current time.
            string now = provider.SqlNow();

            string expression = provider.SqlYear(now);
            string sql = ResourceKeys.aivr() + expression;
            AddResult(provider, results, sql, ResourceKeys.aivf());
        }

        /// <summary>
        /// test MONTH
        /// </summary>
        public void AddMonthCheck(BaseProvider provider, ZmHash results)
        {
            string now = provider.SqlNow();
            // Same nesting of SqlNow as the year check, with the month builder, stored under aivj.
            string expression = provider.SqlMonth(now);
            string sql = ResourceKeys.aivr() + expression;
            AddResult(provider, results, sql, ResourceKeys.aivj());
        }

        /// <summary>
        /// test DAY
        /// </summary>
        public void AddDayCheck(BaseProvider provider, ZmHash results)
        {
            string now = provider.SqlNow();
            // Same nesting of SqlNow as the year check, with the day builder, stored under aivn.
            string expression = provider.SqlDay(now);
            string sql = ResourceKeys.aivr() + expression;
            AddResult(provider, results, sql, ResourceKeys.aivn());
        }

        /// <summary>
        /// test LENGTH
        /// </summary>
        public void AddLengthCheck(BaseProvider provider, ZmHash results)
        {
            // Uses the aknf prefix rather than aivr. AddLengthAltCheck and AddLengthLimitCheck
            // send this same query again under the keys aiuu and aiuz.
            string expression = provider.SqlLength(ResourceKeys.bcie());
            string sql = ResourceKeys.aknf() + expression;
            AddResult(provider, results, sql, ResourceKeys.aiip());
        }

        /// <summary>
        /// test CHAR_LENGTH
        /// </summary>
        public void AddLengthAltCheck(BaseProvider provider, ZmHash results)
        {
            string expression = provider.SqlLength(ResourceKeys.bcie());
            string sql = ResourceKeys.aknf() + expression;
            AddResult(provider, results, sql, ResourceKeys.aiuu());
        }

        /// <summary>
        /// test LEN
        /// </summary>
        public void AddLengthLimitCheck(BaseProvider provider, ZmHash results)
        {
            string expression = provider.SqlLength(ResourceKeys.bcie());
            string sql = ResourceKeys.aknf() + expression;
            AddResult(provider, results, sql, ResourceKeys.aiuz());
        }

        /// <summary>
        /// test CEIL
        /// </summary>
        public void AddCeilCheck(BaseProvider provider, ZmHash results)
        {
            // The result key comes from nameof, so renaming this method changes the key in the
            // JSON output.
            string expression = provider.SqlCeil(ResourceKeys.bcih());
            string sql = ResourceKeys.aivr() + expression;
            AddResult(provider, results, sql, nameof(AddCeilCheck));
        }

        /// <summary>
        /// test CEILING
        /// </summary>
        public void AddCeilOffsetCheck(BaseProvider provider, ZmHash results)
        {
            // Same ceiling builder with the bcii argument instead of bcih; its key also comes from
            // nameof.
            string expression = provider.SqlCeil(ResourceKeys.bcii());
            string sql = ResourceKeys.aivr() + expression;
            AddResult(provider, results, sql, nameof(AddCeilOffsetCheck));
        }

        /// <summary>
        /// test RANDOM
        /// </summary>
        public void AddRandCheck(BaseProvider provider, ZmHash results)
        {
            // AddRandSeedCheck sends the same generated query under aiqp, and each one is a
            // separate execution with its own result.
            string expression = provider.SqlRand();

            string sql = ResourceKeys.aivr() + expression;
            AddResult(provider, results, sql, ResourceKeys.aiqn());
        }

        /// <summary>
        /// test RAND
        /// </summary>
        public void AddRandSeedCheck(BaseProvider provider, ZmHash results)
        {
            string expression = provider.SqlRand();

            string sql = ResourceKeys.aivr() + expression;
            AddResult(provider, results, sql, ResourceKeys.aiqp());
        }

        /// <summary>
        /// test CONCAT
        /// </summary>
        public void AddConcatCheck(BaseProvider provider, ZmHash results)
        {
            // Concatenates the two fixed values bcij and bcik through the provider's builder and
            // stores the outcome under aiuc.
            string expression = provider.SqlConcat(ResourceKeys.bcij(), ResourceKeys.bcik());

            string sql = ResourceKeys.aivr() + expression;
            AddResult(provider, results, sql, ResourceKeys.aiuc());
        }

        /// <summary>
        /// test ROUND
        /// </summary>
        public void AddRoundCheck(BaseProvider provider, ZmHash results)
        {
            // Builds three rounding variants: value only, value with digits, and value with digits
            // plus aizx. They are joined with the bcim, bcin and bcio fragments into one select,
            // so a single result hash holds all three, and an error in any variant fails the whole
            // check.
            string roundPlain = provider.SqlRound(ResourceKeys.bcil());

            string roundDigits = provider.SqlRound(ResourceKeys.bcil(), ResourceKeys.akfx());

            string roundMode = provider.SqlRound(ResourceKeys.bcil(), ResourceKeys.akfx(), ResourceKeys.aizx());
            string sql = ResourceKeys.aivr() + roundPlain + ResourceKeys.bcim() + roundDigits + ResourceKeys.bcin() + roundMode + ResourceKeys.bcio();
            AddResult(provider, results, sql, ResourceKeys.aitw());
        }

        /// <summary>
        /// test CONVERT
        /// </summary>
        public void AddConvertDateCheck(BaseProvider provider, ZmHash results)
        {
            string now = provider.SqlNow();
            // Converts the SqlNow expression using the fixed bcip and bciq arguments, so the
            // result depends on the database's current time.
            string expression = provider.SqlConvertDate(ResourceKeys.bcip(), now, ResourceKeys.bciq());
            string sql = ResourceKeys.aivr() + expression;
            AddResult(provider, results, sql, ResourceKeys.aiti());
        }

        /// <summary>
        /// test CAST
        /// </summary>
        public void AddCastCheck(BaseProvider provider, ZmHash results)
        {
            // Casts the fixed bcir value using bcip, the same value the date conversion above
            // passes as its first argument.
            string expression = provider.SqlCast(ResourceKeys.bcir(), ResourceKeys.bcip());
            string sql = ResourceKeys.aknf() + expression;
            AddResult(provider, results, sql, ResourceKeys.aihy());
        }

        /// <summary>
        /// test UUID
        /// </summary>
        public void AddUuidCheck(BaseProvider provider, ZmHash results)
        {
            // AddUuidAltCheck sends this same query under aisu, and each execution returns its own
            // result.
            string expression = provider.SqlUuid();
            string sql = ResourceKeys.aknf() + expression;
            AddResult(provider, results, sql, ResourceKeys.aisy());
        }

        /// <summary>
        /// test UUID_SHORT
        /// </summary>
        public void AddUuidAltCheck(BaseProvider provider, ZmHash results)
        {
            string expression = provider.SqlUuid();
            string sql = ResourceKeys.aknf() + expression;
            AddResult(provider, results, sql, ResourceKeys.aisu());
        }

        /// <summary>
        /// test LEFT
        /// </summary>
        public void AddLeftCheck(BaseProvider provider, ZmHash results)
        {
            // Unlike AddRightCheck, this appends the bcit fragment after the expression before
            // execution.
            string expression = provider.SqlLeft(ResourceKeys.bcis(), ResourceKeys.akfz());
            string sql = ResourceKeys.aknf() + expression + ResourceKeys.bcit();
            AddResult(provider, results, sql, ResourceKeys.aiio());
        }

        /// <summary>
        /// test RIGHT
        /// </summary>
        public void AddRightCheck(BaseProvider provider, ZmHash results)
        {
            string expression = provider.SqlRight(ResourceKeys.bcis(), ResourceKeys.akfz());
            string sql = ResourceKeys.aknf() + expression;
            AddResult(provider, results, sql, ResourceKeys.aijb());
        }

        /// <summary>
        /// test CURRENT_TIME
        /// </summary>
        public void AddNowCheck(BaseProvider provider, ZmHash results)
        {
            // AddNowAltCheck repeats this query under aitf, so the two entries come from separate
            // executions.
            string expression = provider.SqlNow();
            string sql = ResourceKeys.aknf() + expression;
            AddResult(provider, results, sql, ResourceKeys.aitb());
        }

        /// <summary>
        /// test CURRENT_TIMESTAMP
        /// </summary>
        public void AddNowAltCheck(BaseProvider provider, ZmHash results)
        {
            string expression = provider.SqlNow();
            string sql = ResourceKeys.aknf() + expression;
            AddResult(provider, results, sql, ResourceKeys.aitf());
        }

        /// <summary>
        /// test DATE_FORMAT
        /// </summary>
        public void AddFormatCheck(BaseProvider provider, ZmHash results)
        {
            string now = provider.SqlNow();
            // Formats the SqlNow expression with the bciu pattern; AddDateFormatCheck does the
            // same through SqlDateFormat with bciv.
            string expression = provider.SqlFormat(now, ResourceKeys.bciu());
            string sql = ResourceKeys.aivr() + expression;
            AddResult(provider, results, sql, ResourceKeys.aiqz());
        }

        /// <summary>
        /// test TO_CHAR
        /// </summary>
        public void AddDateFormatCheck(BaseProvider provider, ZmHash results)
        {
            string now = provider.SqlNow();

            string expression = provider.SqlDateFormat(now, ResourceKeys.bciv());
            string sql = ResourceKeys.aivr() + expression;

            AddResult(provider, results, sql, ResourceKeys.aird());
        }

        /// <summary>
        /// test TO_CHAR_SQLT
        /// </summary>
        public void AddStrftimeCheck(BaseProvider provider, ZmHash results)
        {
            // Unlike the other date checks, this one does not nest SqlNow; both arguments are
            // fixed resource values, and the key comes from nameof.
            string expression = provider.SqlStrftime(ResourceKeys.bciw(), ResourceKeys.bcix());
            string sql = ResourceKeys.aivr() + expression;
            AddResult(provider, results, sql, nameof(AddStrftimeCheck));
        }

        /// <summary>
        /// test DATEDIFF
        /// </summary>
        public void AddDateDiffCheck(BaseProvider provider, ZmHash results)
        {
            // Uses the same three arguments as AddTimestampDiffCheck, passed through the
            // SqlDatediff builder instead of SqlTimestampdiff.
            string expression = provider.SqlDatediff(ResourceKeys.bciy(), ResourceKeys.bciz(), ResourceKeys.bcja());
            string sql = ResourceKeys.aivr() + expression;
            AddResult(provider, results, sql, ResourceKeys.aish());
        }

        /// <summary>
        /// test TIMESTAMPDIFF
        /// </summary>
        public void AddTimestampDiffCheck(BaseProvider provider, ZmHash results)
        {
            string expression = provider.SqlTimestampdiff(ResourceKeys.bciy(), ResourceKeys.bciz(), ResourceKeys.bcja());
            string sql = ResourceKeys.aivr() + expression;
            AddResult(provider, results, sql, ResourceKeys.airw());
        }

        #endregion region

        /// <summary>
        /// Every check goes through this method, so it is the only place in the class that executes
        /// SQL. The returned hash is stored as is under the check's key.
        /// </summary>
        private void AddResult(BaseProvider provider, ZmHash results, string sql, string key)
        {
            ZmHash result = provider.ExecHash(sql);

            results.Add(key, result);
        }


        /// <summary>
        /// Static entry point: each call creates a new instance, so no results carry over between
        /// runs.
        /// </summary>
        internal static void Run()
        {
            SqlFunctionProbe probe = new SqlFunctionProbe();
            probe.RunChecks();
        }
    }
}
