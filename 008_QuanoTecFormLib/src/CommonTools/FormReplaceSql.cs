/*
 * Builds a window where text typed in the upper box is passed through TmpTest.SqlToCamalCaseSingle
 * when the primary button is pressed, and the result is written into the lower box. NewWin creates
 * the model, runs Load to fill the project label, and sets the model as both DataContext and
 * CommandContext so bindings and commands resolve by name.
 */
using QuanoTec.Sys.Global;
using CPF.Controls;
using CPF.Drawing;
using CPF.Shapes;
using CPF;
using QuanoTec.AppTools;
using QuanoTec.Util.Com;
using System;
using QuanoTec.Toolkit.Test;
using System.Threading;
using EV = QuanoTec.Sys.Global.AppEnvironment;

namespace QuanoTec.FormLib.CommonTools
{
	internal class FormReplaceSql : Window
	{
		protected override void InitializeComponent()
		{
			this.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css", false);

			this.Title = "Sql替换";
			this.Width = (CPF.FloatField)750;
			this.Height = (CPF.FloatField)400;
			this.Background = null;
			CPF.UIElementCollection s = this.Children;
			FormReplaceSql @as = this;
			CPF.Controls.Panel e = new CPF.Controls.Panel();
            e.Width = (CPF.FloatField)"100%";
            e.Height = (CPF.FloatField)"100%";
			CPF.UIElementCollection by = e.Children;
			CPF.Controls.Panel dc = new CPF.Controls.Panel();
            dc.MarginLeft = (CPF.FloatField)19;
            dc.MarginTop = (CPF.FloatField)20;
            dc.Classes = (CPF.Classes)"oneLine";
			dc.IsGroup = true;
			CPF.UIElementCollection di = dc.Children;
			CPF.Controls.TextBlock @do = new CPF.Controls.TextBlock();
            @do.Classes = (CPF.Classes)"label";
            @do.MarginLeft = (CPF.FloatField)7;
			@do.Text = "当前项目";
			di.Add<CPF.Controls.TextBlock>(@do);
			CPF.UIElementCollection fb = dc.Children;
			CPF.Controls.TextBlock fc = new CPF.Controls.TextBlock();
            fc.Width = (CPF.FloatField)258;
            fc.MarginLeft = (CPF.FloatField)107;
            fc.Bindings.Add("Text", "lb_dbText", null, 0, null, null, null, null);
			fb.Add<CPF.Controls.TextBlock>(fc);
            dc.Height = (CPF.FloatField)38;
            dc.Width = (CPF.FloatField)650;
			by.Add<CPF.Controls.Panel>(dc);
			CPF.UIElementCollection fd = e.Children;
			CPF.Controls.Panel fe = new CPF.Controls.Panel();
            fe.MarginLeft = (CPF.FloatField)19;
            fe.MarginTop = (CPF.FloatField)60;
            fe.Classes = (CPF.Classes)"oneLine";
			fe.IsGroup = true;
			CPF.UIElementCollection ff = fe.Children;
			CPF.Controls.TextBlock fg = new CPF.Controls.TextBlock();
            fg.Classes = (CPF.Classes)"label";
            fg.MarginLeft = (CPF.FloatField)7;
			fg.Text = "替换前";
			ff.Add<CPF.Controls.TextBlock>(fg);
			CPF.UIElementCollection fh = fe.Children;
			CPF.Controls.TextBox fi = new CPF.Controls.TextBox();
            fi.Height = (CPF.FloatField)110;
            fi.Classes = (CPF.Classes)"singleLine,textBox";
			fi.WordWarp = true;
            fi.Width = (CPF.FloatField)500;
            fi.MarginLeft = (CPF.FloatField)107;
            fi.Bindings.Add("Text", "txt_oldText", null, 0, null, null, null, null);
			fh.Add<CPF.Controls.TextBox>(fi);
            fe.Height = (CPF.FloatField)118;
            fe.Width = (CPF.FloatField)650;
			fd.Add<CPF.Controls.Panel>(fe);
			CPF.UIElementCollection fj = e.Children;
			CPF.Controls.Panel fk = new CPF.Controls.Panel();
            fk.MarginLeft = (CPF.FloatField)19;
            fk.MarginTop = (CPF.FloatField)180;
            fk.Classes = (CPF.Classes)"oneLine";
			fk.IsGroup = true;
			CPF.UIElementCollection fl = fk.Children;
			CPF.Controls.TextBlock fm = new CPF.Controls.TextBlock();
            fm.Classes = (CPF.Classes)"label";
            fm.MarginLeft = (CPF.FloatField)7;
			fm.Text = "替换后";
			fl.Add<CPF.Controls.TextBlock>(fm);
			CPF.UIElementCollection fn = fk.Children;
			CPF.Controls.TextBox fo = new CPF.Controls.TextBox();
            fo.Height = (CPF.FloatField)110;
            fo.Classes = (CPF.Classes)"singleLine,textBox";
            fo.Width = (CPF.FloatField)500;
			fo.WordWarp = true;
            fo.MarginLeft = (CPF.FloatField)107;
            fo.Bindings.Add("Text", "txt_newText", null, 0, null, null, null, null);
			fn.Add<CPF.Controls.TextBox>(fo);
            fk.Height = (CPF.FloatField)118;
            fk.Width = (CPF.FloatField)650;
			fj.Add<CPF.Controls.Panel>(fk);
			CPF.UIElementCollection fp = e.Children;
			CPF.Controls.TextBlock fq = new CPF.Controls.TextBlock();
            fq.MarginBottom = (CPF.FloatField)50;
            fq.Bindings.Add("Text", "thisText", null, 0, null, null, null, null);
			fp.Add<CPF.Controls.TextBlock>(fq);
			CPF.UIElementCollection fr = e.Children;
			CPF.Controls.Button l = new CPF.Controls.Button();
            l.Commands.Add("Click", "saveWin", null, new object[]{this});
            l.Classes = (CPF.Classes)"primary";
            l.Height = (CPF.FloatField)34;
            l.Width = (CPF.FloatField)89;
            l.MarginLeft = (CPF.FloatField)411;
            l.MarginTop = (CPF.FloatField)310;
            l.Content = "替换";
			fr.Add<CPF.Controls.Button>(l);
			CPF.UIElementCollection fs = e.Children;
			l = new CPF.Controls.Button();
            l.Commands.Add("Click", "closeWin", null, new object[]{this});
            l.MarginLeft = (CPF.FloatField)556;
            l.MarginTop = (CPF.FloatField)310;
            l.Height = (CPF.FloatField)34;
            l.Width = (CPF.FloatField)89;
            l.Content = "关闭";
			fs.Add<CPF.Controls.Button>(l);
			s.Add<CPF.Controls.WindowFrame>(new WindowFrame(this,e));
			bool designMode = this.DesignMode;
		}
		protected override void OnInitialized()
		{
			base.OnInitialized();
		}
		internal static FormReplaceSql NewWin()
		{
			FormReplaceSqlModel vm = new FormReplaceSqlModel();
			vm.Load();
			FormReplaceSql win = new FormReplaceSql()
			{
				DataContext = vm,
				CommandContext = vm
			};
			return win;
		}
	}

	internal class FormReplaceSqlModel : CPF.CpfObject
	{

		internal FormReplaceSqlModel()
		{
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
			thisText = Msg;
			Thread.Sleep(1);
		}


		internal void closeWin(Window win)
		{
			win.Close();
		}

		/// <summary>
		/// Needs an open project and non-empty old text. It then overwrites txt_newText, which the
		/// lower box is bound to, so anything typed there is replaced.
		/// </summary>
		private void saveWin(Window win)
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

			txt_newText = TmpTest.SqlToCamalCaseSingle(txt_oldText);
		}
	}
}
