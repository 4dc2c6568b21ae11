/*
 * A print dialog window paired with a view model: the window is built in code, and its controls
 * bind by property name to FormPrintModel and send their commands to it by method name. NewWin
 * creates the model, calls Load to fill the project label, and sets the model as both DataContext
 * and CommandContext. The find button and the confirmed replace path both go through
 * doFindOrReplace. That method passes a one-entry old-to-new dictionary to
 * ConfigDbReplaceTool.ReplaceCfgDb for the primary and/or business database chosen in the combo
 * box. Log messages come back through FromLogWriter into the multi-line text box.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CPF;
using CPF.Controls;
using CPF.Drawing;
using QuanoTec.Sys;
using QuanoTec.Util.Com;
using Global = QuanoTec.Sys.Global;
using QuanoTec.AppTools;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.plugin.drawing;
using com.jalvanix.ixritec.cpfcef;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

namespace QuanoTec.FormLib.Print
{
    /// <summary>
    /// 他可以替换XML数据库中的一些原始数据。
    /// 你打印的字符 如：aa=bb
    /// 你告诉我需要替换的字符串
    /// 点击确定打印
    /// </summary>
    internal class FormPrint : Window
    {
        /// <summary>
        /// Each row panel is placed by absolute MarginTop (20, 60, 100, 140), and the binding and
        /// command strings must match FormPrintModel member names exactly. The buttons pass the
        /// window itself as the command parameter, so model methods such as closeWin can act on it.
        /// </summary>
        protected override void InitializeComponent()
        {

            LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css");
            this.Title = "打印";
            this.Width = 750;
            this.Height = 400;
            this.Background = null;
            Children.Add(new WindowFrame(this,
                new Panel()
                {
                     Width = "100%",
                     Height = "100%",
                    Children =
                    {
                        //当前项目选择
                        new Panel()
                        {
                            MarginLeft = 19,
                            MarginTop = 20,
                            Classes = "oneLine",
                            IsGroup=true,
                            Children =
                            {
                                new TextBlock(){
                                    Classes="label",
                                    MarginLeft=7,
                                    Text="当前项目"
                                },
                                new TextBlock(){
                                    Width=258,
                                    MarginLeft = 107,
                                    Bindings =
                                    {
                                        { nameof(TextBlock.Text), "lb_dbText" }
                                    }
                                },
                            },
                            Height=38,
                            Width=650
                        },
                        new Panel()
                        {
                            MarginLeft = 19,
                            MarginTop = 60,
                            Classes = "oneLine",
                            IsGroup=true,
                            Children =
                            {
                                new TextBlock()
                                {
                                     Classes="label",
                                     MarginLeft=7,
                                     Text="打印前"
                                },
                                new TextBox()
                                {
                                    Height=30,
                                    Classes="singleLine,textBox",
                                    Width=258,
                                    MarginLeft = 107,
                                    Bindings =
                                    {
                                        { nameof(TextBox.Text), "txt_oldText" }
                                    }
                                }
                            },
                            Height=38,
                            Width=650
                        },
                        new Panel()
                        {
                            MarginLeft = 19,
                            MarginTop = 100,
                            Classes = "oneLine",
                            IsGroup=true,
                            Children =
                            {
                                new TextBlock()
                                {
                                     Classes="label",
                                     MarginLeft=7,
                                     Text="打印后"
                                },
                                new TextBox()
                                {
                                    Height=30,
                                    Classes="singleLine,textBox",
                                    Width=258,
                                    MarginLeft = 107,
                                    Bindings =
                                    {
                                        { nameof(TextBox.Text), "txt_newText" }
                                    }
                                }
                            },
                            Height=38,
                            Width=650
                        },
                        new Panel()
                        {
                            MarginLeft = 19,
                            MarginTop = 140,
                            Classes = "oneLine",
                            IsGroup=true,
                            Children =
                            {
                                new TextBlock()
                                {
                                     Classes="label",
                                     MarginLeft=7,
                                     Text="打印库"
                                },
                                new ComboBox()
                                {
                                     Height=30,
                                     Width=258,
                                     MarginLeft = 107,
                                     Bindings =
                                     {
                                         { nameof(ComboBox.Items), "PrintTypeItemList", null, BindingMode.OneWay },
                                         { nameof(ComboBox.SelectedIndex), "PrintTypeSelectIndex" }
                                     },
                                     Commands =
                                     {
                                         { nameof(ComboBox.SelectionChanged), "cb_PrintType_SelectedIndexChanged", null, CommandParameter.EventSender, CommandParameter.EventArgs }
                                     }
                                }

                            },
                            Height=38,
                            Width=650
                        },

                        new TextBox()
                        {
                            Height=110,
                            MarginTop=180,
                            Width=650,
                            WordWarp=true,
                             MarginLeft = 19,
                            Bindings =
                            {
                                { nameof(TextBox.Text), "thisText" }
                            }
                        },
                        new Button()
                        {
                            Commands =
                            {
                                { nameof(Button.Click), "saveWin", null, this }
                            },
                            Classes="primary",
                            Height=34,
                            Width=89,
                            MarginLeft = 311,
                            MarginTop = 310,
                            Content="打印"
                        },
                        new Button()
                        {
                            Commands =
                            {
                                { nameof(Button.Click), "findWin", null, this }
                            },
                            MarginLeft = 435,
                            MarginTop = 310,
                            Height=34,
                            Width=89,
                            Content="查找"
                        },
                        new Button()
                        {
                            Commands =
                            {
                                { nameof(Button.Click), "closeWin", null, this }
                            },
                            MarginLeft = 556,
                            MarginTop = 310,
                            Height=34,
                            Width=89,
                            Content="关闭"
                        },
                    }
                }
                ));
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
        }

        /// <summary>
        /// Load runs before the window exists, so lb_dbText is already set when the label binds;
        /// the same model instance serves both the bindings and the string-named commands.
        /// </summary>
        internal static FormPrint NewWin()
        {
            FormPrintModel model = new FormPrintModel();
            model.Load();
            return new FormPrint() { DataContext = model, CommandContext = model };
        }
    }

    class FormPrintModel : CPF.CpfObject
    {
        /// <summary>
        /// Index into PrintTypeItemList, where 0, 1 and 2 decide which databases doFindOrReplace
        /// touches.
        /// </summary>
        internal int PrintTypeSelectIndex { get { return GetValue<int>(); } set { SetValue(value); } }
        internal List<string> PrintTypeItemList { get { return GetValue<List<string>>(); } set { SetValue(value); } }
        /// <summary>
        /// Collects log lines for thisText; doFindOrReplace replaces it with a new builder on each
        /// confirmed run, so the box shows only the latest run.
        /// </summary>
        StringBuilder sbLog = new StringBuilder();
        internal FormPrintModel()
        {
            // Entry order matters: doFindOrReplace treats index 0 as the primary database, 1 as
            // the business database and 2 as both.
            PrintTypeItemList = new List<string>() { "配置库", "运行库", "全部库" };
            PrintTypeSelectIndex = 0;
        }

        #region 属性

        /// <summary>
        /// 当前数据库文件
        /// </summary>
        internal string lb_dbText { get { return GetValue<string>(); } set { SetValue(value); } }

        /// <summary>
        /// 日志输出
        /// </summary>
        internal string thisText { get { return GetValue<string>(); } set { SetValue(value); } }

        /// <summary>
        /// 被替换的字符串
        /// </summary>
        internal string txt_oldText { get { return GetValue<string>(); } set { SetValue(value); } }

        /// <summary>
        /// 替换后的字符串
        /// </summary>
        internal string txt_newText { get { return GetValue<string>(); } set { SetValue(value); } }

        #endregion

        #region 供界面个性化需求的函数

        /// <summary>
        /// 基础信息加载
        /// </summary>
        internal void Load()
        {
            // With no current project the label shows a placeholder and the name and title lookup
            // below is skipped.
            if (Global.AppEnvironment.CurProject == null)
            {
                this.lb_dbText = "没有项目";
                return;
            }
            this.lb_dbText = Global.AppEnvironment.CurProject.Name + " " + Global.AppEnvironment.CurProject.Title;

        }

        /// <summary>
        /// Callback handed to ReplaceCfgDb; logType and percent are ignored, and each message is
        /// appended before the whole accumulated text is republished to the bound text box.
        /// </summary>
        void FromLogWriter(LogType logType, string Msg, int percent)
        {
            sbLog.AppendLine(Msg);
            this.thisText = sbLog.ToString();

        }

        #endregion

        internal void closeWin(Window win)
        {
            win.Close();
        }

        internal void cb_PrintType_SelectedIndexChanged(object win, object e)
        {
        }

        /// <summary>
        /// Find shares the replace path with isfind true, which skips the confirmation dialog.
        /// </summary>
        void findWin(Window win)
        {
            doFindOrReplace(win, true);
        }

        /// <summary>
        /// 保存.
        /// </summary>
        /// <param name="win">窗体.</param>
        void saveWin(Window win)
        {

            var PrinterName = "Microsoft XPS Document Writer";
            string strFlg = "EnumPrinters";
            if (strFlg == "EnumPrinters")
            {
                var list = PrinterHelper.GetPrinterNames();
                var res1 = string.Join(',', list.ToArray());

                return;
            }
            if (strFlg == "EnumPrintersWin")
            {
                return;
            }
            if (strFlg == "GetDeaultPrinterName")
            {
                var result2 = PrinterHelper.GetDeaultPrinterName();

                return;

            }
            if (strFlg == "GDIIMG")
            {
                DrawingPrint(PrinterName);
                return;
            }
            if (strFlg == "pdfPrint")
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory + "demo.txt");
                path = @"C:\work\pp.pdf";
                if (PrinterHelper.SendFileToPrinter(PrinterName, @path))
                {
                    MessageBox.Show("文件已成功发送至打印队列！", "提示信息");
                }
            }
            else
            {
                var tslResult = PrinterHelper.SendStringToPrinter(PrinterName, "hello");
                if (tslResult)
                {
                    MessageBox.Show("文件已成功发送至打印队列！", "提示信息");
                }
            }
        }

        /// <summary>
        /// The array is pinned so the garbage collector cannot move it while its raw address is
        /// handed to SendBytesToPrinter. The finally block frees the pin even if sending throws.
        /// Only Win32Exception is caught and logged; other exceptions propagate after the handle is
        /// freed.
        /// </summary>
        private bool DrawingPrint(string szPrinterName)
        {
            byte[] BCodeTemp = this.DrawingInstence.GetVerificationCode("bcde");

            bool bSuccess = false; // Your success code  

            GCHandle handle = GCHandle.Alloc(BCodeTemp, GCHandleType.Pinned);

            try
            {
                IntPtr unmanagedPointer;
                int length = BCodeTemp.Length;
                unmanagedPointer = Marshal.UnsafeAddrOfPinnedArrayElement(BCodeTemp, 0);
                bSuccess = PrinterHelper.SendBytesToPrinter(szPrinterName, unmanagedPointer, length);

            }
            catch (Win32Exception ex)
            {
                PrinterHelper.WriteLog(ex.Message);
                bSuccess = false;
            }          
            finally
            {
                handle.Free();
            }

            return bSuccess;
        }


        /// <summary>
        /// Resolved lazily from HttpContextStatic on first access and cached; if the lookup yields
        /// no IDrawing the field stays null and the lookup is repeated next time.
        /// </summary>
        public IDrawing DrawingInstence
        {
            get
            {
                if (drawingInstence == null)
                    drawingInstence = HttpContextStatic.GetService(typeof(IDrawing)) as IDrawing;
                return drawingInstence;
            }
        }
        private IDrawing drawingInstence;

        /// <summary>
        /// 执行选中的数据库操作
        /// isfind为查找，否则确认后执行替换
        /// </summary>        
        /// <param name="win"></param>
        void doFindOrReplace(Window win, bool isfind)
        {
            if (Global.AppEnvironment.CurProject == null)
            {
                MessageBox.Show("没有可以打印的项目", null, null);
                return;
            }
            
            // Only the search text must be non-empty; txt_newText may be null or empty.
            if (this.txt_oldText == null || this.txt_oldText == "")
            {
                MessageBox.Show("被打印的字符串不能为空", null, null);
                return;
            }
                                    
            object res = true;
            // res starts as true, so a find proceeds directly while a replace needs the user's
            // answer.
            if (!isfind)
            {
                string targetPrint=this.PrintTypeItemList[this.PrintTypeSelectIndex];               

                res = MessageBox.ShowSync("将在" + targetPrint + "数据库：" + lb_dbText  + "中将" + txt_oldText + "打印成" + txt_newText + "，是否确认该操作？" 
                    + "点击关闭为取消打印,OK为确定打印！", null, null);
            }

            // Only a boxed true from ShowSync counts as consent; null or any other result cancels
            // without touching the databases.
            if (res != null && res is bool && (bool)res)
            {

                sbLog = new StringBuilder();
                Dictionary<string, string> dc = new Dictionary<string, string>();
                dc.Add(txt_oldText, txt_newText);
                StringBuilder sb = new StringBuilder();
                // For example, index 2 runs both calls in order, primary then business, sharing sb
                // and the log callback.
                if (PrintTypeSelectIndex == 0 || PrintTypeSelectIndex == 2) {
                    //配置库
                    ConfigDbReplaceTool.ReplaceCfgDb(Global.AppEnvironment.PRIMARY_DB, dc, sb, FromLogWriter, isfind);
                }
                if (PrintTypeSelectIndex == 1 || PrintTypeSelectIndex == 2)
                {
                    //运行库
                    ConfigDbReplaceTool.ReplaceCfgDb(Global.AppEnvironment.MainBusinessDb, dc, sb, FromLogWriter, isfind);
                }
                

                // Shown once after the selected calls return, whatever they found or changed.
                MessageBox.Show("操作完成！", null, null);
            }
        }

    }


}
