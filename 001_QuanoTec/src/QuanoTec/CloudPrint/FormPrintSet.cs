/*
 * A dialog for choosing the default printer and editing the WebSocket listening host, port and
 * connection key. NewWin fills a FormPrintSetModel from the app-wide print settings and makes it
 * both the data context and the command context. The layout then finds model members by name:
 * bindings use names such as "listeningHost", and clicks call "saveWin" or "closeWin" with the
 * window as the parameter. saveWin checks the fields, writes them into the shared settings, saves
 * them and closes the window.
 */
using CPF;
using CPF.Controls;
using System;
using System.Collections.Generic;
using System.Text;
using QuanoTec.CloudPrint.Print;
using com.jalvanix.ixritec.appcom.winapp.browser;
using com.jalvanix.ixritec.cpfcef;

namespace QuanoTec.CloudPrint
{
    /// <summary>
    /// 对话框窗口
    /// 请在 FormPrintSet 内编写窗口代码
    /// </summary>
    class FormPrintSet : Window
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public FormPrintSet()
        {
        }

        /// <summary>
        /// Load runs before the window is built, so the bindings find the printer list, the
        /// selection and the text values already set.
        /// </summary>
        internal static FormPrintSet NewWin()
        {
            FormPrintSetModel model = new FormPrintSetModel();
            model.Load();
            return new FormPrintSet() { DataContext = model, CommandContext = model };
        }

        /// <summary>
        /// 加载 FormPrintSet 窗口的时候发生
        /// </summary>
        protected override void InitializeComponent()
        {
            LoadStyleFile("res://QuanoTec.CloudPrint/Stylesheet1.css", false);
            Title = "打印设置"; Width = 750; Height = 300; Background = null;
            Children.Add(new WindowFrame(this,
                new Panel()
                {
                    Width = "100%", Height = "100%", Children =
                    {
                        new Panel()
                        {
                            MarginLeft = 19, MarginTop = 20, Classes = "oneLine", IsGroup = true, Children =
                            {
                                new TextBlock() { Classes = "label", MarginLeft = 7, Text = "打印机" },
                                new ComboBox()
                                {
                                    Height = 30, Width = 258, MarginLeft = 107, Bindings =
                                    {
                                        { "Items", "PrintSetTypeItemList", null, BindingMode.OneWay },
                                        { "SelectedIndex", "PrintSetTypeSelectIndex" }
                                    },
                                    Commands =
                                    {
                                        { "SelectionChanged", "cb_PrintSetType_SelectedIndexChanged", null, CommandParameter.EventSender, CommandParameter.EventArgs }
                                    }
                                },
                                new TextBlock() { Classes = "label", MarginLeft = 380, Text = "选择设置打印机" }
                            },
                            Height = 38, Width = 650
                        },
                        new Panel()
                        {
                            MarginLeft = 19, MarginTop = 60, Classes = "oneLine", IsGroup = true, Children =
                            {
                                new TextBlock() { Classes = "label", MarginLeft = 7, Text = "监听主机" },
                                new TextBox()
                                {
                                    Height = 30, Classes = "singleLine,textBox", Width = 258, MarginLeft = 107, Bindings =
                                    {
                                        { "Text", "listeningHost" }
                                    }
                                },
                                new TextBlock() { Classes = "label", MarginLeft = 380, Text = "WebSocket监听的主机地址，可以是ip或者域名" }
                            },
                            Height = 38, Width = 650
                        },
                        new Panel()
                        {
                            MarginLeft = 19, MarginTop = 100, Classes = "oneLine", IsGroup = true, Children =
                            {
                                new TextBlock() { Classes = "label", MarginLeft = 7, Text = "监听端口" },
                                new TextBox()
                                {
                                    Height = 30, Classes = "singleLine,textBox", Width = 258, MarginLeft = 107, Bindings =
                                    {
                                        { "Text", "listeningPort" }
                                    }
                                },
                                new TextBlock() { Classes = "label", MarginLeft = 380, Text = "WebSocket监听的端口号" }
                            },
                            Height = 38, Width = 650
                        },
                        new Panel()
                        {
                            MarginLeft = 19, MarginTop = 140, Classes = "oneLine", IsGroup = true, Children =
                            {
                                new TextBlock() { Classes = "label", MarginLeft = 7, Text = "连接密钥" },
                                new TextBox()
                                {
                                    Height = 30, Classes = "singleLine,textBox", Width = 258, MarginLeft = 107, Bindings =
                                    {
                                        { "Text", "connectionTocken" }
                                    }
                                },
                                new TextBlock() { Classes = "label", MarginLeft = 380, Text = "连接密钥,客户端需要传入该密钥才能打印" }
                            },
                            Height = 38, Width = 650
                        },
                        new Button()
                        {
                            Commands =
                            {
                                { "Click", "saveWin", null, this }
                            },
                            Classes = "primary", Height = 34, Width = 89, MarginLeft = 435, MarginTop = 210, Content = "保存"
                        },
                        new Button()
                        {
                            Commands =
                            {
                                { "Click", "closeWin", null, this }
                            },
                            MarginLeft = 556, MarginTop = 210, Height = 34, Width = 89, Content = "关闭"
                        }
                    }
                }
            ));
        }

        protected override void OnInitialized()
        {
          
            base.OnInitialized();

            
        }

    }

    /// <summary>
    /// Each bound property stores its value through GetValue/SetValue under a string key that
    /// matches the binding path. If a property is renamed, its key string and the bindings in
    /// FormPrintSet must change with it.
    /// </summary>
    class FormPrintSetModel : CPF.CpfObject
    {
        internal int PrintSetTypeSelectIndex { get { return GetValue<int>("PrintSetTypeSelectIndex"); } set { SetValue(value, "PrintSetTypeSelectIndex"); } }
        internal List<string> PrintSetTypeItemList { get { return GetValue<List<string>>("PrintSetTypeItemList"); } set { SetValue(value, "PrintSetTypeItemList"); } }

        StringBuilder sbLog = new StringBuilder();
        internal FormPrintSetModel()
        {
        }

        /// <summary>
        /// Load sets this from ZmCefApp.Instance.CurPrintSettings. saveWin calls SaveSettingsConfig
        /// on it after writing the edited values through ZmCefApp.Instance.CurPrintSettings.
        /// </summary>
        public PrintSettings CurPrintSettings { get; set; }

        /// <summary>
        /// The selection falls back in order: the saved default printer, then the system default
        /// printer, then index 0. For example, with printers ["A","B"], saved "C" and system
        /// default "B", the index becomes 1. An empty list still gets index 0.
        /// </summary>
        internal void Load()
		{
            List<String> printerNameList = PrinterHelper.GetPrinterNames();
            this.PrintSetTypeItemList = printerNameList;
            this.CurPrintSettings = ZmCefApp.Instance.CurPrintSettings;
            this.listeningHost = CurPrintSettings.ListeningHost;
            // The port is held as a string so the text box can contain any input until saveWin
            // validates it.
            this.listeningPort = "" + CurPrintSettings.ListeningPort;
            this.connectionTocken = CurPrintSettings.ConnectionTocken;

            String defaultPrinter = CurPrintSettings.DefaultPrinter;
            int nIndex = printerNameList.IndexOf(defaultPrinter);
            if( nIndex >= 0) {
                PrintSetTypeSelectIndex = nIndex;
                return;
            }
            String sysDeafulePrinter = PrinterHelper.GetDeaultPrinterName();
            int nIndex2 = printerNameList.IndexOf(sysDeafulePrinter);
            if( nIndex2 >= 0)
            {
                PrintSetTypeSelectIndex = nIndex2;
                return;
            }
            PrintSetTypeSelectIndex = 0;
        }

        internal String listeningHost { get { return GetValue<string>("listeningHost"); } set { SetValue(value, "listeningHost"); } }
        internal String listeningPort { get { return GetValue<string>("listeningPort"); } set { SetValue(value, "listeningPort"); } }
        internal String connectionTocken { get { return GetValue<string>("connectionTocken"); } set { SetValue(value, "connectionTocken"); } }

        internal void closeWin(Window win)
        {
            win.Close();
        }


        internal void cb_PrintSetType_SelectedIndexChanged(object win, object e)
        {
        }


        
        /// <summary>
        /// Each failed check shows a message and returns before any setting is touched. The port
        /// must parse as an int in 1..65535: "abc" fails parsing, "70000" is too large and "0" is
        /// too small.
        /// </summary>
        private void saveWin(Window win)
        {
            if(string.IsNullOrEmpty(listeningHost))
            {
                MessageBox.Show("监听主机不能为空");
                return;
            }
            if (string.IsNullOrEmpty(listeningPort))
            {
                MessageBox.Show("监听端口不能为空");
                return;
            }
            int nPort = 0;
            if(!int.TryParse(listeningPort,out nPort))
            {
                MessageBox.Show("监听端口需要是数字");
                return;
            }
            if (nPort > 65535)
            {
                MessageBox.Show("监听端口过大");
                return;
            }
            if (nPort < 1)
            {
                MessageBox.Show("监听端口过小");
                return;
            }

            if (string.IsNullOrEmpty(connectionTocken))
            {
                MessageBox.Show("连接密钥不能为空");
                return;
            }




            //配置修改
            ZmCefApp.Instance.CurPrintSettings.ListeningHost = listeningHost;
            ZmCefApp.Instance.CurPrintSettings.ListeningPort = nPort;
            // The range check covers an index of -1 (no selection) or one past the list. In either
            // case the saved default printer is left unchanged.
            if (PrintSetTypeSelectIndex >= 0 && PrintSetTypeSelectIndex < PrintSetTypeItemList.Count)
            {
                ZmCefApp.Instance.CurPrintSettings.DefaultPrinter = PrintSetTypeItemList[PrintSetTypeSelectIndex];
            }
            ZmCefApp.Instance.CurPrintSettings.ConnectionTocken = connectionTocken;
            CurPrintSettings.SaveSettingsConfig();
            MessageBox.ShowSync("保存设置成功，重新启动程序生效！");
            closeWin(win);
        }
    }
}
