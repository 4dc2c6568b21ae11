/*
 * A rename dialog for the current project. The window lays out fixed-position rows whose bindings
 * and commands name members of FormReNameModel, which NewWin sets as both DataContext and
 * CommandContext after calling Load. Picking a bill type reloads the candidate rows through
 * ReNameTool.SelectReNameTable, and picking a row shows its name as the old text. The rename
 * button validates the input, asks for confirmation and then hands the selected row's sno, the old
 * and new names and the chosen mode to ReNameTool.ExecReName, which writes its messages into
 * sbLog.
 */
using CPF;
using CPF.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
/// <summary>
/// 改名工具，用于以下几处改名
/// app_accessrule
/// app_bill
/// app_dbtable
/// app_project 里包含db_def
/// cp_app 里包含frm_win 和 cp_app_Code
/// </summary>
namespace QuanoTec.FormLib.CommonTools
{
    class FormReName : CPF.Controls.Window
    {
        

        /// <summary>
        /// Each binding and command string here must match a FormReNameModel member name exactly,
        /// so renaming a model member means changing its string here as well. The "改名前" box is
        /// disabled, so the old name can only come from the selected row.
        /// </summary>
        protected override void InitializeComponent()
        {
            base.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css", false);
            this.Title = "改名";
            this.Width = 750;
            this.Height = 500;
            this.Background = null;
	        this.Children.Add(new WindowFrame(this, new Panel{Width = "100%", Height = "100%", Children = {new Panel{MarginLeft = 19, MarginTop = 20, Height = 38, Width = 650, Classes = @"oneLine"
	    		, IsGroup = true, Children =
	    		{
                    new TextBlock{Classes = @"label", MarginLeft = 7, Text = @"当前项目"}
                    , new TextBlock{Width = 258, MarginLeft = 107
                        , Bindings = { { "Text", "lb_dbText", null, BindingMode.TwoWay } }}
                    
	    		}}
                , new Panel{MarginLeft = 19, MarginTop = 60, Height = 38, Width = 650, Classes = @"oneLine"
	    		, IsGroup = true, Children =
	    		{
                    new TextBlock{Classes = @"label", MarginLeft = 7, Text = @"改名类型"}
                    , new ComboBox{Height = 30, Width = 258, MarginLeft = 107
                        , Bindings =
                        {
                            { "Items", "ReNameBillTypeItemList", (object)null, BindingMode.OneWay },
                            { "SelectedIndex", "ReNameBillTypeSelectIndex", null, BindingMode.TwoWay }
                        }
                        , Commands = { { "SelectionChanged", "cb_ReNameBillType_SelectedIndexChanged", null, CommandParameter.EventSender, CommandParameter.EventArgs } }}

	    		}}
                , new Panel{MarginLeft = 19, MarginTop = 100, Height = 38, Width = 650, Classes = @"oneLine"
	    		, IsGroup = true, Children =
	    		{
                    new TextBlock{Classes = @"label", MarginLeft = 7, Text = @"改名数据"}
                    , new ComboBox{Height = 30, Width = 258, MarginLeft = 107
                        , Bindings =
                        {
                            { "Items", "ReNameDataItemList", (object)null, BindingMode.OneWay },
                            { "SelectedIndex", "ReNameDataSelectIndex", null, BindingMode.TwoWay }
                        }
                        , Commands = { { "SelectionChanged", "cb_ReNameData_SelectedIndexChanged", null, CommandParameter.EventSender, CommandParameter.EventArgs } }}

	    		}}




                , new Panel{MarginLeft = 19, MarginTop = 140, Height = 38, Width = 650, Classes = @"oneLine"
	    		, IsGroup = true, Children =
	    		{
                    new TextBlock{Classes = @"label", MarginLeft = 7, Text = @"改名前"}
                    , new TextBox{Height = 30, Width = 258, MarginLeft = 107, IsEnabled = false, Classes = @"singleLine,textBox"
                        , Bindings = { { "Text", "txt_oldText", null, BindingMode.TwoWay } }}

                }}
                , new Panel{MarginLeft = 19, MarginTop = 180, Height = 38, Width = 650, Classes = @"oneLine"
                , IsGroup = true, Children =
                {
                    new TextBlock{Classes = @"label", MarginLeft = 7, Text = @"改名后"}
                    , new TextBox{Height = 30, Width = 258, MarginLeft = 107, Classes = @"singleLine,textBox"
                        , Bindings = { { "Text", "txt_newText", null, BindingMode.TwoWay } }}

                }}


                , new Panel{MarginLeft = 19, MarginTop = 220, Height = 38, Width = 650, Classes = @"oneLine"
	    		, IsGroup = true, Children =
	    		{
                    new TextBlock{Classes = @"label", MarginLeft = 7, Text = @"改名方式"}
                    , new ComboBox{Height = 30, Width = 258, MarginLeft = 107
                        , Bindings =
                        {
                            { "Items", "ReNameTypeItemList", (object)null, BindingMode.OneWay },
                            { "SelectedIndex", "ReNameTypeSelectIndex", null, BindingMode.TwoWay },
                            { "IsEnabled", "ReNameTypeIsEnabled", null, BindingMode.TwoWay }
                        }
                        , Commands = { { "SelectionChanged", "cb_ReNameType_SelectedIndexChanged", null, CommandParameter.EventSender, CommandParameter.EventArgs } }}

	    		}}

                , new TextBox{Height = 110, MarginTop = 260, Width = 650, WordWarp = true
		    		, MarginLeft = 19
                    , Bindings = { { "Text", "thisText", null, BindingMode.TwoWay } }}

                , new Button{ MarginLeft = 311, MarginTop = 410, Height = 34, Width = 89
                , Content = @"改名"
                , Classes = @"primary"
                , Commands = { { "Click", "saveWin", null, this } }
                }

                , new Button{ MarginLeft = 556, MarginTop = 410, Height = 34, Width = 89
                , Content = @"关闭"
                , Commands = { { "Click", "closeWin", null, this } }
                }
	    		}}
	    	));
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();

        }

        /// <summary>
        /// Load runs before the window is built, so the project label and data list are already
        /// filled when the bindings attach.
        /// </summary>
        internal static FormReName NewWin()
        {
            FormReNameModel model = new FormReNameModel();
            model.Load();
            return new FormReName { DataContext = model, CommandContext = model };
        }

    }

    class FormReNameModel: CPF.CpfObject
    {
        /// <summary>
        /// Holds the rows behind ReNameDataItemList in the same order, so a combo index is used
        /// directly as a row index. It is replaced on every FillReNameData call.
        /// </summary>
        DataTable reNameDataTable = null;



        internal int ReNameTypeSelectIndex
        {
            get { return GetValue<int>(); }
            set { SetValue(value); }
        }

        internal List<string> ReNameTypeItemList
        {
            get { return GetValue<List<string>>(); }
            set { SetValue(value); }
        }

        internal bool ReNameTypeIsEnabled
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        internal int ReNameBillTypeSelectIndex
        {
            get { return GetValue<int>(); }
            set { SetValue(value); }
        }

        internal List<string> ReNameBillTypeItemList
        {
            get { return GetValue<List<string>>(); }
            set { SetValue(value); }
        }



        /// <summary>
        /// A negative index means nothing is selected and is ignored. Otherwise the data list is
        /// rebuilt for the new type and its first row is selected.
        /// </summary>
        internal void cb_ReNameBillType_SelectedIndexChanged(object win, object e)
        {
            if(ReNameBillTypeSelectIndex < 0) { return; }
            FillReNameData(0);
        }



        internal int ReNameDataSelectIndex
        {
            get { return GetValue<int>(); }
            set { SetValue(value); }
        }

        internal List<string> ReNameDataItemList
        {
            get { return GetValue<List<string>>(); }
            set { SetValue(value); }
        }



        internal void cb_ReNameData_SelectedIndexChanged(object win, object e)
        {
            if (ReNameDataSelectIndex < 0) { return; }
            ChangeOldTextByIndex();
        }




        /// <summary>
        /// Collects rename messages. saveWin swaps in a new builder before each ExecReName call, so
        /// a failure message shows only that run's log.
        /// </summary>
        System.Text.StringBuilder sbLog = new StringBuilder();

        internal FormReNameModel()
        {
            // saveWin casts the selected index straight to ReNameBillType, so the order of this
            // list must follow that enum's order.
            ReNameBillTypeItemList = new List<string>
            {
            "角色终端", "业务类别", "表实体", "表单", "报表"
            };
            ReNameBillTypeSelectIndex = 0;

            ReNameDataSelectIndex = 0;

            // The selected index is cast to ReNameType and compared with ReNameAndReplaceSameAll,
            // so this order must follow that enum.
            ReNameTypeItemList = new List<string>
            {
            "改名并对用到该名称的地方做替换", "只修改当前数据的名称，后续手工替换"
            };
            ReNameTypeSelectIndex = 0;
        }


        internal string lb_dbText
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        internal void Load()
        {
            // Without a project the method returns before the data list is ever filled, and
            // saveWin refuses to run.
            if(QuanoTec.Sys.Global.AppEnvironment.CurProject == null)
            {
                lb_dbText = "没有项目";
                return;
            }
            lb_dbText = QuanoTec.Sys.Global.AppEnvironment.CurProject.Name + " " + QuanoTec.Sys.Global.AppEnvironment.CurProject.Title;

            FillReNameData(0);
        }

        /// <summary>
        /// 获取数据到改名选择列表
        /// </summary>
        void FillReNameData(int selectIndex)
        {
            // The mode combo is enabled by default. For the DbName, FrmName and RptName types it
            // is forced to the first mode and disabled. Other types keep the user's current
            // choice.
            ReNameTypeIsEnabled = true;
            if (ReNameBillTypeSelectIndex != (int)QuanoTec.AppTools.ReNameBillType.BusineName)
            {
                if (ReNameBillTypeSelectIndex == (int)QuanoTec.AppTools.ReNameBillType.DbName)
                {
                    ReNameTypeSelectIndex = 0;
                    ReNameTypeIsEnabled = false;
                }
                else if (ReNameBillTypeSelectIndex == (int)QuanoTec.AppTools.ReNameBillType.FrmName)
                {
                    ReNameTypeSelectIndex = 0;
                    ReNameTypeIsEnabled = false;
                }
                else if (ReNameBillTypeSelectIndex == (int)QuanoTec.AppTools.ReNameBillType.RptName)
                {
                    ReNameTypeSelectIndex = 0;
                    ReNameTypeIsEnabled = false;
                }
            }



            // Each row is shown as its name and alias joined by a space, so a row with name "A"
            // and alias "B" appears as "A B". A null or empty table gives an empty list.
            reNameDataTable = QuanoTec.AppTools.ReNameTool.SelectReNameTable(ReNameBillTypeSelectIndex);
            List<string> reNameItemList = new List<string>();
            if (reNameDataTable != null && reNameDataTable.Rows.Count > 0)
            {
                foreach (DataRow dr in reNameDataTable.Rows)
                {
                    reNameItemList.Add(QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, "name") + " " + QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, "alias"));
                }
            }
            ReNameDataItemList = reNameItemList;
            // The index is set after the list so that it refers to the new items. With an empty
            // list, ChangeOldTextByIndex finds 0 rows, which is not more than 0, and clears the
            // old text.
            ReNameDataSelectIndex = selectIndex;

            ChangeOldTextByIndex();
        }

        void ChangeOldTextByIndex()
        {
            if (reNameDataTable != null && reNameDataTable.Rows.Count > ReNameDataSelectIndex)
            {
                // Only the name column is used as the old text. The alias is for display only.
                txt_oldText = QuanoTec.Util.Com.DbUtil.GetRowStringValue(reNameDataTable.Rows[ReNameDataSelectIndex], "name");
            }
            else
            {
                txt_oldText = "";
            }
        }

        internal string thisText
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }


        internal string txt_oldText
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        internal string txt_newText
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        void FromLogWriter(QuanoTec.Util.Com.LogType logType, string Msg, int percent)
        {
            sbLog.AppendLine(Msg);
            thisText = sbLog.ToString();
        }

        /// <summary>
        /// The window arrives as the command parameter, because the button passes the window
        /// itself.
        /// </summary>
        internal void closeWin(Window win)
        {
            win.Close();
        }

        internal void cb_ReNameType_SelectedIndexChanged(object win, object e)
        {

        }

        private void saveWin(Window win)
        {
            if(QuanoTec.Sys.Global.AppEnvironment.CurProject == null)
            {
                MessageBox.Show("没有可以改名的项目");
                return;
            }

            // An empty old text also covers the case of an empty data list, so the row lookup
            // below always has a row to read.
            if (string.IsNullOrEmpty(txt_oldText) || ReNameDataSelectIndex < 0 || ReNameBillTypeSelectIndex < 0)
            {
                MessageBox.Show("被改名的字符串不能为空");
                return;
            }

            if (string.IsNullOrEmpty(txt_newText))
            {
                MessageBox.Show("改名后名称不能为空");
                return;
            }
            if (!checkNewName(txt_newText)) { return; }

            string reNameTypeName = ReNameTypeItemList[ReNameTypeSelectIndex];

            string subMsg = "";
            // Only the replace-everywhere mode adds the warning about fuzzy replacement to the
            // confirmation text.
            if (ReNameTypeSelectIndex == (int)QuanoTec.AppTools.ReNameType.ReNameAndReplaceSameAll)
            {
                subMsg = "此改名方式会采用模糊替换的方式进行多处替换，如果旧名称比较常用或者和系统关键词相同，会出现修改错误， 改名前注意备份 ";
            }

            object resultObj = MessageBox.ShowSync(reNameTypeName + ",将" + txt_oldText + "改名成" + txt_newText + "," + subMsg + "，是否确认该操作？"
                + "点击关闭为取消改名,OK为确定改名！");

            
            // Only a boxed true counts as confirmation. Null, false or any other result cancels
            // without changing anything.
            if (resultObj != null && resultObj is bool && (bool)resultObj)
            {
               sbLog = new StringBuilder();
                // The row's sno identifies the record to rename. ExecReName also receives the
                // culture tag and writes its progress into sbLog, and that log is appended to the
                // message when the call returns false.
                string rsNo = QuanoTec.Util.Com.DbUtil.GetRowStringValue(reNameDataTable.Rows[ReNameDataSelectIndex], "sno");
                bool result = QuanoTec.AppTools.ReNameTool.ExecReName(QuanoTec.Sys.Global.AppEnvironment.CultureTag, (QuanoTec.AppTools.ReNameBillType)ReNameBillTypeSelectIndex, rsNo, txt_oldText, txt_newText, (QuanoTec.AppTools.ReNameType)ReNameTypeSelectIndex, sbLog);
                if (result)
                {
                    MessageBox.Show("操作完成！");
                }
                else
                {
                    MessageBox.Show("改名失败！" + sbLog.ToString());
                }
            }
            
        }

        /// <summary>
        /// 名称检测
        /// </summary>
        /// <param name="newName"></param>
        /// <returns></returns>
        bool checkNewName(string newName)
        {
            return true;
        }
    }
}
