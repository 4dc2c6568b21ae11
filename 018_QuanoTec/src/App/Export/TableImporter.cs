/*
 * Builds generator metadata from one SQL Server database and rewrites a folder of files with name
 * substitutions. RunImport loads every table schema from the source database and reads field and
 * table definitions from a second database. It hands both to a TestImportOaContext, then runs the
 * replacement, dictionary, form and finalize steps in that order. The steps share state through
 * ctx and through DocDataContent.Current, whose form tables, picklists and main/sub relations each
 * step fills or trims for the next one. Problems found along the way are appended to ctx.sbrMsg,
 * which RunImport writes to a text file at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Services;
using Utilities;
using QuanoTec.Toolkit.Test;

using a = Core2;
namespace App.Export
{
    /// <summary>
    /// Every member is static, so the fields below are shared by all callers in the process and
    /// keep their contents between runs.
    /// </summary>
    internal class TableImporter
    {
        /// <summary>
        /// Returns a new SqlServer connection description each call, so callers can change it
        /// without affecting one another. Server, user and password come from the same FlowKeys
        /// values as in BuildAlternateDatabase, so the two descriptions differ only in the database
        /// name (bbvz here).
        /// </summary>
        public static QuanoTec.Sys.Model.SysSetDatabase BuildDefaultDatabase()
        {
            QuanoTec.Sys.Model.SysSetDatabase db = new QuanoTec.Sys.Model.SysSetDatabase()
            {
                DbType = QuanoTec.Sys.Model.DatabaseType.SqlServer,
                DbDataSource = a.FlowKeys.aige(),
                DbUserName = a.FlowKeys.basw(),
                DbUserPwd = a.FlowKeys.basx(),
                DbDbName = a.FlowKeys.bbvz(),
                Name = a.FlowKeys.bbvz()
            };
            // Remark copies Name, so both carry the database name taken from bbvz.
            db.Remark = db.Name;
            db.IsEnabled = true; //设置数据库可用
            return db;
        }

        /// <summary>
        /// Same settings as BuildDefaultDatabase except that the database and display name come
        /// from bbwa. RunImport reads field and table definitions from this database, and
        /// BuildNameDictionaries inserts field definitions back into it.
        /// </summary>
        public static QuanoTec.Sys.Model.SysSetDatabase BuildAlternateDatabase()
        {
            QuanoTec.Sys.Model.SysSetDatabase db = new QuanoTec.Sys.Model.SysSetDatabase()
            {
                DbType = QuanoTec.Sys.Model.DatabaseType.SqlServer,
                DbDataSource = a.FlowKeys.aige(),
                DbUserName = a.FlowKeys.basw(),
                DbUserPwd = a.FlowKeys.basx(),
                DbDbName = a.FlowKeys.bbwa(),
                Name = a.FlowKeys.bbwa()
            };
            // Remark copies Name, so both carry the database name taken from bbwa.
            db.Remark = db.Name;
            db.IsEnabled = true; //设置数据库可用
            return db;
        }

        /// <summary>
        /// Several keys share one target (bbzc and bbze both map to bbzd, and four keys map to
        /// bbzm), and aluj maps to itself. The initializer runs once, when the class is first used.
        /// A repeated key would make Dictionary.Add throw during type initialization.
        /// </summary>
        private static Dictionary<string, string> NameReplacements = new Dictionary<string, string>()
        {
            {a.FlowKeys.bbyy(), a.FlowKeys.bbyz()},
            {a.FlowKeys.bbza(), a.FlowKeys.bbzb()},
            {a.FlowKeys.bbzc(), a.FlowKeys.bbzd()},
            {a.FlowKeys.bbze(), a.FlowKeys.bbzd()},
            {a.FlowKeys.bbzf(), a.FlowKeys.bbzg()},
            {a.FlowKeys.bbzh(), a.FlowKeys.bbzi()},
            {a.FlowKeys.bbzj(), a.FlowKeys.bbzk()},
            {a.FlowKeys.aluj(), a.FlowKeys.aluj()},
            {a.FlowKeys.bbzl(), a.FlowKeys.bbzm()},
            {a.FlowKeys.bbzn(), a.FlowKeys.bbzo()},
            {a.FlowKeys.bbzp(), a.FlowKeys.aluj()},
            {a.FlowKeys.bbzq(), a.FlowKeys.bbzo()},
            {a.FlowKeys.bbzr(), a.FlowKeys.bbzm()},
            {a.FlowKeys.bbzs(), a.FlowKeys.bbzt()},
            {a.FlowKeys.bbzu(), a.FlowKeys.bbzm()},
            {a.FlowKeys.bbzv(), a.FlowKeys.bbzw()},
            {a.FlowKeys.bbzx(), a.FlowKeys.bbzy()},
            {a.FlowKeys.bbzz(), a.FlowKeys.bcaa()},
            {a.FlowKeys.bcab(), a.FlowKeys.bcac()},
            {a.FlowKeys.bcad(), a.FlowKeys.bcae() },
            {a.FlowKeys.bcaf(), a.FlowKeys.bcae() },
            {a.FlowKeys.bcag(), a.FlowKeys.bcae()},
            {a.FlowKeys.bcah(), a.FlowKeys.bcai() },
            {a.FlowKeys.bcaj(), a.FlowKeys.bcak()},
            {a.FlowKeys.bcal(), a.FlowKeys.bcak() },
            {a.FlowKeys.bcam(), a.FlowKeys.bcak() },
            {a.FlowKeys.bcan(), a.FlowKeys.bbzm()},
            {a.FlowKeys.bcao(), a.FlowKeys.bbzm()},
            {a.FlowKeys.bcap(), a.FlowKeys.bbzi() },
            {a.FlowKeys.bcaq(), a.FlowKeys.bcar() },
            {a.FlowKeys.alfb(), a.FlowKeys.bcas()},
            {a.FlowKeys.bcat(), a.FlowKeys.bcau()},
            {a.FlowKeys.bcav(), a.FlowKeys.aluj()},
        };

        private static List<string> UnmatchedNames = new List<string>();

        /// <summary>
        /// When true, LoadTables keeps only table names that contain the bbue value. The default
        /// false loads every table. Being public and static, it has to be set before RunImport is
        /// called.
        /// </summary>
        public static bool OnlyMatchingTables = false;

        /// <summary>
        /// Runs the import in a fixed order. It loads the source schema and the definitions, fills
        /// ctx, then rewrites files; dictionaries must be imported before forms because
        /// ImportFormTable looks columns up in the picklists that ImportDictionaries registers.
        /// FinalizeContent then trims and checks what both steps produced.
        /// </summary>
        public static void RunImport()
        {
            StringBuilder sbrMsg = new StringBuilder();

            #region 1.加载数据库
            QuanoTec.Sys.Model.SysSetDatabase database = BuildDefaultDatabase();

            // Both lists come from the source database. Tables feed LoadTables, and ImportForms
            // uses the view list to decide when a form row becomes a report.
            List<string> list = QuanoTec.Framework.ETL.PhysicalFactory.GetAllTables(database);
            List<string> viewlist = QuanoTec.Framework.ETL.PhysicalFactory.GetAllViews(database);

            // LoadTableSchema throws when any single table cannot be read, which ends the run
            // before the definitions are loaded.
            Dictionary<string, QuanoTec.Sys.Model.SysSetTable> tableDics = LoadTables(list, database, sbrMsg);
            #endregion

            // LoadDefinitions fills these: field definitions keyed by Code, table definitions
            // keyed by SchemaName.
            Dictionary<string, FieldDefinition> dataItemCNDic = new Dictionary<string, FieldDefinition>();
            Dictionary<string, TableDefinition> TableItemCNDic = new Dictionary<string, TableDefinition>();

            // Definitions live in the second database, not in the one whose tables are being
            // imported.
            QuanoTec.Sys.Model.SysSetDatabase tmpdatabase = BuildAlternateDatabase();
            LoadDefinitions(dataItemCNDic, TableItemCNDic, tmpdatabase);
            // Must follow LoadDefinitions, because it walks the table definitions just loaded. An
            // unlisted DataType there throws from MapPackageName.
            RegisterAppTemplates(TableItemCNDic);

            //替换字典
            TestImportOaContext ctx = new TestImportOaContext()
            {
                sbrMsg = sbrMsg,
                database = database,
                tableDics = tableDics,
                allTables = list,
                allViews = viewlist
            };

            // Both definition dictionaries are handed to ctx before any lookup, since
            // BuildReplaceList and the import steps read them back through ctx.StyleInfoMap() and
            // ctx.TemplateInfoMap().
            ctx.StyleInfoMap(dataItemCNDic);
            ctx.StyleInfoMap(TableItemCNDic);

            // A true result ends the run here, after the file rewrite. The dictionary, form,
            // workbook and message steps below run only when it returns false.
            if (ExportReplacedSources(ctx))
                return;

            //生成动态字典
            ImportDictionaries(ctx);

            //为每个表生成表单数据
            ImportForms(ctx);

            //统一处理表单的默认字段问题
            FinalizeContent(ctx);

            // The workbook is written to the path held in bbwb.
            WorkbookExporter exporter = new WorkbookExporter();

            string path = a.FlowKeys.bbwb();
            exporter.ExportFormWorkbook(path);

            string message = sbrMsg.ToString();
            // SaveText removes any existing file first, so the message file holds only this run's
            // output.
            SaveText(a.FlowKeys.bbqr(), sbrMsg.ToString());
        }

        //这里确定替换列表
        private static void BuildReplaceList(TestImportOaContext ctx)
        {
            //统一替换的词汇
            Dictionary<string, string> dicstr = new Dictionary<string, string>();
            // Template entries are added before style entries, so when a key appears in both maps
            // the template's ColumnName wins. For example, template K→Kc and style K→Kd give K→Kc.
            // Entries whose value equals their key are skipped, because replacing a word with
            // itself changes nothing.
            foreach (string key in ctx.TemplateInfoMap().Keys)
            {
                string tmpcn = ctx.TemplateInfoMap()[key].ColumnName;
                if (key != tmpcn)
                {
                    if (!dicstr.ContainsKey(key))
                    {
                        dicstr.Add(key, tmpcn);
                    }
                }
            }

            // Style entries add each field code mapped to its Description, unless that code is
            // already present.
            foreach (string key in ctx.StyleInfoMap().Keys)
            {
                string tmpcn = ctx.StyleInfoMap()[key].Description;
                if (key != tmpcn)
                {
                    if (!dicstr.ContainsKey(key))
                    {
                        dicstr.Add(key, tmpcn);
                    }
                }
            }

            // Each call replaces ctx.replaceList with a fresh dictionary, so entries added
            // afterwards (as in ExportReplacedSources) must come after this call.
            ctx.replaceList = dicstr;
        }

        /// <summary>
        /// Builds the replacement list, then copies every file found one folder level below bbwd
        /// into bbwe, rewritten, under the same folder and file names. Files lying directly in bbwd
        /// and folders nested deeper are not visited. It returns true once all files are written.
        /// </summary>
        private static bool ExportReplacedSources(TestImportOaContext ctx)
        {
            //统一替换的词汇
            BuildReplaceList(ctx);
            //单独添加表单名替换
            ctx.replaceList.Add(a.FlowKeys.bbvz(), a.FlowKeys.bbwc());

            string oafolder = a.FlowKeys.bbwd();
            string newoafolder = a.FlowKeys.bbwe();
            //扫描OA目录下的所有文件,处理替换
            foreach (string folder in Directory.GetDirectories(oafolder))
            {
                string foldername = Path.GetFileName(folder);
                foreach (string file in Directory.GetFiles(folder))
                {
                    string filename = Path.GetFileName(file);
                    // A source file at bbwd/sub/f is written to bbwe/sub/f, so the output tree
                    // mirrors the first folder level.
                    string newfile = Path.Combine(newoafolder, foldername, filename);
                    ReplaceFile(ctx, file, newfile);
                }
            }

            return true;
        }

        /// <summary>
        /// 替换
        /// </summary>
        /// <param name="content"></param>
        /// <param name="key"></param>
        /// <param name="newvalue"></param>
        /// <returns></returns>
        static internal string ReplacePattern(string content, string key, string newvalue)
        {
            // The pattern is bbuh, then the key, then bbuh again. The key is inserted without
            // escaping, so regex metacharacters in a key act as pattern syntax. A new Regex is
            // built on every call.
            Regex regex = new Regex(a.FlowKeys.bbuh() + key + a.FlowKeys.bbuh(), RegexOptions.None);
            // Regex.Replace rewrites every match in one pass, and treats $ sequences in newvalue
            // as substitution tokens.
            content = regex.Replace(content, newvalue);
            return content;
        }

        /// <summary>
        /// The argument is the text to rewrite, not a file to open. Entries are applied in
        /// dictionary enumeration order, each one working on the previous output, so text produced
        /// by one replacement can be matched again by a later key.
        /// </summary>
        public static string ApplyReplacements(TestImportOaContext ctx, string path)
        {
            var content = path;
            foreach (string key in ctx.replaceList.Keys)
            {
                content = ReplacePattern(content, key, ctx.replaceList[key]);
            }
            return content;
        }

        private static void ReplaceFile(TestImportOaContext ctx, string file, string newfile)
        {
            // The file is read as UTF-8, and File.WriteAllText without an encoding writes UTF-8
            // without a byte-order mark.
            string doccontent = File.ReadAllText(file, System.Text.Encoding.UTF8);
            string newdoccontent = ApplyReplacements(ctx, doccontent);
            FileInfo fileinfo = new FileInfo(newfile);
            // Creates the missing output folder first, because File.WriteAllText throws
            // DirectoryNotFoundException when the folder does not exist.
            if (fileinfo.Directory.Exists == false)
            {
                fileinfo.Directory.Create();
            }
            File.WriteAllText(newfile, newdoccontent);
        }

        //5.建立表单数据
        private static void ImportForms(TestImportOaContext ctx)
        {
            // The first query returns one row per form and the second returns the field rows. Both
            // run against the source database.
            DataTable dtformfield = QuanoTec.Sys.Core.LoadGenData.SelectSql(a.FlowKeys.bbwf(), ctx.database);

            DataTable dtformfieldtablefields = QuanoTec.Sys.Core.LoadGenData.SelectSql(a.FlowKeys.bbwg(), ctx.database);

            //转换到字典 
            Dictionary<int, List<DataRow>> dicDefaultId2Table = new Dictionary<int, List<DataRow>>();
            // Groups field rows by their bbwh id through AddRow, keeping query order within each
            // group. A form row finds its fields with the same id.
            foreach (DataRow dr in dtformfieldtablefields.Rows)
            {
                //在字典中设置列表
                int defaultid = QuanoTec.Util.Com.DbUtil.GetRowIntValue(dr, a.FlowKeys.bbwh());

                AddRow(dicDefaultId2Table, defaultid, dr);
            }
            List<string> findedtable = new List<string>();
            //加到主表单 以两个子表为列表
            foreach (DataRow dr in dtformfield.Rows)
            {
                // The id links a form row to its group of field rows. Form rows whose id has no
                // group are skipped and are not logged here.
                int defaultid = QuanoTec.Util.Com.DbUtil.GetRowIntValue(dr, a.FlowKeys.bbwh());

                string tablename = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, a.FlowKeys.bbwi());
                string tablealias = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, a.FlowKeys.bbwj());

                string cn = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, a.FlowKeys.bbwk());

                string detailTable = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, a.FlowKeys.aqaf());
                string fileType = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, a.FlowKeys.bbwl());

                if (null != dicDefaultId2Table && dicDefaultId2Table.ContainsKey(defaultid))
                {
                    // A form becomes a form table only when cn has a template whose DataType is
                    // not almk. ctx.tableDics[cn] must hold cn or the indexer throws, so a table
                    // left out by OnlyMatchingTables ends the run if a form names it.
                    if (ctx.TemplateInfoMap().ContainsKey(cn))
                    {
                        var tt = ctx.TemplateInfoMap()[cn];
                        if (tt.DataType != a.FlowKeys.almk())
                        {
                            findedtable.Add(cn);
                            var tmptable = ctx.tableDics[cn];
                            // A main/sub relation is recorded only when both the detail table and
                            // the file type are non-empty. MainCol is the first entry of
                            // BuildSqlTypeText's list, and indexing an empty list throws.
                            if (!string.IsNullOrEmpty(detailTable) && !string.IsNullOrEmpty(fileType))
                            {
                                DocDataContent.Current.FormMainSubRelationList.Add(new MainSubRelation()
                                {
                                    MainTable = tmptable,
                                    MainCol = QuanoTec.Sys.Model.SysSetColumn.BuildSqlTypeText(tmptable.ColumnList)[0],
                                    TmpDetailTableName = detailTable
                                });
                            }
                            // The template tt is passed on so ImportFormTable can use its
                            // ColumnName and DataType.
                            ImportFormTable(ctx, tablename, tablealias, cn, dicDefaultId2Table[defaultid], tt);
                        }
                    }
                    else if (ctx.allViews.Contains(cn))
                    {
                        // Only rows whose cn is a source view, and which have no template, become
                        // reports.
                        ImportReport(ctx, tablename, tablealias, cn, dicDefaultId2Table[defaultid]);
                    }
                }
            }
            //其他没有出现的需要大家来确认的表
            foreach (string key in ctx.TemplateInfoMap().Keys)
            {
                // Templates that no form row reached, and whose DataType is not almk, are logged
                // with their key and DataType for manual checking.
                if (findedtable.Contains(key) == false)
                {
                    TableDefinition tt = ctx.TemplateInfoMap()[key];
                    if (tt.DataType != a.FlowKeys.almk())
                    {
                        ctx.sbrMsg.AppendLine(a.FlowKeys.aiym() + key + a.FlowKeys.bbwm() + tt.DataType);
                    }
                }
            }
        }

        /// <summary>
        /// Turns one loaded table into a form table. Columns named by field rows are typed and
        /// renamed first, in field-row order. Remaining columns follow, either as hidden key
        /// columns or as fields kept out of the form. The table is then registered in
        /// DocDataContent.Current.formTable.
        /// </summary>
        private static void ImportFormTable(TestImportOaContext ctx, string tablename, string tablealias, string cn, List<DataRow> dtformfieldtablefields, TableDefinition tt)
        {
            var table = ctx.tableDics[cn];
            // The table Name comes from the template's ColumnName in upper camel case, while the
            // Alias takes the form's table name.
            table.Name = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(tt.ColumnName));

            table.Alias = tablename;
            // MapPackageName throws ArgumentOutOfRangeException for any DataType it does not list,
            // which ends the run.
            string packageNo = MapPackageName(tt.DataType);
            table.SetScriptPath(packageNo);
            table.PackageNo = packageNo;

            List<string> matchcolnames = new List<string>();
            List<QuanoTec.Sys.Model.SysSetColumn> newcols = new List<QuanoTec.Sys.Model.SysSetColumn>();
            // rno starts at 100 and grows by 10 for each field row, so the columns appended later
            // get RowNo values after it. With three field rows the first leftover column gets 130
            // and the next 140. Matched columns keep their existing RowNo.
            int rno = 100;

            foreach (DataRow dr in dtformfieldtablefields)
            {
                string filedsize = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, a.FlowKeys.bbwn());

                string fieldname = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, a.FlowKeys.appo());
                string fieldtype = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, a.FlowKeys.bbwo());

                string dynamic = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, a.FlowKeys.bbwp());

                string valuesdesc = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, a.FlowKeys.bbwq());

                // Every field name must exist in the style map and as a column of this table. A
                // missing style entry throws KeyNotFoundException, and a column that is not found
                // leaves metacol null.
                FieldDefinition informationItem = ctx.StyleInfoMap()[fieldname];

                string fieldcn = informationItem.Description;
                QuanoTec.Sys.Model.SysSetColumn metacol = QuanoTec.Sys.Model.SysSetColumn.FindColumnByDbName(table.ColumnList, fieldname);

                metacol.Name = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(fieldcn));

                // The alias comes from the first non-empty value among the bbwn value, the
                // definition's Caption and the column Name.
                metacol.Alias = filedsize;
                if (string.IsNullOrEmpty(metacol.Alias))
                {
                    metacol.Alias = informationItem.Caption;

                    if (string.IsNullOrEmpty(metacol.Alias))
                    {
                        metacol.Alias = metacol.Name;
                    }
                }

                // Key columns always become hidden VARCHAR(50) values with RowNo 2 and KeyType 2,
                // whatever the field row says.
                if (metacol.KeyType > 0)
                {
                    metacol.tagType = QuanoTec.Sys.Model.TagType.vdata;//数据库本身不设置字段
                    metacol.DataType = QuanoTec.Sys.Model.DbCommonDataType.VARCHAR;
                    metacol.Length = 50;
                    metacol.RowNo = 2;
                    metacol.KeyType = 2;
                }
                else
                {
                    //首先要识别出是否是基本类型
                    bool ismatch = false;
                    // The amix field type is checked first, so a dynamic name on such a field is
                    // ignored and the column becomes a single-value text area.
                    if (fieldtype == a.FlowKeys.amix())
                    {
                        metacol.tagType = QuanoTec.Sys.Model.TagType.textarea;

                        metacol.Remark = a.FlowKeys.ahpr();

                        metacol.PropType = QuanoTec.Sys.Model.EntityPropType.Single;
                        ismatch = true;
                    }
                    else if (!string.IsNullOrEmpty(dynamic))
                    {
                        // Dynamic picklists are checked before static dictionaries, so a name
                        // found in both binds to the dynamic one. Adding the column to refColList
                        // is what lets FinalizeContent keep the picklist.
                        if (DocDataContent.Current.DyPicklistList.ContainsKey(dynamic))
                        {
                            //设置关联名称为动态列表
                            metacol.tagType = QuanoTec.Sys.Model.TagType.picklist;
                            metacol.Remark = a.FlowKeys.ahpr();

                            metacol.PropType = QuanoTec.Sys.Model.EntityPropType.RefNameValues;
                            metacol.RefSno = dynamic;
                            metacol.DataType = QuanoTec.Sys.Model.DbCommonDataType.VARCHAR;
                            metacol.Length = 50;

                            //将metacol加到动态列表
                            DocDataContent.Current.DyPicklistList[dynamic].refColList.Add(metacol);
                            ismatch = true;
                        }
                        else if (DocDataContent.Current.StaticDicList.ContainsKey(dynamic))
                        {
                            //设置关联名称为静态字典
                            if (metacol.DataType == QuanoTec.Sys.Model.DbCommonDataType.BOOL)
                            {
                                //改为整数
                                metacol.DataType = QuanoTec.Sys.Model.DbCommonDataType.INT;
                                metacol.PropType = QuanoTec.Sys.Model.EntityPropType.NameValues;
                                metacol.tagType = QuanoTec.Sys.Model.TagType.picklist;
                                metacol.Remark = a.FlowKeys.ahpr();
                                // BOOL columns point at awol instead of the named dictionary, and
                                // they are not added to that dictionary's refColList.
                                metacol.RefSno = a.FlowKeys.awol();
                            }
                            else
                            {
                                // Other columns become INT name/value picklists registered on the
                                // dictionary. The dictionary's package is overwritten by each
                                // table that uses it, so the last one processed decides it.
                                metacol.DataType = QuanoTec.Sys.Model.DbCommonDataType.INT;
                                metacol.PropType = QuanoTec.Sys.Model.EntityPropType.NameValues;
                                metacol.tagType = QuanoTec.Sys.Model.TagType.picklist;
                                metacol.Remark = a.FlowKeys.ahpr();
                                metacol.RefSno = dynamic;
                                DocDataContent.Current.StaticDicList[dynamic].refColList.Add(metacol);
                                DocDataContent.Current.StaticDicList[dynamic].package = table.PackageNo;
                            }

                            ismatch = true;
                        }
                    }
                    // Reached when there is no dynamic name, or when the name is in neither list.
                    if (ismatch == false)
                    {
                        // Plain BOOL columns get the same INT picklist on awol as in the
                        // static-dictionary BOOL case.
                        if (metacol.DataType == QuanoTec.Sys.Model.DbCommonDataType.BOOL)
                        {
                            //改为整数
                            metacol.DataType = QuanoTec.Sys.Model.DbCommonDataType.INT;
                            metacol.PropType = QuanoTec.Sys.Model.EntityPropType.NameValues;
                            metacol.tagType = QuanoTec.Sys.Model.TagType.picklist;
                            metacol.Remark = a.FlowKeys.ahpr();
                            metacol.RefSno = a.FlowKeys.awol();
                        }
                        else
                        {
                            // GetTagType picks the input tag from the property kind, key type and
                            // data type, so it has to run after PropType is set.
                            metacol.PropType = QuanoTec.Sys.Model.EntityPropType.Single;

                            metacol.tagType = QuanoTec.Sys.Model.SysSetColumn.GetTagType(metacol.PropType, metacol.KeyType, metacol.DataType);
                        }
                    }
                }

                // Matched columns enter newcols in field-row order, ahead of every leftover
                // column.
                matchcolnames.Add(fieldname);
                newcols.Add(metacol);
                rno += 10;
            }

            //没有出现在的字段放到最后面
            foreach (QuanoTec.Sys.Model.SysSetColumn col in table.ColumnList)
            {
                // Columns that no field row names are appended in their existing ColumnList order.
                // Their Name is the Description as stored, not camel-cased like the matched
                // columns.
                if (matchcolnames.Contains(col.ColumnDbName) == false)
                {
                    col.RowNo = rno;
                    // Leftover columns also need a style entry, or the indexer throws.
                    FieldDefinition informationItem = ctx.StyleInfoMap()[col.ColumnDbName];
                    string colcn = informationItem.Description;

                    col.Name = colcn;
                    col.Alias = informationItem.Caption;

                    newcols.Add(col);
                    rno += 10;

                    // A leftover key column gets RowNo 2, replacing the rno value just assigned.
                    if (col.KeyType > 0)
                    {
                        col.tagType = QuanoTec.Sys.Model.TagType.vdata;//数据库本身不设置字段
                        col.DataType = QuanoTec.Sys.Model.DbCommonDataType.VARCHAR;
                        col.Length = 50;
                        col.RowNo = 2;
                        col.KeyType = 2;
                    }
                    else
                    {
                        //对系统能填充的字段隐藏
                        col.SetFieldShowType(QuanoTec.Sys.Model.FieldShowType.notinform);
                    }
                }
            }
            // The table's column list becomes newcols: matched columns first, then the leftovers.
            table.ColumnList = newcols;
            // Keyed by PhysicalName, so a second form for the same table makes Add throw.
            DocDataContent.Current.formTable.Add(table.PhysicalName, table);
        }

        /// <summary>
        /// Replaces every bbwr value with ambh, then camel-cases the result with a lower-case first
        /// letter.
        /// </summary>
        private static string ToReportName(string path)
        {
            return CaseConverter.LowerFirstLetter(CaseConverter.ToCamelCase(path.Replace(a.FlowKeys.bbwr(), a.FlowKeys.ambh())));
        }

        //把报表数据放入到Content中
        private static void ImportReport(TestImportOaContext ctx, string tablename, string tablealias, string cn, List<DataRow> dtformfields)
        {
            // The package comes from the form's alias, not from a template DataType. An alias that
            // MapPackageName does not list throws.
            string packageNo = MapPackageName(tablealias);
            // The report name is derived from the view name, and the query text is apqi followed
            // by the view name.
            DocReportData doc = new DocReportData()
            {
                name = ToReportName(cn),
                alias = tablename,
                sql = a.FlowKeys.apqi() + cn,
                package = packageNo,
                menuText = packageNo
            };

            // rno counts only the rows that produce a field. Titles "A", "" and "B" give rno
            // values 0 and 10.
            int rno = 0;
            foreach (DataRow dr in dtformfields)
            {
                string title = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, a.FlowKeys.bbwn());

                string nameOpt = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, a.FlowKeys.appo());
                QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, a.FlowKeys.bbwo());
                QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, a.FlowKeys.bbwp());

                string isneedquicksearch = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, a.FlowKeys.bbwq());

                string name = nameOpt;
                // A field code with a style entry takes that Description, and any other code uses
                // the code itself. Both are turned into upper camel case.
                if (ctx.StyleInfoMap().ContainsKey(nameOpt))
                {
                    name = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(ctx.StyleInfoMap()[nameOpt].Description));
                }
                else
                {
                    name = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(nameOpt));
                }

                // Rows with an empty title add no report field.
                if (string.IsNullOrEmpty(title) == false)
                {
                    // QuickSearch is on whenever the bbwq value is non-empty, whatever its text.
                    // Every report field is shown and typed VARCHAR.
                    doc.fields.Add(new DocReportFieldData()
                    {
                        name = name,
                        alias = title,
                        Display = true,
                        QuickSearch = string.IsNullOrEmpty(isneedquicksearch) == false,
                        rno = rno * 10,
                        statisticsType = a.FlowKeys.ahpr(),
                        DataType = QuanoTec.Sys.Model.DbCommonDataType.VARCHAR
                    });
                    rno++;
                }
            }

            DocDataContent.Current.AddDocReport(doc);
        }

        /// <summary>
        /// Appends the row to the list for id, creating the list the first time the id is seen, so
        /// rows keep their original order within each id.
        /// </summary>
        private static void AddRow(Dictionary<int, List<DataRow>> dictionary, int id, DataRow information)
        {
            if (dictionary.ContainsKey(id))
            {
                dictionary[id].Add(information);
            }
            else
            {
                List<DataRow> liinformations = new List<DataRow>();
                liinformations.Add(information);
                dictionary.Add(id, liinformations);
            }
        }

        /// <summary>
        /// Reads dictionary headers and dictionary items from the source database. A header that
        /// has items becomes a static picklist. A header with a bbwx value becomes a dynamic
        /// picklist bound to a loaded table. Every other header is logged.
        /// </summary>
        private static void ImportDictionaries(TestImportOaContext ctx)
        {
            DataTable dtdictionary = QuanoTec.Sys.Core.LoadGenData.SelectSql(a.FlowKeys.bbws(), ctx.database);
            DataTable dtdictionaryitem = QuanoTec.Sys.Core.LoadGenData.SelectSql(a.FlowKeys.bbwt(), ctx.database);

            Dictionary<int, List<DictModel>> dicstaticdics = new Dictionary<int, List<DictModel>>();
            // Items are grouped by their bbwu id. Having at least one item is what makes a header
            // static.
            foreach (DataRow dr in dtdictionaryitem.Rows)
            {
                //取得参数
                int itemid = QuanoTec.Util.Com.DbUtil.GetRowIntValue(dr, a.FlowKeys.bbwu());
                string desc = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, a.FlowKeys.bbwv());
                string item = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, a.FlowKeys.bbww());
                AddDictItem(dicstaticdics, itemid, desc, item);
            }

            //生成静态词典
            foreach (DataRow dr in dtdictionary.Rows)
            {
                int itemid = QuanoTec.Util.Com.DbUtil.GetRowIntValue(dr, a.FlowKeys.bbwu());
                string vername = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, a.FlowKeys.bbwx());
                string cn = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, a.FlowKeys.bbww());
                string name = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, a.FlowKeys.bbwy());

                //是静态词典
                if (dicstaticdics.ContainsKey(itemid))
                {
                    // Static picklists are keyed by name, and a repeated name makes Add throw. The
                    // package stays ahpr until ImportFormTable sets it from a table that uses the
                    // dictionary.
                    DocDataContent.Current.StaticDicList.Add(name, new StaticPicklist()
                    {
                        alias = cn,
                        name = name,
                        remark = a.FlowKeys.ahpr(),
                        package = a.FlowKeys.ahpr(),
                        dict = dicstaticdics[itemid]
                    });
                }
                else if (string.IsNullOrEmpty(vername) == false)
                {
                    //关联词典
                    DyPicklist tmpdd = new DyPicklist()
                    {
                        alias = cn,
                        name = name,
                        remark = a.FlowKeys.ahpr(),
                        package = a.FlowKeys.ahpr()
                    };

                    // Splits on three separators and drops empty pieces. For example, pieces ["x",
                    // " [T1] t"] give "[T1] t" after Trim, then "[T1]" as the first
                    // space-separated word, then "T1" once the brackets are trimmed.
                    string[] vers = vername.Split(new string[] { a.FlowKeys.aknc(), a.FlowKeys.bbwz(), a.FlowKeys.apia() }, StringSplitOptions.RemoveEmptyEntries);

                    string tableName = a.FlowKeys.ahpr();

                    // With fewer than two segments tableName keeps its initial value, and the tableDics
                    // lookup below decides whether the picklist is bound or logged.
                    if (vers.Length > 1)
                    {
                        //第二行
                        tableName = vers[1].Trim().Split(' ')[0];

                        //去掉所有【】
                        tableName = tableName.Trim(new char[] { '[', ']' });
                    }

                    // The picklist is registered only when the extracted name is a loaded table.
                    // Otherwise the header's cn, name and bbwx value are logged.
                    if (ctx.tableDics.ContainsKey(tableName))
                    {
                        var tmptable = ctx.tableDics[tableName];

                        // BindFromTable ties the picklist to the loaded table object, which
                        // FinalizeContent later uses for its alias and package.
                        tmpdd.BindFromTable(tmptable);

                        // Dynamic picklists are keyed by name, and a repeated name makes Add
                        // throw.
                        DocDataContent.Current.DyPicklistList.Add(name, tmpdd);
                    }
                    else
                    {
                        //进一步识别
                        ctx.sbrMsg.AppendLine(a.FlowKeys.aiym() + cn + a.FlowKeys.bbxa() + name + a.FlowKeys.aiym() + vername);
                    }
                }
                else
                {
                    //直接判断其他情况
                    ctx.sbrMsg.AppendLine(a.FlowKeys.aiym() + cn + a.FlowKeys.bbxb() + name);
                }
            }
        }

        /// <summary>
        /// Each item becomes a DictModel with key desc and value item, grouped under its id in row
        /// order.
        /// </summary>
        private static void AddDictItem(Dictionary<int, List<DictModel>> dictionary, int id, string desc, string item)
        {
            if (dictionary.ContainsKey(id))
            {
                dictionary[id].Add(new DictModel() { key = desc, value = item });
            }
            else
            {
                List<DictModel> lidesc = new List<DictModel>();
                lidesc.Add(new DictModel() { key = desc, value = item });
                dictionary.Add(id, lidesc);
            }
        }

        /// <summary>
        /// Applies seven substring replacements in a fixed order, each on the previous output. The
        /// result is then turned into upper camel case, made into a safe identifier, passed through
        /// replaceColumnName and normalized with underscores.
        /// </summary>
        private static string ToTableName(string specname)
        {
            //确定需要替换的名称
            string name = specname;
            name = ReplaceText(name, a.FlowKeys.bbxc(), a.FlowKeys.bbxd());
            name = ReplaceText(name, a.FlowKeys.bbxe(), a.FlowKeys.bbxf());
            name = ReplaceText(name, a.FlowKeys.bbxg(), a.FlowKeys.bbxh());
            name = ReplaceText(name, a.FlowKeys.bbxi(), a.FlowKeys.bbxj());
            name = ReplaceText(name, a.FlowKeys.bbxk(), a.FlowKeys.bbxl());
            name = ReplaceText(name, a.FlowKeys.bbxm(), a.FlowKeys.bbxn());
            name = ReplaceText(name, a.FlowKeys.bbxo(), a.FlowKeys.bbxp());
            name = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(name));

            name = QuanoTec.Sys.Model.SysSetDatabase.ToSafeIdentifier(name);
            name = QuanoTec.Sys.Model.SysSetDatabase.replaceColumnName(name);

            name = CaseConverter.NormalizeWithUnderscore(name);

            // The reserved-word check runs only on names without an underscore, and a reserved
            // word is prefixed with bbup.
            if (!name.Contains('_') && InputValidator.IsReservedWord(name))
            {
                name = a.FlowKeys.bbup() + name;
            }
            return name;
        }

        /// <summary>
        /// With isallmath the whole content must equal old. Otherwise every occurrence of old is
        /// replaced. If nothing matches, the content is returned unchanged.
        /// </summary>
        private static string ReplaceText(string content, string old, string newstr, bool isallmath = false)
        {
            if (isallmath)
            {
                if (content == old)
                {
                    return newstr;
                }
            }
            else
            {
                //是否包含
                if (content.Contains(old))
                {
                    return content.Replace(old, newstr);
                }
            }

            return content;
        }

        /// <summary>
        /// Follows the same conversion as ToTableName without the substring replacements, and
        /// prefixes reserved words with bbur.
        /// </summary>
        private static string ToFieldName(string specname)
        {
            string name = specname;
            name = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(name));

            name = QuanoTec.Sys.Model.SysSetDatabase.ToSafeIdentifier(name);
            name = QuanoTec.Sys.Model.SysSetDatabase.replaceColumnName(name);

            name = CaseConverter.NormalizeWithUnderscore(name);

            if (!name.Contains('_') && InputValidator.IsReservedWord(name))
            {
                name = a.FlowKeys.bbur() + name;
            }
            return name;
        }

        //调整字典，表单，报表的中文名
        private static void BuildNameDictionaries(TestImportOaContext ctx)
        {
            // Rebuilds name definitions from the form tables and from the other loaded tables,
            // then inserts the field definitions into the alternate database.
            Dictionary<string, FieldDefinition> dataItemCNDic = new Dictionary<string, FieldDefinition>();

            Dictionary<string, TableDefinition> TableItemCNDic = new Dictionary<string, TableDefinition>();

            //一：从表单读取表与字段信息
            foreach (string key in DocDataContent.Current.formTable.Keys)
            {
                QuanoTec.Sys.Model.SysSetTable tmptable = DocDataContent.Current.formTable[key];
                TableDefinition tableItem = new TableDefinition();
                tableItem.SchemaName = key;
                tableItem.TableName = tmptable.Alias;
                // Form tables derive their generated name from the dictionary key.
                tableItem.ColumnName = ToTableName(key);
                tableItem.DataType = tmptable.PackageNo;
                TableItemCNDic.Add(key, tableItem);
                //遍历字段信息
                foreach (QuanoTec.Sys.Model.SysSetColumn col in tmptable.ColumnList)
                {
                    // SortOrder counts how many tables contain the column: 1 the first time, then
                    // 1 more for each later table, so a column found in three tables ends at 3.
                    // The other values come from the first table seen.
                    if (dataItemCNDic.ContainsKey(col.ColumnDbName))
                    {
                        dataItemCNDic[col.ColumnDbName].SortOrder = dataItemCNDic[col.ColumnDbName].SortOrder + 1;
                    }
                    else
                    {
                        FieldDefinition fieldItem = new FieldDefinition();
                        fieldItem.Code = col.ColumnDbName;
                        fieldItem.Caption = col.Alias;
                        fieldItem.Description = ToFieldName(col.ColumnDbName);
                        fieldItem.SortOrder = 1;
                        fieldItem.ParentCode = col.tagType.ToString();
                        fieldItem.Formula = col.RefSno;
                        fieldItem.Unit = a.FlowKeys.ahpr();
                        fieldItem.Remark = a.FlowKeys.ahpr();
                        fieldItem.DefaultValue = col.DataType.ToString();
                        dataItemCNDic.Add(col.ColumnDbName, fieldItem);
                    }
                }
            }

            //遍历所有不在表单中的表
            foreach (var key in ctx.tableDics.Keys)
            {
                // Tables outside formTable are included when they have no template, or when their
                // template's DataType is not almk.
                if (DocDataContent.Current.formTable.ContainsKey(key) == false)
                {
                    if (ctx.TemplateInfoMap().ContainsKey(key) == false || (ctx.TemplateInfoMap()[key].DataType != a.FlowKeys.almk()))
                    {
                        var tmptable = ctx.tableDics[key];
                        TableDefinition tableItem = new TableDefinition();
                        tableItem.SchemaName = key;
                        tableItem.TableName = tmptable.Alias;
                        // Here the generated name comes from PhysicalName, where form tables used
                        // their key.
                        tableItem.ColumnName = ToTableName(tmptable.PhysicalName);
                        tableItem.DataType = a.FlowKeys.ahpr();
                        TableItemCNDic.Add(key, tableItem);
                        foreach (QuanoTec.Sys.Model.SysSetColumn col in tmptable.ColumnList)
                        {
                            if (dataItemCNDic.ContainsKey(col.ColumnDbName))
                            {
                                dataItemCNDic[col.ColumnDbName].SortOrder = dataItemCNDic[col.ColumnDbName].SortOrder + 1;
                            }
                            else
                            {
                                FieldDefinition fieldItem = new FieldDefinition();
                                fieldItem.Code = col.ColumnDbName;
                                fieldItem.Caption = col.Alias;
                                fieldItem.Description = ToFieldName(col.ColumnDbName);
                                fieldItem.SortOrder = 1;
                                // Unlike form columns, these entries take ahpr for ParentCode and
                                // Formula instead of the column's tag type and RefSno.
                                fieldItem.ParentCode = a.FlowKeys.ahpr();
                                fieldItem.Formula = a.FlowKeys.ahpr();
                                fieldItem.Unit = a.FlowKeys.ahpr();
                                fieldItem.Remark = a.FlowKeys.ahpr();
                                fieldItem.DefaultValue = col.DataType.ToString();
                                dataItemCNDic.Add(col.ColumnDbName, fieldItem);
                            }
                        }
                    }
                }
            }

            QuanoTec.Sys.Model.SysSetDatabase oadatabase = BuildAlternateDatabase();

            foreach (string key in dataItemCNDic.Keys)
            {
                // Each field definition is inserted through its own ExecuteInsert call against the
                // alternate database.
                dataItemCNDic[key].ExecuteInsert(oadatabase);
            }
        }

        /// <summary>
        /// Deletes any existing file before writing the content.
        /// </summary>
        private static void SaveText(string path, string content)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            File.WriteAllText(path, content);
        }

        /// <summary>
        /// Copies template and style names onto a table and its columns, then normalizes column
        /// types. A first chain adjusts lengths and types, and a second chain then fixes keys,
        /// references and images, so both can change the same column.
        /// </summary>
        private static void ApplyNamesToTable(TestImportOaContext ctx, string tablename, QuanoTec.Sys.Model.SysSetTable table)
        {
            if (ctx.TemplateInfoMap().ContainsKey(tablename))
            {
                table.Alias = ctx.TemplateInfoMap()[tablename].TableName;
                table.Name = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(ctx.TemplateInfoMap()[tablename].ColumnName));
            }

            foreach (QuanoTec.Sys.Model.SysSetColumn col in table.ColumnList)
            {
                if (ctx.StyleInfoMap().ContainsKey(col.ColumnDbName))
                {
                    col.Alias = ctx.StyleInfoMap()[col.ColumnDbName].Caption;
                    col.Name = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(ctx.StyleInfoMap()[col.ColumnDbName].Description));
                }

                // VARCHAR and CHAR lengths are raised to at least 50: a length of 20 becomes 50,
                // and 100 stays 100.
                if (col.DataType == QuanoTec.Sys.Model.DbCommonDataType.VARCHAR || col.DataType == QuanoTec.Sys.Model.DbCommonDataType.CHAR)
                {
                    if (col.Length < 50)
                    {
                        col.Length = 50;
                    }
                }
                else if (col.DataType == QuanoTec.Sys.Model.DbCommonDataType.BOOL)
                {
                    col.DataType = QuanoTec.Sys.Model.DbCommonDataType.INT;
                }
                else if (col.DataType == QuanoTec.Sys.Model.DbCommonDataType.DECIMAL)
                {
                    // DECIMAL becomes NUMERIC with precision 9 and scale 2.
                    col.DataType = QuanoTec.Sys.Model.DbCommonDataType.NUMERIC;
                    col.Precision = 9;
                    col.Scale = 2;
                }

                // This chain runs after the first one, so a BOOL key column first becomes INT and
                // then VARCHAR(50).
                if (col.KeyType > 0)
                {
                    col.tagType = QuanoTec.Sys.Model.TagType.vdata;
                    col.KeyType = 2;
                    col.DataType = QuanoTec.Sys.Model.DbCommonDataType.VARCHAR;
                    col.Length = 50;
                }
                else if (col.ColumnDbName == a.FlowKeys.bbxq())
                {
                    col.tagType = QuanoTec.Sys.Model.TagType.vdata;
                    col.DataType = QuanoTec.Sys.Model.DbCommonDataType.VARCHAR;
                    col.Length = 50;
                }
                else if (col.PropType == QuanoTec.Sys.Model.EntityPropType.RefNameValues)
                {
                    col.DataType = QuanoTec.Sys.Model.DbCommonDataType.VARCHAR;
                    col.Length = 50;
                }
                else if (col.PropType == QuanoTec.Sys.Model.EntityPropType.NameValues)
                {
                    // Only name/value columns on aluj, bbqy or bbxr switch to VARCHAR(50)
                    // reference picklists. Other name/value columns are left as they are.
                    if (col.RefSno == a.FlowKeys.aluj() || col.RefSno == a.FlowKeys.bbqy() || col.RefSno == a.FlowKeys.bbxr())
                    {
                        col.DataType = QuanoTec.Sys.Model.DbCommonDataType.VARCHAR;
                        col.Length = 50;
                        col.PropType = QuanoTec.Sys.Model.EntityPropType.RefNameValues;
                        col.tagType = QuanoTec.Sys.Model.TagType.picklist;
                    }
                }
                else if (col.tagType == QuanoTec.Sys.Model.TagType.ctrimage && col.DataType != QuanoTec.Sys.Model.DbCommonDataType.VARCHAR)
                {
                    col.DataType = QuanoTec.Sys.Model.DbCommonDataType.VARCHAR;
                    col.Length = 50;
                }
            }
        }

        //统一处理表单、字典以及主子表关系，并进行检查
        private static void FinalizeContent(TestImportOaContext ctx)
        {
            // Cleans each form table's alias and makes it unique against every alias recorded so
            // far.
            foreach (string key in DocDataContent.Current.formTable.Keys)
            {
                QuanoTec.Sys.Model.SysSetTable tmptable = DocDataContent.Current.formTable[key];
                tmptable.Alias = CleanAlias(tmptable.Alias);
                if (DocDataContent.Current.alltableAliasList.Contains(tmptable.Alias))
                {
                    // NextTableAlias supplies a replacement alias. Both branches record the final
                    // alias, so later tables are compared against it.
                    string newalias = DocDataContent.Current.NextTableAlias(tmptable.Alias);
                    tmptable.Alias = newalias;
                    DocDataContent.Current.alltableAliasList.Add(tmptable.Alias);
                }
                else
                {
                    DocDataContent.Current.alltableAliasList.Add(tmptable.Alias);
                }

                List<QuanoTec.Sys.Model.SysSetColumn> keycols = QuanoTec.Sys.Model.SysSetColumn.BuildSqlTypeText(tmptable.ColumnList);
                // Tables with none, or with more than one, of the columns BuildSqlTypeText returns
                // are logged by alias, and they stay in formTable.
                if (keycols.Count == 0)
                {
                    ctx.sbrMsg.AppendLine(a.FlowKeys.awne() + tmptable.Alias + a.FlowKeys.aiym());
                }
                else if (keycols.Count > 1)
                {
                    ctx.sbrMsg.AppendLine(a.FlowKeys.awnf() + tmptable.Alias + a.FlowKeys.aiym());
                }
            }

            //只保留被引用的动态字典
            Dictionary<string, DyPicklist> dylist = new Dictionary<string, DyPicklist>();
            // Only picklists with at least one referencing column survive. Those bound to table
            // bbxs get alias aluj and filled column aliases, but they are not kept in the new
            // dictionary.
            foreach (string key in DocDataContent.Current.DyPicklistList.Keys)
            {
                DyPicklist picklist = DocDataContent.Current.DyPicklistList[key];
                if (picklist.refColList.Count > 0)
                {
                    if (picklist.table.PhysicalName == a.FlowKeys.bbxs())
                    {
                        picklist.alias = a.FlowKeys.aluj();
                        picklist.FillMissingRefColumnAliases();
                    }
                    else
                    {
                        // Kept dynamic picklists take their package from the table they are bound
                        // to.
                        picklist.package = picklist.table.PackageNo;
                        dylist.Add(key, picklist);
                    }
                }
            }
            // Replaces the list, dropping every unreferenced picklist.
            DocDataContent.Current.DyPicklistList = dylist;

            //只保留被引用的静态字典
            Dictionary<string, StaticPicklist> staticlist = new Dictionary<string, StaticPicklist>();
            foreach (string key in DocDataContent.Current.StaticDicList.Keys)
            {
                StaticPicklist picklist = DocDataContent.Current.StaticDicList[key];
                if (picklist.refColList.Count > 0)
                {
                    // The static dictionary named bbxt gets alias awol and filled column aliases,
                    // and like the bbxs case it is not kept.
                    if (picklist.name == a.FlowKeys.bbxt())
                    {
                        picklist.alias = a.FlowKeys.awol();
                        picklist.FillMissingRefColumnAliases();
                    }
                    else
                    {
                        staticlist.Add(key, picklist);
                        // AssignDictKeys runs only on the static dictionaries that are kept.
                        picklist.AssignDictKeys();
                    }
                }
            }
            DocDataContent.Current.StaticDicList = staticlist;

            //检查动态字典的表与列
            foreach (string key in DocDataContent.Current.DyPicklistList.Keys)
            {
                DyPicklist picklist = DocDataContent.Current.DyPicklistList[key];
                // Each kept dynamic picklist must find its table by alias, and its key and value
                // columns by alias in that table. Failures are only logged.
                QuanoTec.Sys.Model.SysSetTable reftable = DocDataContent.Current.FindTableByAlias(picklist.table.Alias);
                if (reftable == null)
                {
                    ctx.sbrMsg.AppendLine(a.FlowKeys.bbrd() + picklist.table.Alias);
                }
                else
                {
                    if (QuanoTec.Sys.Model.SysSetColumn.FindColumnByAlias(reftable.ColumnList, picklist.keycol.Alias) == null)
                    {
                        ctx.sbrMsg.AppendLine(a.FlowKeys.bbre() + picklist.table.Alias + a.FlowKeys.aiym() + picklist.keycol.Alias);
                    }
                    if (QuanoTec.Sys.Model.SysSetColumn.FindColumnByAlias(reftable.ColumnList, picklist.valuecol.Alias) == null)
                    {
                        ctx.sbrMsg.AppendLine(a.FlowKeys.bbrf() + picklist.table.Alias + a.FlowKeys.aiym() + picklist.valuecol.Alias);
                    }
                }
            }

            //匹配主子表关系
            foreach (MainSubRelation relation in DocDataContent.Current.FormMainSubRelationList)
            {
                // The main table and main column are checked by alias, and a failure is only
                // logged.
                QuanoTec.Sys.Model.SysSetTable reltable = DocDataContent.Current.FindTableByAlias(relation.MainTable.Alias);
                if (reltable == null)
                {
                    ctx.sbrMsg.AppendLine(a.FlowKeys.bbrg() + relation.MainTable.Alias);
                }
                else if (QuanoTec.Sys.Model.SysSetColumn.FindColumnByAlias(reltable.ColumnList, relation.MainCol.Alias) == null)
                {
                    ctx.sbrMsg.AppendLine(a.FlowKeys.bbrh() + relation.MainTable.Alias + a.FlowKeys.aiym() + relation.MainCol.Alias);
                }

                // The detail table is looked up in formTable by TmpDetailTableName, that is, by
                // physical name.
                if (DocDataContent.Current.formTable.ContainsKey(relation.TmpDetailTableName))
                {
                    reltable = DocDataContent.Current.formTable[relation.TmpDetailTableName];
                    relation.SubTable = reltable;
                    // The matching detail column becomes a hidden single VARCHAR(50) named bbfj.
                    // SubCol is assigned even when no match is found, so it can be null.
                    QuanoTec.Sys.Model.SysSetColumn subcol = relation.FindMatchingColumn(reltable.ColumnList, relation.MainCol);
                    if (subcol == null)
                    {
                        ctx.sbrMsg.AppendLine(a.FlowKeys.bbrj() + relation.SubTable.Alias + a.FlowKeys.aiym() + relation.MainCol.Alias);
                    }
                    else
                    {
                        subcol.Name = a.FlowKeys.bbfj();
                        subcol.DataType = QuanoTec.Sys.Model.DbCommonDataType.VARCHAR;
                        subcol.Length = 50;
                        subcol.tagType = QuanoTec.Sys.Model.TagType.vdata;
                        subcol.PropType = QuanoTec.Sys.Model.EntityPropType.Single;
                    }
                    relation.SubCol = subcol;
                }
                else
                {
                    // A relation whose detail table was not imported is logged with the main alias
                    // and the detail name.
                    ctx.sbrMsg.AppendLine(relation.MainTable.Alias + a.FlowKeys.bbri() + relation.TmpDetailTableName);
                }
            }

            //处理默认列
            foreach (string key in DocDataContent.Current.formTable.Keys)
            {
                // Builds each table's new column list. Skipped columns are left out, and every
                // other column is added after any renaming.
                QuanoTec.Sys.Model.SysSetTable tmptable = DocDataContent.Current.formTable[key];

                List<QuanoTec.Sys.Model.SysSetColumn> newlist = new List<QuanoTec.Sys.Model.SysSetColumn>();

                foreach (var col in tmptable.ColumnList)
                {
                    // Key columns become VARCHAR(50) named axkd.
                    if (col.KeyType > 0)
                    {
                        col.DataType = QuanoTec.Sys.Model.DbCommonDataType.VARCHAR;
                        col.Length = 50;
                        col.Name = a.FlowKeys.axkd();
                    }
                    else
                    {
                        // Columns bbxu and bbxv are dropped from every form table.
                        if (col.ColumnDbName == a.FlowKeys.bbxu() || col.ColumnDbName == a.FlowKeys.bbxv())
                        {
                            continue;
                        }

                        if (col.ColumnDbName == a.FlowKeys.bbxw() || col.ColumnDbName == a.FlowKeys.bbxx() || col.ColumnDbName == a.FlowKeys.bbxy())
                        {
                            // Columns bbxw, bbxx and bbxy are kept only in table bbxz.
                            if (tmptable.PhysicalName != a.FlowKeys.bbxz())
                            {
                                continue;
                            }
                        }
                        else if (col.ColumnDbName == a.FlowKeys.arbc())
                        {
                            col.Name = a.FlowKeys.bbya();
                            col.DataType = QuanoTec.Sys.Model.DbCommonDataType.VARCHAR;
                            col.Length = 50;
                            col.PropType = QuanoTec.Sys.Model.EntityPropType.RefNameValues;
                            col.tagType = QuanoTec.Sys.Model.TagType.picklist;
                            // DyPicklistList must still hold bbyb after the filtering above, or
                            // the indexer throws. The column's RefSno copies that picklist's
                            // alias.
                            DocDataContent.Current.DyPicklistList[a.FlowKeys.bbyb()].refColList.Add(col);
                            col.RefSno = DocDataContent.Current.DyPicklistList[a.FlowKeys.bbyb()].alias;
                        }
                        else if (col.ColumnDbName == a.FlowKeys.bbyc() || col.ColumnDbName == a.FlowKeys.bbyd())
                        {
                            col.DataType = QuanoTec.Sys.Model.DbCommonDataType.VARCHAR;
                            col.Length = 50;
                            col.PropType = QuanoTec.Sys.Model.EntityPropType.RefNameValues;
                            col.tagType = QuanoTec.Sys.Model.TagType.picklist;
                            // Both column names refer to aluj and differ only in the Name they
                            // receive.
                            col.RefSno = a.FlowKeys.aluj();
                            if (col.ColumnDbName == a.FlowKeys.bbyc())
                            {
                                col.Name = a.FlowKeys.awvz();
                            }
                            else
                            {
                                col.Name = a.FlowKeys.awwa();
                            }
                        }
                        else if (col.ColumnDbName == a.FlowKeys.bbye())
                        {
                            col.Name = a.FlowKeys.awvx();
                        }
                        else if (col.ColumnDbName == a.FlowKeys.bbyf())
                        {
                            col.Name = a.FlowKeys.awvy();
                        }
                        else if (col.ColumnDbName == a.FlowKeys.bbyg())
                        {
                            col.Name = a.FlowKeys.bbyh();
                        }
                        else if (col.ColumnDbName == a.FlowKeys.bbyi())
                        {
                            col.Name = a.FlowKeys.bbyj();
                        }
                        else if (col.ColumnDbName == a.FlowKeys.bbyk())
                        {
                            col.Name = a.FlowKeys.asmk();
                        }
                    }
                    newlist.Add(col);
                }
                // Dropped columns are gone from the table once the list is swapped.
                tmptable.ColumnList = newlist;
            }

            foreach (string key in DocDataContent.Current.DyPicklistList.Keys)
            {
                DyPicklist picklist = DocDataContent.Current.DyPicklistList[key];
                // Dynamic picklist names get the bbyl prefix and static ones get bbym, then each
                // picklist pushes its alias to its referencing columns.
                picklist.name = PrefixName(picklist.name, a.FlowKeys.bbyl());
                picklist.PropagateAliasToRefColumns();
            }

            foreach (string key in DocDataContent.Current.StaticDicList.Keys)
            {
                StaticPicklist picklist = DocDataContent.Current.StaticDicList[key];
                picklist.name = PrefixName(picklist.name, a.FlowKeys.bbym());
                picklist.PropagateAliasToRefColumns();
            }

            //检查字段引用的字典
            foreach (string key in DocDataContent.Current.formTable.Keys)
            {
                QuanoTec.Sys.Model.SysSetTable tmptable = DocDataContent.Current.formTable[key];
                foreach (QuanoTec.Sys.Model.SysSetColumn col in tmptable.ColumnList)
                {
                    // Checks every column reference. bbxt is rewritten to awol, and bbyo and bbyp
                    // to aluj. Any other reference must match a static or dynamic picklist alias,
                    // depending on the property kind, or it is logged.
                    if (!string.IsNullOrEmpty(col.RefSno))
                    {
                        if (col.PropType == QuanoTec.Sys.Model.EntityPropType.NameValues)
                        {
                            if (col.RefSno != a.FlowKeys.awol())
                            {
                                if (col.RefSno == a.FlowKeys.bbxt())
                                {
                                    col.RefSno = a.FlowKeys.awol();
                                }
                                else if (DocDataContent.Current.FindStaticPicklistByAlias(col.RefSno) == null)
                                {
                                    ctx.sbrMsg.AppendLine(a.FlowKeys.bbyn() + col.RefSno);
                                }
                            }
                        }
                        else if (col.RefSno != a.FlowKeys.aluj())
                        {
                            if (col.RefSno == a.FlowKeys.bbyo() || col.RefSno == a.FlowKeys.bbyp())
                            {
                                col.RefSno = a.FlowKeys.aluj();
                            }
                            else if (DocDataContent.Current.FindDyPicklistByAlias(col.RefSno) == null)
                            {
                                ctx.sbrMsg.AppendLine(a.FlowKeys.bbyq() + col.RefSno);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Puts the prefix before the name converted to upper camel case.
        /// </summary>
        private static string PrefixName(string name, string prefix)
        {
            return prefix + CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(name));
        }

        /// <summary>
        /// Replaces each occurrence of the aiym value, and then of the ahpo value, with ahpr.
        /// </summary>
        private static string CleanAlias(string alias)
        {
            return alias.Replace(a.FlowKeys.aiym(), a.FlowKeys.ahpr()).Replace(a.FlowKeys.ahpo(), a.FlowKeys.ahpr());
        }

        /// <summary>
        /// Applies definition-based rules to columns that have a style entry and are not marked
        /// IsDirty. The others are left untouched, apart from the final sort.
        /// </summary>
        internal static void ApplyColumnRules(TestImportOaContext ctx, QuanoTec.Sys.Model.SysSetTable info, bool removeview)
        {
            foreach (QuanoTec.Sys.Model.SysSetColumn col in info.ColumnList)
            {
                //设置列名以及中文名称
                if (ctx.StyleInfoMap().ContainsKey(col.ColumnDbName) && !col.IsDirty)
                {
                    FieldDefinition tmp = ctx.StyleInfoMap()[col.ColumnDbName];

                    // Key columns become hidden and get RowNo 2, which puts them ahead of the
                    // higher-numbered columns after the sort.
                    if (col.KeyType > 0)
                    {
                        col.tagType = QuanoTec.Sys.Model.TagType.vdata;//数据库本身不设置字段
                        col.RowNo = 2;
                    }
                    else
                    {
                        // When TryBindDictColumn succeeds, a ParentCode of alho makes a reference
                        // picklist whose RefSno comes from Formula and whose Unit and Remark go to
                        // ResolvePicklistColumn. Any other ParentCode makes a single-value column
                        // with BOOL turned into INT. When it fails, only Remark is reset.
                        if (OaFormImporter.DictParser.TryBindDictColumn(ctx, col, info))
                        {
                            if (tmp.ParentCode == a.FlowKeys.alho())
                            {
                                col.tagType = QuanoTec.Sys.Model.TagType.picklist;
                                col.Remark = a.FlowKeys.ahpr();

                                col.PropType = QuanoTec.Sys.Model.EntityPropType.RefNameValues;
                                col.RefSno = ctx.StyleInfoMap()[col.ColumnDbName].Formula;
                                OaFormImporter.ResolvePicklistColumn(ctx, col, ctx.StyleInfoMap()[col.ColumnDbName].Unit, ctx.StyleInfoMap()[col.ColumnDbName].Remark);
                            }
                            else
                            {
                                col.PropType = QuanoTec.Sys.Model.EntityPropType.Single;

                                col.tagType = QuanoTec.Sys.Model.SysSetColumn.GetTagType(col.PropType, col.KeyType, col.DataType);

                                if (col.DataType == QuanoTec.Sys.Model.DbCommonDataType.BOOL)
                                {
                                    col.DataType = QuanoTec.Sys.Model.DbCommonDataType.INT;
                                }

                                col.Remark = a.FlowKeys.ahpr();
                                col.PropType = QuanoTec.Sys.Model.EntityPropType.Single;

                                col.tagType = QuanoTec.Sys.Model.SysSetColumn.GetTagType(col.PropType, col.KeyType, col.DataType);
                            }
                        }
                        else
                        {
                            col.Remark = a.FlowKeys.ahpr();
                        }

                        // With removeview, every non-key column handled here is kept out of the
                        // form.
                        if (removeview)
                        {
                            col.SetFieldShowType(QuanoTec.Sys.Model.FieldShowType.notinform);
                        }
                    }
                }
            }

            // OrderBy is a stable sort, so columns with equal RowNo keep their previous relative
            // order.
            info.ColumnList = info.ColumnList.OrderBy(c => c.RowNo).ToList();
        }

        /// <summary>
        /// Adds every loaded table that is not yet a form table, using its template's DataType as
        /// the package without mapping it.
        /// </summary>
        private static void AddRemainingTables(TestImportOaContext ctx)
        {
            foreach (string tablename in ctx.tableDics.Keys)
            {
                if (DocDataContent.Current.formTable.ContainsKey(tablename) == false)
                {
                    QuanoTec.Sys.Model.SysSetTable tmptable = ctx.tableDics[tablename];

                    // Every remaining table needs a template entry, or the indexer throws.
                    TableDefinition itemvalue = ctx.TemplateInfoMap()[tablename];
                    // Tables whose template DataType is null or empty are skipped.
                    if (string.IsNullOrEmpty(itemvalue.DataType) != false)
                        continue;

                    ApplyColumnRules(ctx, tmptable, false);

                    string packageNo = itemvalue.DataType;
                    tmptable.SetScriptPath(packageNo);
                    tmptable.PackageNo = packageNo;

                    // Keyed by PhysicalName, so a duplicate makes Add throw.
                    DocDataContent.Current.formTable.Add(tmptable.PhysicalName, tmptable);
                }
            }
        }

        /// <summary>
        /// Loads field definitions keyed by Code and table definitions keyed by SchemaName from the
        /// given database. A repeated code or schema name makes Add throw.
        /// </summary>
        private static void LoadDefinitions(Dictionary<string, FieldDefinition> dataItemCNDic, Dictionary<string, TableDefinition> TableItemCNDic, QuanoTec.Sys.Model.SysSetDatabase oadatabase)
        {
            DataTable dt = QuanoTec.Sys.Core.LoadGenData.SelectSql(a.FlowKeys.bbuq(), oadatabase);

            foreach (DataRow dr in dt.Rows)
            {
                FieldDefinition tmp = new FieldDefinition();
                tmp.LoadFromRow(dr);
                dataItemCNDic.Add(tmp.Code, tmp);
            }

            DataTable dttable = QuanoTec.Sys.Core.LoadGenData.SelectSql(a.FlowKeys.bbum(), oadatabase);

            foreach (DataRow dr in dttable.Rows)
            {
                TableDefinition tmp = new TableDefinition();
                tmp.LoadFromRow(dr);
                TableItemCNDic.Add(tmp.SchemaName, tmp);
            }
        }

        /// <summary>
        /// Registers one app template for each table definition with a non-empty DataType other
        /// than almk, plus one for aluc after the loop. Each DataType must be one that
        /// MapPackageName and MapPackageTitle list, or they throw.
        /// </summary>
        private static void RegisterAppTemplates(Dictionary<string, TableDefinition> TableItemCNDic)
        {
            foreach (string key in TableItemCNDic.Keys)
            {
                TableDefinition item = TableItemCNDic[key];
                if (!string.IsNullOrEmpty(item.DataType) && item.DataType != a.FlowKeys.almk())
                {
                    string title = MapPackageTitle(item.DataType);
                    string packageNo = MapPackageName(item.DataType);
                    DocDataContent.Current.AddAppTemplate(packageNo, title);
                }
            }
            DocDataContent.Current.AddAppTemplate(MapPackageName(a.FlowKeys.aluc()), MapPackageTitle(a.FlowKeys.aluc()));
        }

        /// <summary>
        /// Maps a package key to its package name. bbyv and bbyw share one result, and any other
        /// value throws ArgumentOutOfRangeException. The keys must stay in step with
        /// MapPackageTitle.
        /// </summary>
        private static string MapPackageName(string package)
        {
            if (package == a.FlowKeys.aluc())
                return a.FlowKeys.batf();
            if (package == a.FlowKeys.amyy())
                return a.FlowKeys.bath();
            if (package == a.FlowKeys.amkx())
                return a.FlowKeys.batd();
            if (package == a.FlowKeys.bbyr())
                return a.FlowKeys.batg();
            if (package == a.FlowKeys.bbyt())
                return a.FlowKeys.bate();
            if (package == a.FlowKeys.bbyu())
                return a.FlowKeys.batj();
            if (package == a.FlowKeys.bbys())
                return a.FlowKeys.bati();
            if (package == a.FlowKeys.bbyv() || package == a.FlowKeys.bbyw())
                return a.FlowKeys.bbyx();
            throw new ArgumentOutOfRangeException(nameof(package), package, null);
        }

        /// <summary>
        /// Maps the same package keys as MapPackageName to display titles, and throws on the same
        /// unknown values.
        /// </summary>
        private static string MapPackageTitle(string package)
        {
            if (package == a.FlowKeys.aluc())
                return a.FlowKeys.bauv();
            if (package == a.FlowKeys.amyy())
                return a.FlowKeys.baum();
            if (package == a.FlowKeys.amkx())
                return a.FlowKeys.baur();
            if (package == a.FlowKeys.bbyr())
                return a.FlowKeys.baun();
            if (package == a.FlowKeys.bbyt())
                return a.FlowKeys.bauu();
            if (package == a.FlowKeys.bbyu())
                return a.FlowKeys.bauw();
            if (package == a.FlowKeys.bbys())
                return a.FlowKeys.bauq();
            if (package == a.FlowKeys.bbyv() || package == a.FlowKeys.bbyw())
                return a.FlowKeys.baus();
            throw new ArgumentOutOfRangeException(nameof(package), package, null);
        }

        #region 初始化表和列
        /// <summary>
        /// Loads the schema of each listed table, or only of names containing bbue when
        /// OnlyMatchingTables is set. The results are keyed by table name, and one failing table
        /// throws and aborts the whole load.
        /// </summary>
        private static Dictionary<string, QuanoTec.Sys.Model.SysSetTable> LoadTables(List<string> tablelist, QuanoTec.Sys.Model.SysSetDatabase ds, StringBuilder sbrMsg)
        {
            Dictionary<string, QuanoTec.Sys.Model.SysSetTable> tableDics = new Dictionary<string, QuanoTec.Sys.Model.SysSetTable>();

            foreach (string tablename in tablelist)
            {
                if (!OnlyMatchingTables || tablename.Contains(a.FlowKeys.bbue()))
                {
                    QuanoTec.Sys.Model.SysSetTable tab = LoadTableSchema(ds, tablename, sbrMsg);
                    tableDics.Add(tablename, tab);
                }
            }
            return tableDics;
        }

        //探测数据库基础结构
        internal static QuanoTec.Sys.Model.SysSetTable LoadTableSchema(QuanoTec.Sys.Model.SysSetDatabase db, string cid, System.Text.StringBuilder sb)
        {
            // Name and PhysicalName both start as the table name before the schema fill.
            QuanoTec.Sys.Model.SysSetTable tab = new QuanoTec.Sys.Model.SysSetTable();
            tab.Name = cid;
            tab.PhysicalName = cid;
            //从数据库上提取表格信息
            if (!QuanoTec.Framework.ETL.PhysicalFactory.FillTableBySchema(ref tab, db, null, ref sb, false, true))
            {
                // A false return from FillTableBySchema ends the run with an exception.
                throw new Exception(a.FlowKeys.bbuf());
            }

            // PhysicalName is set again after the fill, so it equals the requested name whatever
            // the fill wrote through its ref parameter.
            tab.PhysicalName = cid;
            foreach (QuanoTec.Sys.Model.SysSetColumn col in tab.ColumnList)
            {
                // Columns with an empty alias get ajyg when their Name is axkd, and their own Name
                // otherwise, so every column leaves here with an alias.
                if (string.IsNullOrEmpty(col.Alias))
                {
                    if (col.Name == a.FlowKeys.axkd())
                    {
                        col.Alias = a.FlowKeys.ajyg();
                    }
                    else
                    {
                        col.Alias = col.Name;
                    }
                }
            }
            return tab;
        }
        #endregion
    }
}
