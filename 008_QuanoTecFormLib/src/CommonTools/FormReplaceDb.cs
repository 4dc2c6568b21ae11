/*
 * Builds a fixed-layout window and its view model for finding or replacing one piece of text in
 * the current project's databases. NewWin creates the model, calls Load to fill the project label,
 * and sets the model as both DataContext and CommandContext, so each binding and Click command is
 * looked up by name on the model. The Find and Replace buttons both go through doFindOrReplace,
 * and only Replace asks for confirmation first. Messages reported back through FromLogWriter
 * collect in sbLog and are shown in the large text box.
 */
using QuanoTec.AppTools;
using QuanoTec.Sys.Global;
using QuanoTec.Util.Com;
using CPF.Controls;
using CPF.Drawing;
using CPF.Shapes;
using CPF;
using System.Collections.Generic;
using System.Text;
using System;
using EV = QuanoTec.Sys.Global.AppEnvironment;

namespace QuanoTec.FormLib.CommonTools
{
	internal class FormReplaceDb : Window
	{
		protected override void InitializeComponent()
		{
			this.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css", false);

			this.Title = "文本替换";
			this.Width = (CPF.FloatField)750;
			this.Height = (CPF.FloatField)400;
			this.Background = null;
			CPF.UIElementCollection by = this.Children;
			FormReplaceDb dc = this;
			CPF.Controls.Panel e = new CPF.Controls.Panel();
            e.Width = (CPF.FloatField)"100%";
            e.Height = (CPF.FloatField)"100%";
			CPF.UIElementCollection di = e.Children;
			CPF.Controls.Panel @do = new CPF.Controls.Panel();
            @do.MarginLeft = (CPF.FloatField)19;
            @do.MarginTop = (CPF.FloatField)20;
            @do.Classes = (CPF.Classes)"oneLine";
			@do.IsGroup = true;
			CPF.UIElementCollection fb = @do.Children;
			CPF.Controls.TextBlock fc = new CPF.Controls.TextBlock();
            fc.Classes = (CPF.Classes)"label";
            fc.MarginLeft = (CPF.FloatField)7;
			fc.Text = "当前项目";
			fb.Add<CPF.Controls.TextBlock>(fc);
			CPF.UIElementCollection fd = @do.Children;
			CPF.Controls.TextBlock fe = new CPF.Controls.TextBlock();
            fe.Width = (CPF.FloatField)258;
            fe.MarginLeft = (CPF.FloatField)107;
            fe.Bindings.Add("Text", "lb_dbText", null, 0, null, null, null, null);
			fd.Add<CPF.Controls.TextBlock>(fe);
            @do.Height = (CPF.FloatField)38;
            @do.Width = (CPF.FloatField)650;
			di.Add<CPF.Controls.Panel>(@do);
			CPF.UIElementCollection ff = e.Children;
			CPF.Controls.Panel fg = new CPF.Controls.Panel();
            fg.MarginLeft = (CPF.FloatField)19;
            fg.MarginTop = (CPF.FloatField)60;
            fg.Classes = (CPF.Classes)"oneLine";
			fg.IsGroup = true;
			CPF.UIElementCollection fh = fg.Children;
			CPF.Controls.TextBlock fi = new CPF.Controls.TextBlock();
            fi.Classes = (CPF.Classes)"label";
            fi.MarginLeft = (CPF.FloatField)7;
			fi.Text = "替换前";
			fh.Add<CPF.Controls.TextBlock>(fi);
			CPF.UIElementCollection fj = fg.Children;
			CPF.Controls.TextBox fk = new CPF.Controls.TextBox();
            fk.Height = (CPF.FloatField)30;
            fk.Classes = (CPF.Classes)"singleLine,textBox";
            fk.Width = (CPF.FloatField)258;
            fk.MarginLeft = (CPF.FloatField)107;
            fk.Bindings.Add("Text", "txt_oldText", null, 0, null, null, null, null);
			fj.Add<CPF.Controls.TextBox>(fk);
            fg.Height = (CPF.FloatField)38;
            fg.Width = (CPF.FloatField)650;
			ff.Add<CPF.Controls.Panel>(fg);
			CPF.UIElementCollection fl = e.Children;
			CPF.Controls.Panel fm = new CPF.Controls.Panel();
            fm.MarginLeft = (CPF.FloatField)19;
            fm.MarginTop = (CPF.FloatField)100;
            fm.Classes = (CPF.Classes)"oneLine";
			fm.IsGroup = true;
			CPF.UIElementCollection fn = fm.Children;
			CPF.Controls.TextBlock fo = new CPF.Controls.TextBlock();
            fo.Classes = (CPF.Classes)"label";
            fo.MarginLeft = (CPF.FloatField)7;
			fo.Text = "替换后";
			fn.Add<CPF.Controls.TextBlock>(fo);
			CPF.UIElementCollection fp = fm.Children;
			CPF.Controls.TextBox fq = new CPF.Controls.TextBox();
            fq.Height = (CPF.FloatField)30;
            fq.Classes = (CPF.Classes)"singleLine,textBox";
            fq.Width = (CPF.FloatField)258;
            fq.MarginLeft = (CPF.FloatField)107;
            fq.Bindings.Add("Text", "txt_newText", null, 0, null, null, null, null);
			fp.Add<CPF.Controls.TextBox>(fq);
            fm.Height = (CPF.FloatField)38;
            fm.Width = (CPF.FloatField)650;
			fl.Add<CPF.Controls.Panel>(fm);
			CPF.UIElementCollection fr = e.Children;
			CPF.Controls.Panel l = new CPF.Controls.Panel();
            l.MarginLeft = (CPF.FloatField)19;
            l.MarginTop = (CPF.FloatField)140;
            l.Classes = (CPF.Classes)"oneLine";
			l.IsGroup = true;
			CPF.UIElementCollection fs = l.Children;
			CPF.Controls.TextBlock ft = new CPF.Controls.TextBlock();
            ft.Classes = (CPF.Classes)"label";
            ft.MarginLeft = (CPF.FloatField)7;
			ft.Text = "替换库";
			fs.Add<CPF.Controls.TextBlock>(ft);
			CPF.UIElementCollection fu = l.Children;
			CPF.Controls.ComboBox s = new CPF.Controls.ComboBox();
            s.Height = (CPF.FloatField)30;
            s.Width = (CPF.FloatField)258;
            s.MarginLeft = (CPF.FloatField)107;
            s.Bindings.Add("Items", "ReplaceDbTypeItemList", (object)null, (CPF.BindingMode)1, null, null, null, null);
            s.Bindings.Add("SelectedIndex", "ReplaceDbTypeSelectIndex", null, 0, null, null, null, null);
            s.Commands.Add("SelectionChanged", "cb_ReplaceDbType_SelectedIndexChanged", null, new object[]{(CPF.CommandParameter)1, (CPF.CommandParameter)0});
			fu.Add<CPF.Controls.ComboBox>(s);
            l.Height = (CPF.FloatField)38;
            l.Width = (CPF.FloatField)650;
			fr.Add<CPF.Controls.Panel>(l);
			CPF.UIElementCollection fv = e.Children;
			CPF.Controls.TextBox fw = new CPF.Controls.TextBox();
            fw.Height = (CPF.FloatField)110;
            fw.MarginTop = (CPF.FloatField)180;
            fw.Width = (CPF.FloatField)650;
			fw.WordWarp = true;
            fw.MarginLeft = (CPF.FloatField)19;
            fw.Bindings.Add("Text", "thisText", null, 0, null, null, null, null);
			fv.Add<CPF.Controls.TextBox>(fw);
			CPF.UIElementCollection fx = e.Children;
			CPF.Controls.Button @as = new CPF.Controls.Button();
            @as.Commands.Add("Click", "saveWin", null, new object[]{this});
            @as.Classes = (CPF.Classes)"primary";
            @as.Height = (CPF.FloatField)34;
            @as.Width = (CPF.FloatField)89;
            @as.MarginLeft = (CPF.FloatField)311;
            @as.MarginTop = (CPF.FloatField)310;
            @as.Content = "替换";
			fx.Add<CPF.Controls.Button>(@as);
			CPF.UIElementCollection fy = e.Children;
			@as = new CPF.Controls.Button();
            @as.Commands.Add("Click", "findWin", null, new object[]{this});
            @as.MarginLeft = (CPF.FloatField)435;
            @as.MarginTop = (CPF.FloatField)310;
            @as.Height = (CPF.FloatField)34;
            @as.Width = (CPF.FloatField)89;
            @as.Content = "查找";
			fy.Add<CPF.Controls.Button>(@as);
			CPF.UIElementCollection fz = e.Children;
			@as = new CPF.Controls.Button();
            @as.Commands.Add("Click", "closeWin", null, new object[]{this});
            @as.MarginLeft = (CPF.FloatField)556;
            @as.MarginTop = (CPF.FloatField)310;
            @as.Height = (CPF.FloatField)34;
            @as.Width = (CPF.FloatField)89;
            @as.Content = "关闭";
			fz.Add<CPF.Controls.Button>(@as);
			by.Add<CPF.Controls.WindowFrame>(new WindowFrame(this,e));
			bool designMode = this.DesignMode;
		}
		protected override void OnInitialized()
		{
			base.OnInitialized();
		}
		internal static FormReplaceDb NewWin()
		{
			FormReplaceDbModel vm = new FormReplaceDbModel();
			// Load runs once here, so the label shows the project that is open when the window is
			// created.
			vm.Load();
			FormReplaceDb win = new FormReplaceDb()
			{
				DataContext = vm,
				CommandContext = vm
			};
			return win;
		}
	}

	internal class FormReplaceDbModel : CPF.CpfObject
	{

		internal int ReplaceDbTypeSelectIndex
		{
			get { return this.GetValue<int>("ReplaceDbTypeSelectIndex"); }
			set { this.SetValue(value, "ReplaceDbTypeSelectIndex"); }
		}

		internal List<string> ReplaceDbTypeItemList
		{
			get { return this.GetValue<List<string>>("ReplaceDbTypeItemList"); }
			set { this.SetValue(value, "ReplaceDbTypeItemList"); }
		}

		/// <summary>
		/// A new builder is made for each confirmed run, so the log box shows only the latest run's
		/// messages.
		/// </summary>
		StringBuilder sbLog = new StringBuilder();

		internal FormReplaceDbModel()
		{
			// The item order is significant: doFindOrReplace reads index 0 as PRIMARY_DB only, 1
			// as MainBusinessDb only and 2 as both, so reordering this list changes which
			// databases are touched.
			ReplaceDbTypeItemList = new List<string>() { "配置库", "运行库", "全部库" };
			ReplaceDbTypeSelectIndex = 0;
		}

		internal string lb_dbText
		{
			get { return this.GetValue<string>("lb_dbText"); }
			set { this.SetValue(value, "lb_dbText"); }
		}

		internal void Load()
		{
			if (EV.CurProject == null)
			{
				lb_dbText = "没有项目";
				return;
			}
			lb_dbText = $"{EV.CurProject.Name} {EV.CurProject.Title}";
		}

		internal string thisText
		{
			get { return this.GetValue<string>("thisText"); }
			set { this.SetValue(value, "thisText"); }
		}

		internal string txt_oldText
		{
			get { return this.GetValue<string>("txt_oldText"); }
			set { this.SetValue(value, "txt_oldText"); }
		}

		internal string txt_newText
		{
			get { return this.GetValue<string>("txt_newText"); }
			set { this.SetValue(value, "txt_newText"); }
		}

		private void FromLogWriter(LogType logType, string Msg, int percent)
		{
			sbLog.AppendLine(Msg);
			thisText = sbLog.ToString();
		}


		internal void closeWin(Window win)
		{
			win.Close();
		}

		internal void cb_ReplaceDbType_SelectedIndexChanged(object win, object e)
		{ }

		private void findWin(Window win)
		{
			doFindOrReplace(win, true);
		}
		private void saveWin(Window win)
		{
			doFindOrReplace(win, false);
		}

		private void doFindOrReplace(Window win, bool isfind)
		{
			if (EV.CurProject == null)
			{
				MessageBox.Show("没有可以替换的项目");
				return;
			}

			if (string.IsNullOrEmpty(txt_oldText))
			{
				MessageBox.Show("被替换的字符串不能为空");
				return;
			}

			// res starts as true so that Find skips the dialog. For Replace, a null answer returns
			// quietly, only a boolean true goes on, and any other answer falls through and does
			// nothing.
			object res = true;
			if (!isfind)
			{
				string title = ReplaceDbTypeItemList[ReplaceDbTypeSelectIndex];
				res = MessageBox.ShowSync($"将在{title}数据库：" + lb_dbText + "中将" + txt_oldText + "替换成" + txt_newText + "，是否确认该操作？" + "点击关闭为取消替换,OK为确定替换！");
			}
			if (res == null)
			{
				return;
			}
			if (res is bool && (bool)res)
			{
				sbLog = new StringBuilder();
				// The dictionary holds a single pair. An empty replacement is allowed because only
				// the old text is checked. For example, index 2 with Replace confirmed makes two
				// ReplaceCfgDb calls with the same dic and msg.
				Dictionary<string, string> dic = new Dictionary<string, string>();
				dic.Add(txt_oldText, txt_newText);
				StringBuilder msg = new StringBuilder();
				if (ReplaceDbTypeSelectIndex == 0 || ReplaceDbTypeSelectIndex == 2)
				{
					ConfigDbReplaceTool.ReplaceCfgDb(EV.PRIMARY_DB, dic, msg, FromLogWriter, isfind);
				}

				if (ReplaceDbTypeSelectIndex == 1 || ReplaceDbTypeSelectIndex == 2)
				{
					ConfigDbReplaceTool.ReplaceCfgDb(EV.MainBusinessDb, dic, msg, FromLogWriter, isfind);
				}
				MessageBox.Show("操作完成！");
			}
		}
	}
}
