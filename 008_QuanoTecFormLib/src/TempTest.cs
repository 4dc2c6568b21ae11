/*
 * Builds a map from database table, column and view names to underscore-style names and passes it
 * to a replacement routine. GenAllSql walks the primary database's tables, has GenSql read each
 * table's columns, and merges table, column and view names through AddToAllDic, where the first
 * value stored for a name wins. GenSql takes a column name's casing from a matching property on
 * the model type named after the table. ColNameToDbName then lowers runs of capitals before the
 * underscore conversion. The other members set up a project database, compare path helper results,
 * or build lines of rename calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Test;
using QuanoTec.Util.Com;
using com.jalvanix.ixritec.appcom.common.util;
using EV = QuanoTec.Sys.Global.AppEnvironment;

namespace QuanoTec.FormLib
{
    public class TempTest
    {
        public static void Start()
        {
        }


        /// <summary>
        /// Builds two connection descriptions that share the server and credentials: one for the
        /// default database name derived for the database type, and one for the project database.
        /// Both go to ProjectDbInit.InitDb along with the file path, and InitDb writes its messages
        /// into the local StringBuilder.
        /// </summary>
        private static void InitProjectDb(DatabaseType projectDatabaseType, string dataSource, string userName, string userPwd, string projectDbName, string dbFilePath)
        {
            string startzmdbname = PhysicalFactory.GetDefaultDbName(projectDatabaseType, projectDbName);
            SysSetDatabase startDb = new SysSetDatabase() { Name = startzmdbname, DbType = projectDatabaseType };
            startDb.SetConnStrPart(projectDatabaseType, dataSource, startzmdbname, userName, userPwd, 0, 0);

            SysSetDatabase projectDb = new SysSetDatabase() { Name = projectDbName, DbType = projectDatabaseType };
            projectDb.SetConnStrPart(projectDatabaseType, dataSource, projectDbName, userName, userPwd, 0, 0);

            Tools.SoftInit.ProjectDbInit init = new Tools.SoftInit.ProjectDbInit();
            StringBuilder sbrMsg = new StringBuilder();
            init.InitDb(projectDb, startDb, dbFilePath, sbrMsg);

        }

        /// <summary>
        /// Collects every table's name and column mappings, then every view whose name has no
        /// underscore, and hands the merged map to TestToUnderScoreDb.TestReplace.
        /// </summary>
        private static void GenAllSql()
        {
            SysSetDatabase primaryDb = EV.PRIMARY_DB;
            SysSetDatabase DbBus = new() { Name = "startzhumacfgnew2" };
            DbBus.SetConnStrPart(DatabaseType.SQLSERVER, ".", "startzhumacfgnew2", "erp", "<db-password>", 0, 0);

            List<string> allTables = PhysicalFactory.GetAllTables(primaryDb);
            // This list starts empty, so the only tables skipped below are those whose names end
            // in "_bak".
            List<string> specialTables = [];

            //额外生成视图
            string viewsSql = "select name from sys.views where CHARINDEX('_',name)<1 ";

            string CultureTag = EV.CultureTag;
            StringBuilder sbrMsg = new StringBuilder();
            Dictionary<string, string> allNameDic = [];
            Dictionary<string, Dictionary<string, string>> tableNamesDic = [];
            foreach (string table in allTables)
            {
                // The same underscore form serves both for the skip check and as the table's
                // mapped value.
                string udname = StringUtil.camelCaseToUnderScore(table);

                if (specialTables.Contains(udname) || table.EndsWith("_bak"))
                {
                    continue;
                }

                Dictionary<string, string> columnNamesDic = [];
                // GenSql throws when the schema cannot be read, which stops the whole run at that
                // table.
                GenSql(CultureTag, table, columnNamesDic, primaryDb, DbBus, sbrMsg);

                // Dictionary.Add throws if the table list repeats a name.
                tableNamesDic.Add(table, columnNamesDic);
                // The table name is stored before its columns, so a column with the same name as
                // an earlier table or column keeps the first mapping stored.
                AddToAllDic(allNameDic, table, udname);
                foreach (string key in columnNamesDic.Keys)
                {
                    AddToAllDic(allNameDic, key, columnNamesDic[key]);
                }
            }

            string messageText = sbrMsg.ToString();
            string nameCount = allNameDic.Count.ToString();



            // Views are read after all tables, so a view whose name is already present keeps the
            // earlier mapping. CHARINDEX returns 0 when there is no '_', so the "<1" condition
            // selects only names without an underscore.
            DataSet ds = ProviderFactory.CreateProvider(primaryDb).ExecDataSet(viewsSql);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                string ovname = (string)dr[0];
                AddToAllDic(allNameDic, ovname, StringUtil.camelCaseToUnderScore(ovname));
            }


            TestToUnderScoreDb.TestReplace(allNameDic);
        }

        /// <summary>
        /// First writer wins: a name that is already present is ignored, and no error is raised.
        /// </summary>
        private static void AddToAllDic(Dictionary<string, string> allNameDic, string table, string udname)
        {
            if (!allNameDic.ContainsKey(table))
            {
                allNameDic.Add(table, udname);
            }
        }

        /// <summary>
        /// 查询表结构，生成字段名对照
        /// </summary>
        private static void GenSql(string CultureTag, string tablename, Dictionary<string, string> colNameDic, SysSetDatabase database, SysSetDatabase DbBus, StringBuilder sbrMsg)
        {
            // The SELECT statement is passed as the table's Name. The columns walked below are
            // read from queryTable.ColumnList after this call.
            SysSetTable queryTable = new SysSetTable() { Name = " select * from " + tablename };
            if (!PhysicalFactory.FillTableBySchema(ref queryTable, database, null, ref sbrMsg))
            {
                // sbrMsg is shared by every table in GenAllSql, so this message can also hold text
                // from earlier tables.
                throw new System.Exception(sbrMsg.ToString());
            }

            //先获取所有的原有属性名
            string classPath = "QuanoTec.Sys.Model." + tablename;
            List<string> laPropNames = [];
            // Property names come from the model type whose path is built from the table name, and
            // they supply the preferred casing.
            foreach (var pro in Utility.GetThisTypeProperties(classPath))
            {
                laPropNames.Add(pro.Name);
            }


            foreach (SysSetColumn column in queryTable.ColumnList)
            {
                string makeName = column.Name;

                // Unlike the property match below, this test is case-sensitive, so only a column
                // named exactly "SNO" is changed.
                if (column.Name == "SNO")
                {
                    //修改为SNO类型
                    column.KeyType = 3;
                }

                // IsInPropNames falls back to the column name itself, so makeName ends up as the
                // matched property name or the unchanged column name.
                string propName = IsInPropNames(laPropNames, column.Name);
                if (!string.IsNullOrEmpty(propName))
                {
                    makeName = propName;
                }

                //string 转 下划线
                string newname = ColNameToDbName(makeName);

                // Keyed by the column's original name; Add throws if a table reports two columns
                // with the same name.
                colNameDic.Add(column.Name, newname);


                // The column is renamed only after its mapping is recorded, so the dictionary key
                // keeps the old name.
                column.Name = StringUtil.FirstUpper(StringUtil.UnderScoreToCamelCase(newname));

            }
        }


        /// <summary>
        /// Lowers each capital letter whose preceding character in the input is also a capital,
        /// then converts the result to underscore form. Example: "SNO" becomes "Sno", and "IDNo"
        /// becomes "Idno", because each test looks at the original string and not at the text built
        /// so far. An empty name throws at colName[0].
        /// </summary>
        private static string ColNameToDbName(string colName)
        {
            StringBuilder stb = new StringBuilder();
            stb.Append(colName[0]);

            for (int i = 1; i < colName.Length; i++)
            {
                char c = colName[i];
                if (char.IsUpper(c) && char.IsUpper(colName[i - 1]))
                {
                    stb.Append(c.ToString().ToLower());
                }
                else
                {
                    stb.Append(c);
                }
            }

            return StringUtil.camelCaseToUnderScore(stb.ToString());
        }



        /// <summary>
        /// Compares the lower-cased strings, returns the first property whose name matches in that
        /// case-insensitive way, and otherwise returns the name it was given.
        /// </summary>
        private static string IsInPropNames(List<string> propNames, string name)
        {
            foreach (var item in propNames)
            {
                if (item.ToLower() == name.ToLower())
                {
                    return item;
                }
            }

            return name;
        }



        /// <summary>
        /// Compares path helpers on Windows-style paths. Because relaPath2 lies under base2,
        /// GetRelativePath returns the part after base2. A path starting with ".\" is neither
        /// rooted nor fully qualified, while a drive path is both. GetFullPath ignores base2 when
        /// its first argument is fully qualified, so on Windows s1, s2 and s3 resolve to the same
        /// file.
        /// </summary>
        private static void TestPath()
        {
            string relaPath = @".\projectConfig\com_brivalor_qfhr_2.json";

            string relaPath2 = @"D:\WebSite\QuanoTecFwkCore\QuanoTec.WebStart\bin\Debug\net8.0\projectConfig\com_brivalor_qfhr_2.json";
            string base2 = @"D:\WebSite\QuanoTecFwkCore\QuanoTec.WebStart\bin\Debug\net8.0";





            string path2 = Path.GetRelativePath(base2, relaPath2);
            bool path2IsPathFullyQualified = Path.IsPathFullyQualified(path2);
            bool base2IsPathFullyQualified = Path.IsPathFullyQualified(base2);
            bool relaPathIsPathFullyQualified = Path.IsPathFullyQualified(relaPath);

            bool path2IsPathRooted = Path.IsPathRooted(path2);
            bool base2IsPathRooted = Path.IsPathRooted(base2);
            bool relaPathIsPathRooted = Path.IsPathRooted(relaPath);




            string s1 = Path.GetFullPath(relaPath, base2);
            string s2 = Path.GetFullPath(path2, base2);
            string s3 = Path.GetFullPath(relaPath2, base2);


        }

        /// <summary>
        /// Gathers type names to rename and emits one line of C# per name, calling RelaceData with
        /// the old name and the new name.
        /// </summary>
        private static void ProcessQf()
        {
            List<string> allName = [];
            DirectoryInfo direcotry = new DirectoryInfo(@"D:\Project\netreplaceproj\com\jalvanix\startzhuma\appcom\common");
            // Only files inside the folder's immediate subdirectories are scanned; files directly
            // in the folder and deeper levels are not scanned.
            foreach (DirectoryInfo child in direcotry.GetDirectories())
            {
                foreach (FileInfo childf in child.GetFiles())
                {
                    // Contains is case-sensitive, so only files containing a capital "Qf" are
                    // collected.
                    if (childf.Name.Contains("Qf"))
                    {
                        allName.Add(childf.Name.Replace(childf.Extension, ""));
                    }
                }
            }

            allName.Add("zmbutton");
            allName.Add("zmbuttonlist");
            allName.Add("zmlist");
            allName.Add("zmlistcell");
            allName.Add("zmlistheader");
            allName.Add("zmoverlay");
            allName.Add("zmwindow");
            allName.Add("zmlistinit");
            allName.Add("zmlistRefreshEnd");
            allName.Add("zmlistLoadMoreEnd");
            allName.Add("zmlistSetHasMore");


            allName.Add("GetHsActiveRequest");

            allName.Add("ZmActionResultModel");
            allName.Add("ZmHashActionResult");
            allName.Add("ZmSearchActionResult");
            allName.Add("ZmSearchActionResult");
            allName.Add("ZmActionResultModel");
            allName.Add("ZmHashListActionResult");
            allName.Add("ZmMessageOkOther");
            allName.Add("ZmMessageOk");
            allName.Add("ZmMessageError");

            allName.Add("GetZmHashListValue");
            allName.Add("GetZmHashValue");
            allName.Add("ResponseHsHash");

            allName.Add("zmwindowDesignerData");

            allName.Add("ZmTable");
            allName.Add("ZmTr");
            allName.Add("ZmTh");
            allName.Add("ZmTd");

            allName.Add("ZmPickList");
            allName.Add("ZmPickListUnit");
            allName.Add("ZmRequest");
            allName.Add("zmtext");

            allName.Add("zmwinhead");
            allName.Add("zmwinclose");

            allName.Add("zmbuttonicon");
            allName.Add("zmbuttontext");

            allName.Add("zmbuttonlisttop");
            allName.Add("zmbuttonlistitems");

            allName.Add("listzmwindow");

            StringBuilder sb = new StringBuilder();
            foreach (string item in allName)
            {
                // The new name swaps "Qf" for "Zm" and "qf" for "zm", so "QfButton" maps to
                // "ZmButton". Names that already start with zm or Zm map to themselves.
                sb.AppendLine("line = RelaceData(line, \"" + item + "\", \"" + item.Replace("Qf", "Zm").Replace("qf", "zm") + "\");");
            }

            string runstr = sb.ToString();

        }


        internal static void StartSysFreePage()
        {
        }


    }
}
