/*
 * Generates a data table and two list reports that share its columns, then adds one custom
 * operation to each report. BuildReports creates the table and binds FieldCatalog to it, and
 * stores the table and both reports on the GenerateModel. It then calls BuildReportFields, which
 * adds columns to the table and mirrors most of them as fields on both reports while collecting
 * one field list per report. Those lists feed each report's select SQL, and the reports also get
 * identical DatabaseName and ReportGroup strings. Finally each report is initialised and given its
 * operation, whose serial key is built by InitOperate.
 */
using AndroidWriting;
using Core;
using Core2;
using QuanoTec.AppTools;
using QuanoTec.Design;
using QuanoTec.Sys.Model;
using System.Collections.Generic;
using System.Text;

namespace CodeGeneration
{
    /// <summary>
    /// 生成列表统计示例
    /// </summary>
    internal class ReportPageBuilder : SysSetupBuilder
    {
        /// <summary>
        /// Column builder shared by every column-creation call in this class. BuildReports rebinds
        /// it to each new table, so it must not be used for columns before that call.
        /// </summary>
        internal InsertSqlBuilder FieldCatalog = new InsertSqlBuilder();

        /// <summary>
        /// 生成数据表、两个列表及其字段和操作。
        /// </summary>
        internal void BuildReports(GenerateModel c, StringBuilder e)
        {
            //加载基础数据表，第一个参数表示领域逻辑数据的实例，第二个参数表示数据表的名称，第三个参数表示累计日志
            SysSetTable table = CreateTable(c, c.TitleCaseAlias + ResourceKeys.blkk(), e);

            //设置一些属性。
            table.Alias = c.QualifyName(ResourceKeys.blkl());
            // The table is stored on the model before any columns exist; BuildReportFields fills
            // it in later through the same object.
            c.ExtensionTable = table;
            // Must run before BuildReportFields, because every column created there goes through
            // FieldCatalog.
            FieldCatalog.SetTable(table);

            //加载列表
            SysReportMain headerReport = CreateReport(c, table, c.Alias + ResourceKeys.azde(), e);
            // headerReport is passed as i and footerReport as l in BuildReportFields. headerReport gets the server-side data
            // source, footerReport the client-side one.
            headerReport.Alias = ResourceKeys.blkm();
            // The model holds both reports before their fields are built. Both reports are created
            // on the same table and differ only in name suffix and alias.
            c.ReportHeader = headerReport;

            SysReportMain footerReport = CreateReport(c, table, c.Alias + ResourceKeys.azdd(), e);
            footerReport.Alias = ResourceKeys.blkn();
            c.ReportFooter = footerReport;

            // Fields are built before InitReportMain runs on either report.
            BuildReportFields(c, table, headerReport, footerReport, e);

            InitReportMain(headerReport);
            InitReportMain(footerReport);

            //建立两个列表的操作
            CreateListOperate(c, footerReport, e);
            // The list operation goes on the footer report and the detail operation on the header
            // report.
            CreateDetailOperate(c, headerReport, e);
        }

        /// <summary>
        /// Adds an operation to report e and returns it. The StringBuilder log parameter is
        /// accepted but never written to.
        /// </summary>
        private SysOperate CreateListOperate(GenerateModel c, SysReportMain e, StringBuilder i)
        {
            //建立操作
            SysOperate q = new SysOperate();
            // The operation is added to the report before it is initialised, so the report holds
            // the same object that the following lines fill in.
            e.operations.Add(q);
            //加载业务操作的基本信息
            InitBasicFields(q);
            //设置业务操作的属性
            InitOperate(q, ResourceKeys.blko(), e.Name, OpPageType.List);
            // Gives the operation the report's serial number as its code.
            q.SetCode(e.SerialNo);
            q.DisplayName = ResourceKeys.apzy();
            q.Icon2 = ResourceKeys.blkp();

            //设置高级属性
            SetOperateCard(c, q, ResourceKeys.ajzn());
            return q;
        }

        /// <summary>
        /// 自定义列表操作。
        /// </summary>
        internal SysOperate CreateDetailOperate(GenerateModel c, SysReportMain e, StringBuilder i)
        {
            //建立操作
            SysOperate q = new SysOperate();
            // As in CreateListOperate, the operation is attached first and filled in afterwards.
            // Only the name key, display name, icon and card argument differ.
            e.operations.Add(q);
            //加载业务操作的基本信息
            InitBasicFields(q);
            //设置业务操作的属性
            InitOperate(q, ResourceKeys.blkq(), e.Name, OpPageType.List);
            q.SetCode(e.SerialNo);
            q.DisplayName = ResourceKeys.blkr();
            q.Icon2 = ResourceKeys.blks();

            //设置高级属性
            SetOperateCard(c, q, ResourceKeys.blkt());
            return q;
        }

        /// <summary>
        /// 设置高级属性。
        /// </summary>
        private void SetOperateCard(GenerateModel c, SysOperate e, string i)
        {
            // The card number is the given string placed between two fixed resource strings. The
            // model argument c is not read.
            e.CardNo = ResourceKeys.blku() + i + ResourceKeys.blkv();
        }

        /// <summary>
        /// 设置业务操作的基本属性。
        /// </summary>
        private void InitOperate(SysOperate c, string e, string i, OpPageType l)
        {
            c.Name = e;
            // The serial key combines the report name, the operation name and the page type as
            // text. Two operations with the same name on the same report and page type would get
            // the same key.
            c.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.SO, new string[]{i, e, l.ToString()});
            c.Remark = ResourceKeys.ahpr();

            c.Hint3 = ResourceKeys.ahpr();
            c.Shortcut = ResourceKeys.ahpr();
            c.Tag = ResourceKeys.ahpr();
            c.Route2 = ResourceKeys.ahpr();
            // The URL copies Name, so it depends on Name being assigned above.
            c.Url = c.Name;
            c.Override = OpOverideType.Insert;
            c.OpKind = OpType.InRow;
            c.PageType = l;
            c.Group2 = ResourceKeys.ahpr();
            c.Remark5 = ResourceKeys.ahpr();
            c.ClassName = ResourceKeys.blkw();
            c.ClickHandler = ResourceKeys.blkx();
            c.Href = ResourceKeys.blky();
            c.Target = ResourceKeys.blkz();
            c.ConfirmMessage = ResourceKeys.blla();
            c.Hint = ResourceKeys.bllb();
            // Every operation built here gets index 1.
            c.Index = 1;
        }

        /// <summary>
        /// 创建列表统计数据表属性。
        /// </summary>
        private void BuildReportFields(GenerateModel c, SysSetTable e, SysReportMain i, SysReportMain l, StringBuilder n)
        {
            // One attribute object o and one design document p are created here and passed to
            // SetReportDesign for both reports.
            datalistAttr o = new datalistAttr(); //创建数据表统计属性
            //创建类属性对象的集合。
            FitLayoutDesignModel p = CreateDesignDocument();

            // q collects the field entries for the header report (i) and s those for the footer
            // report (l). Each list later becomes its report's select SQL.
            List<string> q = new List<string>();
            List<string> s = new List<string>();
            // t is the table-related string passed with most fields. Code and key fields below use
            // tids instead.
            string t = ResourceKeys.beds();

            SysSetColumn x = CreatePrimaryKeyColumn(e, FieldCatalog, ResourceKeys.bllc(), ResourceKeys.ajyg(), false);
            c.DateColumn = x;

            // w is a single position counter shared by both reports, so positions interleave.
            // Trace: empty fields 0 and 1, x at 2 and 3, say at 4 and 5, sap at 6 and 7. bq goes
            // to the footer only at 8, so saq lands at 9 and 10 and the header's positions become
            // odd from then on.
            int w = 0;
            CreateEmptyReportField(c, e, i, w++, n);
            CreateEmptyReportField(c, e, l, w++, n);
            CreateReportFieldWithList(c, e, x, i, w++, false, false, q, t, n);
            CreateReportFieldWithList(c, e, x, l, w++, false, false, s, t, n);

            SysSetColumn say = CreateVarcharColumn(e, FieldCatalog, ResourceKeys.akez(), ResourceKeys.ajyh(), 200, false);
            // This column gets both flags true. sap, bq and saq get only the first flag true, and
            // the other columns get both false.
            CreateReportFieldWithList(c, e, say, i, w++, true, true, q, t, n);
            CreateReportFieldWithList(c, e, say, l, w++, true, true, s, t, n);

            SysSetColumn sap = CreateVarcharColumn(e, FieldCatalog, ResourceKeys.atls(), ResourceKeys.avjv(), 2048, true);
            CreateReportFieldWithList(c, e, sap, i, w++, true, false, q, t, n);
            CreateReportFieldWithList(c, e, sap, l, w++, true, false, s, t, n);
            SysSetColumn bq = CreateDateTimeColumn(e, FieldCatalog, ResourceKeys.blld(), ResourceKeys.bhnu(), true);

            // The date-time column is added only to the footer report. It has no field or entry in
            // q.
            CreateReportFieldWithList(c, e, bq, l, w++, true, false, s, t, n);
            SysSetColumn saq = CreateVarcharColumn(e, FieldCatalog, ResourceKeys.ajtp(), ResourceKeys.bhmg(), 2048, false);
            CreateReportFieldWithList(c, e, saq, i, w++, true, false, q, t, n);
            CreateReportFieldWithList(c, e, saq, l, w++, true, false, s, t, n);

            SysSetColumn pid = CreateVarcharColumn(e, FieldCatalog, ResourceKeys.blga(), ResourceKeys.blkb(), 200, false);
            CreateReportFieldWithList(c, e, pid, i, w++, false, false, q, t, n);
            CreateReportFieldWithList(c, e, pid, l, w++, false, false, s, t, n);

            SysSetColumn who = CreateVarcharColumn(e, FieldCatalog, ResourceKeys.blle(), ResourceKeys.bllf(), 200, false);
            CreateReportFieldWithList(c, e, who, i, w++, false, false, q, t, n);
            CreateReportFieldWithList(c, e, who, l, w++, false, false, s, t, n);

            SysSetColumn wha = CreateVarcharColumn(e, FieldCatalog, ResourceKeys.blgo(), ResourceKeys.blkc(), 200, false);
            CreateReportFieldWithList(c, e, wha, i, w++, false, false, q, t, n);
            CreateReportFieldWithList(c, e, wha, l, w++, false, false, s, t, n);

            SysSetColumn what = CreateVarcharColumn(e, FieldCatalog, ResourceKeys.blkd(), ResourceKeys.blke(), 200, false);
            CreateReportFieldWithList(c, e, what, i, w++, false, false, q, t, n);
            CreateReportFieldWithList(c, e, what, l, w++, false, false, s, t, n);

            SysSetColumn longText = CreateVarcharColumn(e, FieldCatalog, ResourceKeys.bllg(), ResourceKeys.bllh(), 2048, false);
            CreateReportFieldWithList(c, e, longText, i, w++, false, false, q, t, n);
            CreateReportFieldWithList(c, e, longText, l, w++, false, false, s, t, n);

            //创建主键，并进行属性设置
            c.FlagColumn = CreateKeyColumn(e, FieldCatalog, ResourceKeys.ampa(), ResourceKeys.aluj(), false, false);
            CreateReportFieldWithList(c, e, c.FlagColumn, i, w++, false, false, q, t, n);
            CreateReportFieldWithList(c, e, c.FlagColumn, l, w++, false, false, s, t, n);

            SysSetColumn tpid = c.NameColumn2;
            string tname = c.PickList2.SerialNo;
            string tids = ResourceKeys.bedr();

            // The code column is mirrored into both reports only when the model is not active.
            if (!c.IsActive)
            {
                SysSetColumn codeColumn = c.CodeColumn2;
                CreateReportFieldWithList(c, e, codeColumn, i, w++, false, false, q, tids, n);
                CreateReportFieldWithList(c, e, codeColumn, l, w++, false, false, s, tids, n);
            }

            //设置列表字段
            SysSetColumn keyColumnCopy = new SysSetColumn();
            // The copy lets the rename below touch only keyColumnCopy and not the model's KeyColumn2.
            c.KeyColumn2.DeepCopy(keyColumnCopy);//复制一份
            // Only the copy's physical column name and name are changed, so the model's key column
            // keeps its own values.
            keyColumnCopy.ColumnDbName = c.KeyColumn2.PhysicalColumnName;//设置物理列
            keyColumnCopy.Name = ResourceKeys.blli();//设置名称
            SysReportField headerKeyField = CreateReportFieldWithList(c, e, keyColumnCopy, i, w++, true, true, q, tids, n);
            // Appends a suffix to the last entry in q. This relies on the call just above having
            // added that entry. The footer list s gets the same treatment below.
            q[q.Count - 1] += ResourceKeys.bllj();
            // The field name is set explicitly after creation as well as on the column copy. Both
            // reports' key fields share the same column copy object.
            headerKeyField.Name = ResourceKeys.blli();

            SysReportField footerKeyField = CreateReportFieldWithList(c, e, keyColumnCopy, l, w++, true, true, s, tids, n);
            s[s.Count - 1] += ResourceKeys.bllj();
            footerKeyField.Name = ResourceKeys.blli();

            // Adds the model's NameColumn2 to each report together with the serial number of
            // PickList2. Both must be set on the model, or the property reads above throw.
            AddReportFieldWithKey(c, e, tpid, i, w++, true, true, tname, q, tids, n);
            AddReportFieldWithKey(c, e, tpid, l, w++, true, true, tname, s, tids, n);

            CreateNullReportField(c, e, i, w++, n);
            CreateNullReportField(c, e, l, w++, n);

            // From here on, columns are added to the table only and get no report fields.
            // OwnerColumn is kept on the model because the select SQL below uses its physical
            // column name.
            c.OwnerColumn = CreateKeyColumn(e, FieldCatalog, ResourceKeys.ajdu(), ResourceKeys.bllk(), false, false);
            CreateKeyColumn(e, FieldCatalog, ResourceKeys.blll(), ResourceKeys.bllm(), false, true);

            CreateVarcharColumn(e, FieldCatalog, ResourceKeys.blln(), ResourceKeys.bllo(), 200, false);
            CreateVarcharColumn(e, FieldCatalog, ResourceKeys.bllp(), ResourceKeys.bllq(), 200, false);
            CreateVarcharColumn(e, FieldCatalog, ResourceKeys.blgb(), ResourceKeys.bllr(), 200, false);
            CreateVarcharColumn(e, FieldCatalog, ResourceKeys.blls(), ResourceKeys.bllt(), 200, true);

            CreateIntColumn(e, FieldCatalog, ResourceKeys.bllu(), ResourceKeys.bllv(), false);
            CreateVarcharColumn(e, FieldCatalog, ResourceKeys.bllw(), ResourceKeys.bllx(), 200, true);
            CreateVarcharColumn(e, FieldCatalog, ResourceKeys.blly(), ResourceKeys.bllz(), 200, true);

            CreateVarcharColumn(e, FieldCatalog, ResourceKeys.blma(), ResourceKeys.blmb(), 200, true);
            CreateIntColumn(e, FieldCatalog, ResourceKeys.blmc(), ResourceKeys.blmd(), false);
            CreateIntColumn(e, FieldCatalog, ResourceKeys.blme(), ResourceKeys.blmf(), false);
            CreateIntColumn(e, FieldCatalog, ResourceKeys.blgp(), ResourceKeys.blmg(), false);

            CreateVarcharColumn(e, FieldCatalog, ResourceKeys.blgq(), ResourceKeys.blmh(), 200, true);
            CreateVarcharColumn(e, FieldCatalog, ResourceKeys.blmi(), ResourceKeys.blmj(), 200, true);

            CreateVarcharColumn(e, FieldCatalog, ResourceKeys.blmk(), ResourceKeys.blml(), 300, true);

            CreateVarcharColumn(e, FieldCatalog, ResourceKeys.blmm(), ResourceKeys.alts(), 300, true);

            // The Remark is set on the column returned by the create call, and the same pattern is
            // used for the int column below.
            CreateVarcharColumn(e, FieldCatalog, ResourceKeys.blmn(), ResourceKeys.blmo(), 200, true).Remark = ResourceKeys.blmp();

            CreateIntColumn(e, FieldCatalog, ResourceKeys.bbbx(), ResourceKeys.blmq(), false).Remark = ResourceKeys.blmr();

            CreateIntColumn(e, FieldCatalog, ResourceKeys.azqs(), ResourceKeys.bbcg(), false);

            CreateIntColumn(e, FieldCatalog, ResourceKeys.asmk(), ResourceKeys.blkj(), false);

            // ViewTable, OwnerColumn and AmountColumn must all be non-null here or the property
            // reads throw.
            string viewTableName = c.ViewTable.PhysicalTableName;

            //设置服务器端列表的数据来源
            i.Icon = BuildSelectSql(q, e.PhysicalTableName, t, ResourceKeys.blms() + viewTableName + ResourceKeys.blmt() + c.OwnerColumn.PhysicalColumnName + ResourceKeys.blmu() + c.AmountColumn.PhysicalColumnName + ResourceKeys.aiym(), ResourceKeys.blmv());
            // Receives the same design document and attribute object as the footer call below.
            SetReportDesign(p, i, o, n);

            //设置客户端列表的数据来源
            l.Icon = BuildSelectSql(s, e.PhysicalTableName, t, ResourceKeys.blms() + viewTableName + ResourceKeys.blmt() + c.OwnerColumn.PhysicalColumnName + ResourceKeys.blmu() + c.AmountColumn.PhysicalColumnName + ResourceKeys.aiym(), ResourceKeys.blmw());
            SetReportDesign(p, l, o, n);

            string jsxml = c.CamelCaseAlias + ResourceKeys.aqqu() + GetKeyName();
            // The key-type choice is the only branch here: a Guid key uses one resource string and
            // any other key type uses another. The result is assigned unchanged to both reports.
            string jsb = ResourceKeys.blmx() + c.GetIdType + ResourceKeys.blmy() + c.GetSeqType + ResourceKeys.axwn() + jsxml + ResourceKeys.blmz() + c.FlagColumn.Name + ResourceKeys.blna() + (c.KeyType == PrimaryKeyType.Guid ? ResourceKeys.ahxn() : ResourceKeys.ahvp()) + ResourceKeys.blnb();

            l.DatabaseName = jsb;
            i.DatabaseName = jsb;

            //前端html代码设置
            StringBuilder sb = new StringBuilder();
            // A single line built around the configured log key. Both reports receive identical
            // text.
            sb.AppendLine(ResourceKeys.aufj() + GetInitConfig().BuildLogKey() + ResourceKeys.blnc());
            l.ReportGroup = sb.ToString();
            i.ReportGroup = sb.ToString();
        }
    }
}
