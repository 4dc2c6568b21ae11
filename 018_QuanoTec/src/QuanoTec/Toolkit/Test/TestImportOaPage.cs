/*
 * Turns one exported OA page file into table metadata. LoadPageFile reads the file, takes the page
 * title and nested table markup from its first section, and builds a tree of TestImportOaTable
 * nodes with two stacks. The no-argument AddOneTable then picks the matching SysSetTable from
 * ctx.tableDics using name rules on Title, mainName, funName and fileName, or cancels the page.
 * The tree's text is split into rows and cells, and AddColumn matches cell names to columns and
 * renumbers them in page order. Finished tables and their main/sub relations are registered in
 * DocDataContent.Current; mainName, funName and fileName are read during LoadPageFile, so they
 * must be set before it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuanoTec.Sys.Model;
using App.Export;
using QuanoTec.Sys;
using QuanoTec.Toolkit;
using System.IO;

namespace QuanoTec.Toolkit.Test
{
    public class TestImportOaPage
    {
        string _mainName;

        public string mainName
        {
            get { return _mainName; }
            internal set
            {
                _mainName = value;
            }
        }


        string _funName;

        public string funName
        {
            get { return _funName; }
            internal set
            {
                _funName = value;
            }
        }

        string _fileName;

        public string fileName
        {
            get { return _fileName; }
            internal set
            {
                _fileName = value;
            }
        }


        string _Title;

        public string Title
        {
            get { return _Title; }
            private set
            {
                _Title = value;
            }
        }





        SysSetTable _dataTable;

        public SysSetTable dataTable
        {
            get { return _dataTable; }
            private set
            {
                _dataTable = value;
            }
        }

        bool _IsCancel;

        public bool IsCancel
        {
            get { return _IsCancel; }
            private set
            {
                _IsCancel = value;
            }
        }

        /// <summary>
        /// Marks a file without a bcdi marker; such a page is skipped without any parsing.
        /// </summary>
        public bool IsControl = false;

        /// <summary>
        /// Parses the page and fills its table columns. It returns early with IsControl, IsCancel
        /// or a null dataTable when nothing is imported, and throws when the title or row markup is
        /// missing. Messages go to ctx.sbrMsg.
        /// </summary>
        internal void LoadPageFile(TestImportOaContext ctx, string file, StringBuilder sbrMsg)
        {
            string strText = File.ReadAllText(file, Encoding.UTF8);
            // Only the part before the first bcdi marker is parsed; fewer than two parts means the
            // marker is absent.
            string[] strs = strText.Split(DocMarkup.bcdi(), StringSplitOptions.None);
            if (strs.Length < 2)
            {
                IsControl = true;//特殊控件，不处理跳过
                return;
            }
            //第一行
            string line0 = strs[0];

            var line0Arr = line0.Split(DocMarkup.bcdj(), StringSplitOptions.None);
            if (line0Arr.Length >= 2)
            {
                string Left = line0Arr[0];
                // The title is the text after the last '>' in the part before the first bcdj
                // marker, trimmed, with five markup fragments replaced by ahpr, then trimmed
                // again.
                int idx2 = Left.LastIndexOf('>');
                string iftitle2 = Left.Substring(idx2 + 1);
                iftitle2 = iftitle2.Trim();
                iftitle2 = iftitle2.Replace(DocMarkup.amkm(), DocMarkup.ahpr()).Replace(DocMarkup.amkn(), DocMarkup.ahpr()).Replace(DocMarkup.alwn(), DocMarkup.ahpr()).Replace(DocMarkup.alxr(), DocMarkup.ahpr()).Replace(DocMarkup.azku(), DocMarkup.ahpr());
                iftitle2 = iftitle2.Trim();
                Title = iftitle2;
            }
            else
            {
                throw new Exception(DocMarkup.bcdk());
            }
            // The first section is split into row pieces on bcdl. At least two pieces are needed
            // because the last one is always skipped.
            string[] lines = line0.Split(DocMarkup.bcdl(), StringSplitOptions.None);
            if (lines.Length < 2)
            {
                throw new Exception(DocMarkup.akeq());
            }
            // Flattens the row pieces into a token list: each piece's text, a bcdp token before
            // every segment that follows a bcdn marker, and a bcdl token closing the piece. A
            // first piece without bcdn throws. For example, a piece A bcdn B bcdn C yields A,
            // bcdp, B, bcdp, C, bcdl.
            int lineNo = 0;
            List<string> tkeys = new List<string>();
            foreach (var item in lines)
            {
                if (lineNo == lines.Length - 1)
                {
                    continue;
                }
                if (item.IndexOf(DocMarkup.bcdn()) < 0)
                {
                    if (lineNo == 0)
                    {
                        throw new Exception(DocMarkup.bcdo());
                    }
                    tkeys.Add(item);
                    tkeys.Add(DocMarkup.bcdl());
                    lineNo++;
                    continue;
                }
                string[] itemArr = item.Split(DocMarkup.bcdn(), StringSplitOptions.None);
                tkeys.Add((itemArr[0]));
                for (var i = 1; i < itemArr.Length; i++)
                {
                    tkeys.Add(DocMarkup.bcdp());
                    string ds = itemArr[i];
                    tkeys.Add(ds);//因为类控件里面可能有更多的表
                }
                tkeys.Add(DocMarkup.bcdl());
                lineNo++;
            }

            // Rebuilds nesting from the tokens. bcdp opens a table node, plain text becomes a
            // content node only while some table is open (text before the first opener is
            // dropped), and bcdl closes the innermost open table. With A, bcdp, B, bcdp, C, bcdl,
            // A is dropped, B sits under the first table, and the close gathers C and the second
            // table into a group that is attached to the first table.
            Stack<string> tags = new Stack<string>();
            Stack<TestImportOaTable> contents = new Stack<TestImportOaTable>();
            List<List<TestImportOaTable>> allTable = new List<List<TestImportOaTable>>();
            foreach (var item in tkeys)
            {
                if (item == DocMarkup.bcdp())
                {
                    tags.Push(item);
                    contents.Push(new TestImportOaTable() { isTable = true });
                }
                else if (item == DocMarkup.bcdl())
                {
                    // Pops back to the nearest bcdp, so cons ends up in reverse document order
                    // with the opening table node last; callers reverse these lists before use.
                    string tag = tags.Pop();
                    TestImportOaTable content = contents.Pop();
                    List<string> tags2 = new List<string>();
                    List<TestImportOaTable> cons = new List<TestImportOaTable>();
                    int err = 0;
                    while (tag != DocMarkup.bcdp())
                    {
                        tags2.Add(tag);
                        cons.Add(content);
                        tag = tags.Pop();
                        content = contents.Pop();
                        if (err > 10)
                        {
                            throw new Exception(DocMarkup.bcdq());
                        }
                    }
                    cons.Add(content);
                    // A closed table with no open parent becomes a top-level group; otherwise the
                    // group is attached to the nearest enclosing table node.
                    if (tags.Count == 0)
                    {
                        allTable.Add(cons);
                    }
                    else
                    {
                        // Nodes above that enclosing table are parked on t3 and pushed back
                        // afterwards, so the stack keeps its order for later closes.
                        Stack<TestImportOaTable> t3 = new Stack<TestImportOaTable>();
                        TestImportOaTable s = contents.Pop();
                        t3.Push(s);
                        while (!s.isTable)
                        {
                            s = contents.Pop();
                            t3.Push(s);
                        }
                        s.AddSubTable(cons);
                        while (t3.Count > 0)
                        {
                            contents.Push(t3.Pop());
                        }
                    }
                }
                else
                {
                    if (tags.Count > 0)
                    {
                        tags.Push(item);
                        contents.Push(new TestImportOaTable(item));
                    }
                }
            }
            // Resolves dataTable from the name rules. The table must have an entry in
            // TemplateInfoMap, because the indexer throws if PhysicalName is absent, and an empty
            // DataType cancels the page.
            AddOneTable(ctx);
            if (IsCancel)
            {
                return;
            }
            if (dataTable == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(ctx.TemplateInfoMap()[dataTable.PhysicalName].DataType))
            {
                IsCancel = true;
                return;
            }
            // Rows are parsed for every group first, then only the first top-level group is mapped
            // onto columns. An empty allTable makes allTable[0] throw.
            AddTableColumns(ctx, allTable, 0);
            AddTableColumns(ctx, allTable[0]);
        }

        /// <summary>
        /// 一个功能可能有多个表
        /// </summary>
        void AddTableColumns(TestImportOaContext ctx, List<TestImportOaTable> allTable)
        {
            // Reversing in place restores document order, because groups were collected while
            // popping a stack.
            allTable.Reverse();
            AddOneTable(ctx, dataTable, Title, allTable, false, null);
            foreach (var item in allTable)
            {
                // Only the first subtable group of each table node is imported. It is related to
                // the main table through the main table's first key column.
                if (item.isTable && item.subTables.Count > 0)
                {
                    var tables = item.subTables[0];
                    tables.Reverse();
                    MainSubRelation relation = new MainSubRelation();//新表要加上关系
                    relation.MainTable = dataTable;
                    relation.MainCol = SysSetColumn.ListKeyColumns(dataTable.ColumnList)[0];
                    SysSetTable subTable = AddSubTable(ctx, relation);//获取或取消添加子表
                    if (subTable != null)
                    {
                        AddOneTable(ctx, subTable, subTable.Alias, tables, true, relation);
                    }
                }
            }
        }

        /// <summary>
        /// Applies parsed rows to one table and registers it once in
        /// DocDataContent.Current.formTable; a table that is already there is left untouched.
        /// </summary>
        void AddOneTable(TestImportOaContext ctx, SysSetTable table, string ifName, List<TestImportOaTable> allTable, bool isSub, MainSubRelation relation)
        {
            if (DocDataContent.Current.formTable.ContainsKey(table.PhysicalName))
            {
                return;
            }

            // Non-key columns are moved up by 1000, so columns found on the page, numbered 30, 40,
            // 50 and so on by AddColumn, sort ahead of them. Key columns keep their RowNo.
            foreach (var item2 in table.ColumnList)
            {
                if (item2.KeyType < 1)
                {
                    item2.RowNo = 1000 + item2.RowNo;
                }
            }
            int rno = 30;
            foreach (var m in allTable)
            {
                if (!m.isTable)
                {
                    foreach (var item in m.trs)
                    {
                        AddColumn(item, ctx, table, ifName, isSub, ref rno);
                    }
                }
            }
            table.ColumnList = table.ColumnList.OrderBy(x => x.RowNo).ToList();
            foreach (var col in table.ColumnList)
            {
                // A BIGINT column whose name ends with bcdr becomes a date-time column. Otherwise
                // TryBindDictColumn runs for the column, since it is evaluated before the RowNo
                // test, but only columns still above 1000 (those the page did not renumber) are
                // then switched to a single value with a derived tag type.
                if (col.ColumnDbName.EndsWith(DocMarkup.bcdr()) && col.DataType == DbCommonDataType.BIGINT)
                {
                    col.DataType = DbCommonDataType.DATETIME;
                    col.PropType = EntityPropType.Single;
                    col.tagType = TagType.ctrdatetime;
                }
                else if (OaFormImporter.DictParser.TryBindDictColumn(ctx, col, table) && col.RowNo > 1000)
                {
                    col.PropType = EntityPropType.Single;
                    col.tagType = SysSetColumn.GetTagType(col.PropType, col.KeyType, col.DataType);
                }
            }

            string part;
            // The package number comes from mainName, and from funName in one case. It serves as
            // both the script path and PackageNo, and column rules are applied before the table is
            // registered.
            table.SetScriptPath(part = PackageNoSt());
            table.PackageNo = part;
            OaFormImporter.ApplyColumnRules(ctx, table, true);
            //保存
            DocDataContent.Current.formTable.Add(table.PhysicalName, table);
            if (isSub && relation != null)
            {
                DocDataContent.Current.FormMainSubRelationList.Add(relation);
            }
        }

        /// <summary>
        /// Maps mainName to a package number by exact string match, and the first match wins; any
        /// unlisted name falls through to bcax.
        /// </summary>
        string PackageNoSt()
        {
            if (mainName == DocMarkup.bavm())
            {
                return DocMarkup.bavn();
            }
            else if (mainName == DocMarkup.bcct())
            {
                return DocMarkup.bcaw();
            }
            else if (mainName == DocMarkup.ales())
            {
                return DocMarkup.batc();
            }
            else if (mainName == DocMarkup.batw())
            {
                return DocMarkup.basy();
            }
            else if (mainName == DocMarkup.bcds())
            {
                return DocMarkup.bavd();
            }
            else if (mainName == DocMarkup.bcdt())
            {
                return DocMarkup.basz();
            }
            else if (mainName == DocMarkup.bcdu())
            {
                return DocMarkup.bavp();
            }
            else if (mainName == DocMarkup.bcdv())
            {
                if (funName == DocMarkup.bavi())
                {
                    return DocMarkup.bavj();
                }
                else if (funName == DocMarkup.bcdw())
                {
                    return DocMarkup.bavt();
                }
                return DocMarkup.bata();
            }
            else if (mainName == DocMarkup.ayrs())
            {
                return DocMarkup.batb();
            }
            return DocMarkup.bcax();
        }

        /// <summary>
        /// rno is passed by reference, so numbering continues across every row and group passed for
        /// the same table. For example, matched cells x, y, z get RowNo 30, 40, 50 and leave rno at
        /// 60.
        /// </summary>
        void AddColumn(TestImportOaTableTr trs, TestImportOaContext ctx, SysSetTable table, string ifName, bool isSub, ref int rno)
        {
            foreach (var td in trs.tds)
            {
                if (!string.IsNullOrEmpty(td.name))
                {
                    // Names are trimmed, have aizy replaced, and are trimmed again before an
                    // exact, case-sensitive match on ColumnDbName. A name with no matching column
                    // is reported to ctx.sbrMsg.
                    string name = td.name.Trim().Replace(DocMarkup.aizy(), DocMarkup.ahpr()).Trim();
                    var col = ColumnByName(table, name);
                    if (col != null)
                    {
                        col.tagType = td.tdtype;
                        td.ApplyColumnType(col, ctx, table, isSub);
                        col.IsDirty = true;
                        col.RowNo = rno;
                        rno = rno + 10;
                        if (col.tagType == TagType.picklist)
                        {
                            OaFormImporter.ResolvePicklistColumn(ctx, col, DocMarkup.ahpr(), DocMarkup.ahpr());
                        }
                    }
                    else
                    {
                        ctx.sbrMsg.AppendLine(DocMarkup.bcdx() + name + DocMarkup.bcdy());
                    }
                }
            }
        }

        /// <summary>
        /// Linear search that returns the first column whose ColumnDbName equals name ordinally, or
        /// null.
        /// </summary>
        SysSetColumn ColumnByName(SysSetTable table, string name)
        {
            foreach (var item in table.ColumnList)
            {
                if (item.ColumnDbName == name)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Only a page whose Title equals bcdz gets a sub table, fixed to the bcea entry of
        /// ctx.tableDics, which throws if that key is absent. Other pages are reported with Title,
        /// mainName, funName and fileName and yield null, so no sub table is added.
        /// </summary>
        SysSetTable AddSubTable(TestImportOaContext ctx, MainSubRelation relation)
        {
            if (Title == DocMarkup.bcdz())
            {
                SysSetTable subTable = ctx.tableDics[DocMarkup.bcea()];
                relation.SubTable = subTable;
                relation.SubCol = SysSetColumn.FindColumnByDbName(subTable.ColumnList, DocMarkup.bceb());
                return subTable;
            }
            else
            {
                ctx.sbrMsg.AppendLine(DocMarkup.bcec() + Title + DocMarkup.aiym() + mainName + DocMarkup.aiym() + funName + DocMarkup.aiym() + fileName);
            }
            return null;
        }

        /// <summary>
        /// Picks dataTable for the page or sets IsCancel. The candidate name starts as funName, or
        /// mainName when funName equals aqcn. Unless fileName equals bced, it is extended with ajsf
        /// plus the file name with three fragments replaced.
        /// </summary>
        void AddOneTable(TestImportOaContext ctx)
        {
            var tables = ctx.tableDics;
            string tName = funName;
            if (tName == DocMarkup.aqcn())
            {
                tName = mainName;
            }
            if (fileName != DocMarkup.bced())
            {
                string sName = fileName.Replace(DocMarkup.ajna(), DocMarkup.ahpr()).Replace(DocMarkup.bcee(), DocMarkup.ahpr()).Replace(DocMarkup.bcef(), DocMarkup.ahpr());
                tName = tName + DocMarkup.ajsf() + sName;
            }


            // These titles and one file name cancel the page outright.
            if (Title == DocMarkup.bceg() || Title == DocMarkup.bceh() || fileName == DocMarkup.bcei() || Title == DocMarkup.bcej())
            {
                IsCancel = true;//这些页面不能导入
                return;
            }
            // The overrides form an else-if chain, so order matters. Title rules come first, some
            // of them also requiring a particular mainName or funName, and funName rules apply
            // only when no title rule matched. funName bcfv cancels the page unless the title is
            // bcfw.
            if (Title == DocMarkup.bcek())
            {
                tName = DocMarkup.bcel();
            }
            else if (Title == DocMarkup.bcem())
            {
                tName = DocMarkup.bcen();
            }
            else if (Title == DocMarkup.bceo())
            {
                tName = DocMarkup.bcep();
            }
            else if (Title == DocMarkup.bceq())
            {
                tName = DocMarkup.bcer();
            }
            else if (Title == DocMarkup.bces())
            {
                tName = DocMarkup.bcet();
            }
            else if (Title == DocMarkup.bceu() && mainName == DocMarkup.bcdt())
            {
                tName = DocMarkup.bcev();
            }
            else if (Title == DocMarkup.bcew())
            {
                tName = DocMarkup.bcex();
            }
            else if (Title == DocMarkup.bcey() && mainName == DocMarkup.bcds())
            {
                tName = DocMarkup.bcds();
            }
            else if (Title == DocMarkup.bcez() && funName == DocMarkup.bcfa())
            {
                tName = DocMarkup.bcfb();
            }
            else if (Title == DocMarkup.bcez() && funName == DocMarkup.bcfc())
            {
                tName = DocMarkup.bcfd();
            }
            else if (Title == DocMarkup.bcfe())
            {
                tName = DocMarkup.ajvu();
            }
            else if (Title == DocMarkup.bcff())
            {
                tName = DocMarkup.akqj();
            }
            else if (Title == DocMarkup.bcfg())
            {
                tName = DocMarkup.bcfh();
            }
            else if (Title == DocMarkup.bcfi())
            {
                tName = DocMarkup.bcfh();
            }
            else if (Title == DocMarkup.anco())
            {
                tName = DocMarkup.bcfj();
            }
            else if (Title == DocMarkup.bcfk())
            {
                tName = DocMarkup.bcfl();
            }
            else if (Title == DocMarkup.bcey() && funName == DocMarkup.bcfm())
            {
                tName = DocMarkup.bcfn();
            }
            else if (Title == DocMarkup.bazs() && mainName == DocMarkup.bavm())
            {
                tName = DocMarkup.bcfo();
            }
            else if (Title == DocMarkup.bcfp())
            {
                tName = DocMarkup.bcfq();
            }
            else if (Title == DocMarkup.bcfr())
            {
                tName = DocMarkup.bcfs();
            }
            else if ((funName == DocMarkup.bcft()))
            {
                tName = DocMarkup.bcfu();
            }
            else if (funName == DocMarkup.akqe())
            {
                tName = DocMarkup.azlr();
            }
            else if (funName == DocMarkup.bcfv())
            {
                if (Title == DocMarkup.bcfw())
                {
                    tName = DocMarkup.bcfx();
                }
                else
                {
                    IsCancel = true;
                    return;
                }
            }
            else if (funName == DocMarkup.bcfy())
            {
                tName = DocMarkup.bcfz();
            }
            ctx.sbrMsg.Append(DocMarkup.aiym() + tName + DocMarkup.aiym());
            // The first table in dictionary enumeration order whose key, with bcbe replaced,
            // equals the name, or whose Alias equals Title, becomes dataTable. No match leaves it
            // null and logs the title.
            foreach (var key in tables.Keys)
            {
                SysSetTable table = tables[key];
                string k2 = key.Replace(DocMarkup.bcbe(), DocMarkup.ahpr());
                string ca = table.Alias;
                if (dataTable == null)
                {
                    if (k2 == tName)
                    {
                        dataTable = table;
                        break;
                    }
                    if (Title == ca)
                    {
                        dataTable = table;
                        break;
                    }
                }
             }
            if (dataTable == null)
            {
                ctx.sbrMsg.AppendLine(DocMarkup.bcdx() + Title + DocMarkup.bcga());
            }
        }

        /// <summary>
        /// Walks every top-level group and converts its table text to rows; num counts the nesting
        /// depth.
        /// </summary>
        private void AddTableColumns(TestImportOaContext ctx, List<List<TestImportOaTable>> allTable, int num)
        {
            foreach (var item in allTable)
            {
                AddTableColumns(ctx, item, num);
            }
        }

        /// <summary>
        /// Nested groups are handled before the node's own text, each at depth num + 1.
        /// </summary>
        void AddTableColumns(TestImportOaContext ctx, List<TestImportOaTable> allTable, int num)
        {
            foreach (var item in allTable)
            {
                if (item.subTables.Count > 0)
                {
                    AddTableColumns(ctx, item.subTables, num + 1);
                }
                if (!string.IsNullOrEmpty(item.tablestr))
                {
                    AddOneTable(ctx, item, item.tablestr, num);
                }
            }
        }

        /// <summary>
        /// Splits a node's table text into rows on bcgb. The piece after the last separator is
        /// ignored, and SplitCells fills each row's cells. Depths above zero log the page title.
        /// </summary>
        void AddOneTable(TestImportOaContext ctx, TestImportOaTable item, string table, int num)
        {
            if (num > 0)
            {
                ctx.sbrMsg.AppendLine(DocMarkup.bcdx() + Title);
            }
            string[] strs = table.Split(DocMarkup.bcgb(), StringSplitOptions.None);

            int lineNo = 0;
            foreach (var line in strs)
            {
                if (lineNo == strs.Length - 1)
                {
                    break;
                }
                TestImportOaTableTr tr = new TestImportOaTableTr();
                tr.SplitCells(ctx, item, line);
                item.trs.Add(tr);
                lineNo++;

            }
        }
    }
}
