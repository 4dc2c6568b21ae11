/*
 * A CPF window and its bound model that turn the table definitions listed in sys_set_table into
 * MySQL, SQL Server or SQLite SQL. The SQL is made either for the one table picked in the combo
 * box or in batch into a directory. NewWin creates the model, runs FormGenSql_Load to fill the
 * table list and the target connection from the current project, then sets the model as both
 * DataContext and CommandContext, so every binding and button command is resolved by member name
 * on the model. The CurDb* properties are the shared target-connection state: DbBus rebuilds a
 * connection from them on each read, and the switch dialog overwrites them. The import buttons
 * pass a run flag of true to the same generators used for export.
 */
using CPF.Controls;
using CPF;
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using QuanoTec.Framework.ETL;
using appcom = com.jalvanix.ixritec.appcom;
using QuanoTec.Tools.GenSql;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using QuanoTec.Framework;
using QuanoTec.FormLib.CommonTools;
using IETLProvider = QuanoTec.Framework.ADO.IProvider;
using System.IO;
using EV = QuanoTec.Sys.Global.AppEnvironment;

namespace QuanoTec.FormLib;

public class FormGenSql : Window
{

    /// <summary>
    /// Lays out rows at MarginTop steps of 40. Several commands and bindings name private model
    /// members by string, such as btn_CheckDiff_Click and thisText, so renaming those members
    /// silently breaks the button or binding.
    /// </summary>
    protected override void InitializeComponent()
    {
        LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css");

        Title = "生成Sql";
        Width = 750;
        Height = 600;
        Background = null;

        Children.Add(new WindowFrame(this,
        new Panel() {  Width = "100%", Height = "100%", Children =
        {
            new Panel() { MarginLeft = 19, MarginTop = 20, Classes = "oneLine", IsGroup = true, Children =
            {
                new TextBlock() {  Classes ="label", MarginLeft=7, Text = "选择单个表" },
                new ComboBox() { Height = 30, Width = 408, MarginLeft = 107 }
                    .Bind(nameof(ComboBox.Items), nameof(FormGenSqlModel.cb_tableDisplayList),mode:CPF.BindingMode.OneWay)
                    .Bind(nameof(ComboBox.SelectedIndex), nameof(FormGenSqlModel.cb_tableSelectIndex),mode:CPF.BindingMode.TwoWay)
            }, Height = 38, Width = 650 } ,
            new Panel() { MarginLeft = 19, MarginTop = 60, Classes = "oneLine", IsGroup = true, Children =
            {
                new Button() { Height = 34, Width = 150,MarginLeft = 7, Content="生成MySql" }
                    .Command(nameof(Button.Click),nameof(FormGenSqlModel.btn_GenMysql_Click), context:this),
                new Button() { Height = 34, Width = 150, MarginLeft = "35%", Content="生成SqlServer" }
                    .Command(nameof(Button.Click),nameof(FormGenSqlModel.btn_GenSqlServer_Click), context:this),
                new Button() { MarginLeft="65%" , Height = 34, Width = 150 , Content="生成Sqlite"}
                    .Command(nameof(Button.Click),nameof(FormGenSqlModel.btn_GenSqlite_Click), context:this),
            }, Height = 38, Width = 650 },

            new Panel() { MarginLeft = 19, MarginTop = 100, Classes = "oneLine", IsGroup = true, Children =
            {
                new TextBlock() {  Classes ="label", MarginLeft=7, Text = "批量导出路径" },
                new TextBox() { Height = 30,Classes = "singleLine,textBox", Width = 408, MarginLeft = 107 }
                    .Bind(nameof(TextBox.Text),nameof(FormGenSqlModel.txt_GenPathText)),
                new TextBlock() {  Classes ="label", MarginLeft=530, Text = "批量导出路径" },
            }, Height = 38, Width = 650 } ,
            new Panel() { MarginLeft = 19, MarginTop = 140, Classes = "oneLine", IsGroup = true, Children =
            {
                new Button() { Height = 34, Width = 150,MarginLeft = 7, Content="批量导出MySql" }
                    .Command(nameof(Button.Click),"btn_BatchExportMySql_Click", context:this),
                new Button() { Height = 34, Width = 150, MarginLeft = "35%", Content="批量导出SqlServer" }
                    .Command(nameof(Button.Click),"btn_BatchExportSqlServer_Click", context:this),
                new Button() { MarginLeft="65%" , Height = 34, Width = 150 , Content="批量导出Sqlite"}
                    .Command(nameof(Button.Click),"btn_BatchExportSqlLite_Click", context:this),
            }, Height = 38, Width = 650 },
            new Panel() { MarginLeft = 19, MarginTop = 180, Classes = "oneLine", IsGroup = true, Children =
            {
                new TextBlock() {  Classes ="label", MarginLeft=7, Text = "目标数据库" },
                new TextBox() { Height = 30,Classes = "singleLine,textBox", Width = 408, MarginLeft = 107 }
                    .Bind(nameof(TextBox.Text),"CurDbText"),
                 new Button() { MarginLeft = 530 , Height = 34, Width = 150,  Content="切换"}
                   .Command(nameof(Button.Click),nameof(FormGenSqlModel.btn_DestDb_Click), context:this),
            }, Height = 38, Width = 650 },

            new Panel() { MarginLeft = 19, MarginTop = 220, Classes = "oneLine", IsGroup = true, Children =
            {
                new Button() { Height = 34, Width = 130, MarginLeft = 7,  Content="单表导目标" }
                    .Command(nameof(Button.Click),"btn_SingleToDb_Click", context:this),
                new Button() { Height = 34, Width = 130, MarginLeft = 157 ,  Content="批量导目标"}
                    .Command(nameof(Button.Click),nameof(FormGenSqlModel.btn_BatchToDb_Click), context:this),
                new Button() { MarginLeft="297" , Height = 34, Width = 130 , Content="目标库差异"}
                    .Command(nameof(Button.Click),"btn_CheckDiff_Click", context:this),
                new Button() { MarginLeft="447" , Height = 34, Width = 120 , Content="数据库比较"}
                    .Command(nameof(Button.Click),"btn_DbCompare_Click", context:this),
                new Button() { MarginLeft="577" , Height = 34, Width = 120 , Content="单表比较"}
                    .Command(nameof(Button.Click),"btn_DbCompareSingle_Click", context:this),
            }, Height = 38, Width = 650 },
            new TextBlock() {MarginLeft = 26, MarginTop = 260,
                Classes ="label" }.Bind(nameof(TextBlock.Text),"thisText"),
            new TextBox() {MarginLeft = 26, MarginTop = 300,  MarginRight = 26, MarginBottom = 50}.Bind(nameof(TextBox.Text),nameof(FormGenSqlModel.txt_ResultText)),
        }}) { ShowIcon = false, MaximizeBox = true});

    }
    protected override void OnInitialized()
    {
        base.OnInitialized();

    }


    #region DataContext


    /// <summary>
    /// 创建新实例
    /// </summary>
    /// <returns></returns>
    public static FormGenSql NewWin()
    {
        // The model is loaded before it is attached, so the combo box list and CurDbText already
        // have values when the bindings first read them.
        FormGenSqlModel model = new FormGenSqlModel();
        model.FormGenSql_Load();
        FormGenSql win = new FormGenSql() { DataContext = model, CommandContext = model };

        return win;
    }


    #endregion

}

/// <summary>
/// Holds the UI state as CpfObject properties stored through GetValue/SetValue, so bound controls
/// see each change.
/// </summary>
public class FormGenSqlModel : CpfObject
{

    public FormGenSqlModel()
    {
        // Starts with the application base directory, which passes both path checks in BatchGenSql
        // without user input.
        txt_GenPathText = AppDomain.CurrentDomain.BaseDirectory;
    }

    /// <summary>
    /// 表名列表
    /// </summary>
    public List<string> cb_tableDisplayList { get => GetValue<List<string>>(); set => SetValue(value); }
    /// <summary>
    /// 表名选择索引
    /// </summary>
    public int cb_tableSelectIndex { get => GetValue<int>(); set => SetValue(value); }
    /// <summary>
    /// 输出路径文本
    /// </summary>
    public string txt_GenPathText { get => GetValue<System.String>(); set => SetValue(value); }
    /// <summary>
    /// 文本
    /// </summary>
    public string thisText { get => GetValue<System.String>(); set => SetValue(value); }
    /// <summary>
    /// 输出结果文本
    /// </summary>
    public string txt_ResultText { get => GetValue<System.String>(); set => SetValue(value); }

    DataTable GetAllSysSetTable()
    {
        // Always reads from the primary database, not from the selected target, so the table list
        // does not change when the target is switched.
        IETLProvider provider = ProviderFactory.CreateProvider(EV.PRIMARY_DB);
        DataSet set = provider.ExecDataSet("select * from sys_set_table");
        return set.Tables[0];
    }



    void btn_BatchExportSqlLite_Click(object sender)
    {
        BatchGenSql(DatabaseType.SqliteOri, false);

    }

    void btn_BatchExportSqlServer_Click(object sender)
    {
        BatchGenSql(DatabaseType.SqlServer, false);

    }


    void btn_BatchExportMySql_Click(object sender)
    {
        BatchGenSql(DatabaseType.MySql, false);
    }
    /// <summary>
    /// An empty or missing path shows a message and returns, leaving the previous result text in
    /// place. AllPhysicalTables is assigned only by the two import handlers, so export buttons pass
    /// whatever the last import left, or null.
    /// </summary>
    private void BatchGenSql(DatabaseType databaseType, bool isRun)
    {
        string path = txt_GenPathText;

        if (string.IsNullOrEmpty(path))
        {
            MessageBox.Show("路径不能为空！");
            return;
        }

        if (!Directory.Exists(path))
        {
            MessageBox.Show("路径不存在！" + path);
            return;
        }

        txt_ResultText = TableSqlTool.BatchGenSql(databaseType, path, DbBus, AllPhysicalTables, isRun);
    }
    private void GenSql(DatabaseType databaseType, bool isRun)
    {
        // Uses the table name exactly as stored in sys_set_table, with no case conversion.
        string tablename = cb_tableDisplayList[cb_tableSelectIndex];
        string encoding = "zh-CN";
        StringBuilder builder = new StringBuilder();

        TableSqlTool.GenSql(databaseType,
            DbBus, AllPhysicalTables,
            tablename, encoding, builder, isRun);

        txt_ResultText = builder.ToString();
    }
    public void btn_GenMysql_Click(object sender)
    {
        GenSql(DatabaseType.MySql, false);
    }

    public void btn_GenSqlServer_Click(object sender)
    {
        GenSql(DatabaseType.SqlServer, false);
    }
    public void btn_GenSqlite_Click(object sender)
    {
        GenSql(DatabaseType.SqliteOri, false);
    }



    private void btn_CheckDiff_Click(object sender)
    {
        DataTable tab = GetAllSysSetTable();
        List<string> sysSetNames = new List<string>();
        foreach (DataRow row in tab.Rows)
        {
            // Configured names are converted from camel case to underscores so they can be matched
            // against physical table names.
            sysSetNames.Add(appcom.common.util.StringUtil.camelCaseToUnderScore(DbUtil.GetRowStringValue(row, "NAME")));
        }

        List<string> allPhysicalTables = PhysicalFactory.GetAllTables(DbBus);
        // The argument order sets the meaning: the first result is labelled as tables only in the
        // physical database, the second as tables only in the configuration.
        List<string> twoside1 = TableSqlTool.CompareList(allPhysicalTables, sysSetNames);
        List<string> twoside2 = TableSqlTool.CompareList(sysSetNames, allPhysicalTables);

        string str = "无差异";

        if (twoside1.Count > 0 || twoside2.Count > 0)
        {
            str = "物理表多出的表为：" + string.Join(",", twoside1);
            str += "配置表多出的表为：" + string.Join(",", twoside2);
        }

        txt_ResultText = str;
        MessageBox.Show(str);
    }

    private void btn_DbCompareSingle_Click(object sender)
    {
        string str = "无差异";
        string tablename = cb_tableDisplayList[cb_tableSelectIndex];

        SysSetDatabase dbMain = EV.MainBusinessDb;
        SysSetDatabase dbBus = DbBus;
        List<string> allPhysicalTables = PhysicalFactory.GetAllTables(dbBus);

        // The same conversion as in the diff check, plus a lowercased first character, gives the
        // name that is looked up in the target's table list and handed to the single-table compare
        // dialog.
        string alisTableName = appcom.common.util.StringUtil.FirstLower(appcom.common.util.StringUtil.camelCaseToUnderScore(tablename));

        if (allPhysicalTables.Contains(alisTableName))
        {
            // The dialog compares the project's main business database against the current target,
            // and the method returns without a message.
            FormDBSingleCompare.NewWin(dbMain, dbBus, new SysDBCompareModel() { Name = alisTableName }).ShowDialog();
            return;
        }
        else
        {
            str = "目标库不存在该项:" + tablename;
        }


        MessageBox.Show(str);
    }

    internal SysSetDatabase DbCompare
    {
        get
        {
            // Built like DbBus from the same CurDb* fields, but the database name, Name and Remark
            // are all a fixed literal instead of CurDbName.
            SysSetDatabase dbBus = new SysSetDatabase() { DbType = this.CurDbType };
            dbBus.SetConnStrPart(this.CurDbType, this.CurDbDataSource, "samestrtask", this.CurDbUserName, this.CurDbUserPwd, 0, 0);
            dbBus.Name = "samestrtask";
            dbBus.Remark = "samestrtask";
            return dbBus;
        }
    }


    private void btn_DbCompare_Click(object sender)
    {

        SysSetDatabase dbMain = EV.MainBusinessDb;
        SysSetDatabase dbBus = DbBus;
        FormDBCompare.NewWin(dbMain, dbBus).ShowDialog();

    }


    #region 数据源切换

    /// <summary>
    /// Seeds the selection dialog with the current target and allows picking or creating a
    /// database. A null result, for example a cancelled dialog, leaves every CurDb* field
    /// unchanged.
    /// </summary>
    public void btn_DestDb_Click(Window win)
    {

        FormSelectDbModel model = new FormSelectDbModel();
        model.SetBusDbType(CurDbType);
        model.busDataSource = CurDbDataSource;
        model.MainBusUserName = CurDbUserName;
        model.MainBusUserPwd = CurDbUserPwd;
        model.MainBusDbName = CurDbName;
        model.IsSelectDbName = true;
        model.DefaultSqlitePath = EV.CurProjectStaticStoreParentPath;
        model.CanCreateDb = true;

        var result = FormSelectDb.NewWin(model).ShowDialogSync(win);
        if (result != null)
        {
            FormSelectDbModel resultModel = (FormSelectDbModel)result;
            this.CurDbType = resultModel.GetBusDbType();
            this.CurDbDataSource = resultModel.busDataSource;
            this.CurDbUserName = resultModel.MainBusUserName;
            this.CurDbUserPwd = resultModel.MainBusUserPwd;
            this.CurDbName = model.MainBusDbName;

        }

    }

    internal SysSetDatabase DbBus
    {
        get
        {
            // A new SysSetDatabase is built on each read, so any change to the CurDb* fields
            // applies to the next operation without a refresh.
            SysSetDatabase dbBus = new SysSetDatabase() { DbType = this.CurDbType };
            dbBus.SetConnStrPart(this.CurDbType, this.CurDbDataSource, this.CurDbName, this.CurDbUserName, this.CurDbUserPwd, 0, 0);
            dbBus.Name = CurDbName;
            dbBus.Remark = CurDbName;

            return dbBus;

        }
    }

    /// <summary>
    /// Change notifications are raised only when type, data source or name change, so user and
    /// password edits do not refresh the displayed text.
    /// </summary>
    [Computed(nameof(CurDbType), nameof(CurDbDataSource), nameof(CurDbName))]
    public string CurDbText
    {
        get
        {
            return this.CurDbType.ToString() + " " + this.CurDbDataSource + " " + this.CurDbName;
        }
    }
    internal void FormGenSql_Load()
    {

        DataTable tab = this.GetAllSysSetTable();

        List<string> sysSetNames = new List<string>();
        foreach (DataRow row in tab.Rows)
        {
            // Names are kept raw here, unlike the diff check, which converts them.
            sysSetNames.Add(DbUtil.GetRowStringValue(row, "NAME"));
        }
        this.cb_tableDisplayList = sysSetNames;

        // The target connection starts out as the current project's main business database.
        this.CurDbType = EV.CurProject.MainBusDbType;
        this.CurDbDataSource = EV.CurProject.MainBusDataSource;
        this.CurDbUserName = EV.CurProject.MainBusUserName;
        this.CurDbUserPwd = EV.CurProject.MainBusUserPwd;
        this.CurDbName = EV.CurProject.MainBusDbName;


    }

    internal string CurDbName
    {
        get { return GetValue<System.String>(); }
        set { SetValue(value); }
    }
    internal string CurDbDataSource { get => GetValue<System.String>(); set => SetValue(value); }
    internal string CurDbUserName { get => GetValue<System.String>(); set => SetValue(value); }
    internal string CurDbUserPwd { get => GetValue<System.String>(); set => SetValue(value); }
    internal DatabaseType CurDbType { get => GetValue<DatabaseType>(); set => SetValue(value); }



    #endregion

    private void btn_SingleToDb_Click(object sender)
    {

        // The target's table list is taken as a snapshot before generating, and is also what
        // GenSql passes on as the existing tables.
        this.AllPhysicalTables = PhysicalFactory.GetAllTables(this.DbBus);

        GenSql(this.CurDbType, true);
        // The net change in table count is reported, for example 40 tables before and 42 after
        // gives 2. A table dropped and then recreated adds nothing to the count.
        int count = PhysicalFactory.GetAllTables(this.DbBus).Count - this.AllPhysicalTables.Count;
        MessageBox.Show("完成，导入了个" + count + "表");
    }

    /// <summary>
    /// A plain auto-property that raises no change notification, unlike the other model state.
    /// </summary>
    internal List<string> AllPhysicalTables { get; set; }

    internal void btn_BatchToDb_Click(object sender)
    {
        // Same snapshot-and-count pattern as the single-table import, applied to the whole batch.
        this.AllPhysicalTables = PhysicalFactory.GetAllTables(this.DbBus);

        BatchGenSql(this.CurDbType, true);
        int count = PhysicalFactory.GetAllTables(this.DbBus).Count - this.AllPhysicalTables.Count;
        MessageBox.Show("完成，导入了个" + count + "表");
    }

    internal static void TestFillTable()
    {
        // Same encoding name as GenSql. The generated text is shown in a message box instead of
        // the result text box.
        string encoding = "zh-CN";
        StringBuilder builder = new StringBuilder();

        TableSqlTool.TestFillTable(encoding, builder);

        MessageBox.Show(builder.ToString());
    }





}
