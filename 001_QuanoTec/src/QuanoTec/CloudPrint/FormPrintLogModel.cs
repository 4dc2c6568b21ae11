/*
 * Backs a print-log window and its detail dialog. The view model fills parallel display/id lists
 * for print type and status, then loads either one day's logged tasks from a dated index file or a
 * snapshot of the live wait queue. It filters those tasks and wraps each in a row model for
 * binding. The Load lists must exist before any query, since binding a row reads them to turn ids
 * into text. The detail button reloads the full task file before showing the dialog, whose text
 * boxes bind by name to the row model's properties.
 */
using System;
using System.Collections.Generic;

using QuanoTec.CloudPrint.Print;

using CPF;
using CPF.Drawing;
using CPF.Styling;
using CPF.Shapes;
using CPF.Controls;
using static System.Net.Mime.MediaTypeNames;
using System.IO;
using System.Diagnostics;
using com.jalvanix.ixritec.appcom.winapp.browser;
using static System.Net.WebRequestMethods;



namespace QuanoTec.CloudPrint
{
    internal class FormPrintLogModel : CPF.CpfObject
    {

        /// <summary>
        /// Two parallel lists, where display entry i labels id i; index 0 pairs with 1000, which
        /// the filter treats as "every type". searchWin indexes printTypeList with
        /// tabMainSelectedIndex, so the tab order must follow this list's order.
        /// </summary>
        internal void InitPrintTaskListModel() {
            List<string> displayList = new List<string>();
            displayList.Add("全部");
            displayList.Add("html打印");
            displayList.Add("配置打印");
            displayList.Add("组合打印");
            displayList.Add("文本打印");
            displayList.Add("pdfBase64打印");
            displayList.Add("pdfUrl配置打印");
            displayList.Add("图片Base64打印");
            displayList.Add("图片Url打印");
            printTypeDisplayList = displayList;
            List<int> idList = new List<int>();
            idList.Add(1000);
            idList.Add((int)PrintTaskType.HtmlPrint);
            idList.Add((int)PrintTaskType.ConfigPrint);
            idList.Add((int)PrintTaskType.CombinePrint);
            idList.Add((int)PrintTaskType.TextPrint);
            idList.Add((int)PrintTaskType.PdfBase64Print);
            idList.Add((int)PrintTaskType.PdfUrlPrint);
            idList.Add((int)PrintTaskType.ImgBase64Print);
            idList.Add((int)PrintTaskType.ImgUrlPrint);
            printTypeList = idList;
        }

        /// <summary>
        /// Linear search for the id's position. An id not in the list leaves selectIndex at 0, so
        /// it shows the label paired with 1000 rather than failing.
        /// </summary>
        private string GetPrintTypeText(int printType)
        {
            int selectIndex = 0;
            for (int i = 0; i < printTypeList.Count; i++)
            {
                if (printTypeList[i] == printType) {
                    selectIndex = i;
                    break;
                }
            }
            return printTypeDisplayList[selectIndex];
        }

        internal List<string> printTypeDisplayList { get; set; }

        internal List<int> printTypeList { get; set; }

        /// <summary>
        /// When null, SelectPrintLogList falls back to today's date.
        /// </summary>
        internal DateTime? selectedDate { get; set; }


        /// <summary>
        /// Same parallel layout as the type lists. Index 0 is 1000, meaning any status, and index 1
        /// is Init.
        /// </summary>
        internal void InitPrintStatusListModel()
        {
            List<string> displayList = new List<string>();
            displayList.Add("全部");
            displayList.Add("打印排队中");
            displayList.Add("开始打印");
            displayList.Add("打印执行");
            displayList.Add("打印成功");
            displayList.Add("打印失败");
            printStatusDisplayList = displayList;

            List<int> idlist = new List<int>();
            idlist.Add(1000);
            idlist.Add((int)PrintTaskStatus.Init);
            idlist.Add((int)PrintTaskStatus.Start);
            idlist.Add((int)PrintTaskStatus.Exec);
            idlist.Add((int)PrintTaskStatus.Success);
            idlist.Add((int)PrintTaskStatus.Error);
            this.printStatusList = idlist;
        }

        private string GetPrintStatusText(int printStatus)
        {
            int selectIndex = 0;
            for (int i = 0; i < printStatusList.Count; i++)
            {
                if (printStatusList[i] == printStatus)
                {
                    selectIndex = i;
                    break;
                }
            }
            return printStatusDisplayList[selectIndex];
        }


        internal List<string> printStatusDisplayList { get; set; }

        internal List<int> printStatusList { get; set; }

        /// <summary>
        /// An index into printStatusList and printStatusDisplayList, not a status value.
        /// </summary>
        internal int printStatusSelectedIndex { get; set; }

        internal List<string> searchTypeDisplayList { get; set; }

        internal int searchTypeSelectedIndex { get; set; }

        /// <summary>
        /// Visible only for search type 0, the logged-data mode; any other index collapses it.
        /// Recomputed whenever searchTypeSelectedIndex changes.
        /// </summary>
        [Computed(nameof(searchTypeSelectedIndex))]
        internal Visibility searchTypeVisibility
        {
            get
            {
                if (searchTypeSelectedIndex != 0)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }


        /// <summary>
        /// Index 0 reads logged tasks and index 1 reads the wait queue; matches the searchType &gt;
        /// 0 test in SelectPrintLogList.
        /// </summary>
        internal void searchTypeListModel() 
        {
            List<string> displayList = new List<string>();
            displayList.Add("已经打印数据");
            displayList.Add("排队待打印数据");
            searchTypeDisplayList = displayList;
            searchTypeSelectedIndex = 0;
        }

        /// <summary>
        /// Order matters: the lists must be built before the first query, because BindPrintLog
        /// resolves type and status text through them. The first query is logged data for today
        /// with every type and status (1000, 1000).
        /// </summary>
        internal void Load()
        {
            searchTypeListModel();

            InitPrintTaskListModel();

            InitPrintStatusListModel();

            SelectPrintLogList(0, DateTime.Now.Date, 1000, 1000);

        }

        private void FormPrintLogLoad()
        {

        }

        internal Collection<FormPrintLogDetailModel> PrintLogList { get; set; }

        /// <summary>
        /// Builds a new collection on each call and replaces PrintLogList as a whole. An empty
        /// result sets it to null, not to an empty collection.
        /// </summary>
        private void BindPrintLog(List<PrintTaskIndex> taskList)
        {
            Collection<FormPrintLogDetailModel> newList = new Collection<FormPrintLogDetailModel>();
            foreach (PrintTaskIndex sysProject in taskList)
            {
                FormPrintLogDetailModel newItem = new FormPrintLogDetailModel()
                {
                    userTitle = sysProject.userTitle,
                    PrintLogParams = "",
                    printTypeText = GetPrintTypeText((int)sysProject.printType),
                    printStatusText = GetPrintStatusText((int)sysProject.printStatus),
                    printMessage = sysProject.printMessage,
                    dateTime = sysProject.dateTime.ToString(),
                    taskId = sysProject.taskId
                };
                // Keeps the source index so the PDF, detail and down handlers can reach its date,
                // taskId and printerName.
                newItem.sysPrintLog = sysProject;

                newItem.printType = (int)sysProject.printType;
                newItem.printStatus = (int)sysProject.printStatus;
                newItem.printerName = sysProject.printerName;

                newList.Add(newItem);
            }
            if (newList.Count > 0)
            {
                PrintLogList = newList;
            }
            else 
            {
                PrintLogList = null;
            }
        }

        internal void tabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        internal void printStatusSelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Queue mode forces status index 1 (Init), matching what the queue holds. Logged mode
        /// resets the date to today.
        /// </summary>
        internal void searchTypeSelectedIndexChanged(object sender, EventArgs e)
        {
            if (searchTypeSelectedIndex == 0)
            {
                selectedDate = DateTime.Now.Date;
            }
            else if (searchTypeSelectedIndex == 1) {
                //只可以看排队中待打印
                printStatusSelectedIndex = 1;
            }
        }

        /// <summary>
        /// Turns the selected indices into ids through the parallel lists. Example: tab 2 and
        /// status index 4 give ConfigPrint and Success.
        /// </summary>
        internal void searchWin(Window win)
        {
            int searchType = searchTypeSelectedIndex;
            int printType = printTypeList[tabMainSelectedIndex];
            DateTime? searchDate = selectedDate;
            int printStatus = printStatusList[printStatusSelectedIndex];
            SelectPrintLogList(searchType, searchDate, printType, printStatus);
        }

        internal int tabMainSelectedIndex { get; set; }


        /// <summary>
        /// searchType 0 reads the index file for a day, and anything greater reads the in-memory
        /// wait queue.
        /// </summary>
        private void SelectPrintLogList(int searchType, DateTime? searchDate, int printType, int printStatus)
        {
            if (searchType > 0)
            {
                //排队中待打印任务 
                PrintTask[] taskArray = ZmCefApp.Instance.PrintWaitTaskQueue.ToArray();
                List<PrintTaskIndex> indexArray = new List<PrintTaskIndex>();
                indexArray.AddRange(taskArray);
                // Status is passed as 1000, so queue items are filtered by type only and the
                // status selection is ignored here.
                List<PrintTaskIndex> indexListResult = FilterByTypeStatus(indexArray, printType, 1000);
                BindPrintLog(indexListResult);
            }
            else
            {
                DateTime findDate = DateTime.Now.Date;
                if (searchDate != null && searchDate.HasValue)
                {
                    findDate = searchDate.Value.Date;
                }
                // Each day's index file is keyed by the date formatted as yyyyMMdd.
                PrintTaskIndexConfig sysPtIndex = TaskLogFile.LoadIndexFile(findDate.ToString("yyyyMMdd"));
                List<PrintTaskIndex> indexListResult = FilterByTypeStatus(sysPtIndex.IndexList, printType, printStatus);
                BindPrintLog(indexListResult);
            }
        }

        /// <summary>
        /// Type filtering keeps only items of the given printType. The value 1000 keeps items of
        /// every type.
        /// </summary>
        private List<PrintTaskIndex> FilterByTypeStatus(List<PrintTaskIndex> indexList,int printType, int printStatus)
        {
            List<PrintTaskIndex> result = new List<PrintTaskIndex>();
            foreach (var item in indexList)
            {
                // Any type id below 1000 requires an exact type match; 1000 or above keeps all
                // types.
                if (printType < 1000 && item.printType != (PrintTaskType)printType)
                {
                    continue;
                }
                if (printType == (int)PrintTaskType.ConfigPrint && item.printType == PrintTaskType.HtmlPrint)
                {
                    continue;
                }
                // The status filter applies only for values from Init up to, but not including,
                // 1000. For example, 1000 keeps every status.
                if (printStatus < 1000 && printStatus >= (int)PrintTaskStatus.Init)
                {
                    PrintTaskStatus ps = (PrintTaskStatus)printStatus;
                    if (item.printStatus != ps)
                    {
                        continue;
                    }
                }
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// Resolves the task's output file path and hands it to explorer.exe only if the file
        /// exists; otherwise it shows a message box.
        /// </summary>
        internal void btn_Pdf_Click(FormPrintLogDetailModel project, FormPrintLog win)
        {
            PrintTaskIndex printTask = project.sysPrintLog;
            string pdfFilePath = ZmCefApp.Instance.GetPrintTaskFilePath(printTask);
            if (System.IO.File.Exists(pdfFilePath))
            {
                System.Diagnostics.Process.Start("explorer.exe", pdfFilePath);
            }
            else
            {
                MessageBox.Show($"文件不存在！",null,null);
            }
        }

        /// <summary>
        /// Loads the full task from the day's log file using the row's date (as yyyyMMdd) and
        /// taskId. It copies the payload and config onto the row model so the dialog's bound text
        /// boxes show them. The same row model serves as data and command context, and the dialog
        /// is modal.
        /// </summary>
        internal void btn_Detail_Click(FormPrintLogDetailModel project, FormPrintLog win)
        {
            PrintTask printTask = TaskLogFile.LoadTaskFile(project.sysPrintLog.dateTime.ToString("yyyyMMdd"),project.sysPrintLog.taskId);
            project.printTask = printTask;
            project.printData = printTask.printData;
            project.printConfig = printTask.printConfig;
            FormPrintLogDetail win2 = new FormPrintLogDetail()
            {
                DataContext = project,
                CommandContext = project
            };
            win2.ShowDialog(null);
        }

        internal void btn_Down_Click(FormPrintLogDetailModel project, FormPrintLog win)
        {
            string printerName = project.sysPrintLog.printerName;

            System.Diagnostics.Process.Start("explorer.exe", printerName);
        }
    }




    /// <summary>
    /// Detail dialog with fixed-position rows. Each row is a label plus a text box bound by
    /// property name to FormPrintLogDetailModel, so renaming a model property breaks its binding
    /// silently.
    /// </summary>
    internal class FormPrintLogDetail : Window
    {
        /// <summary>
        /// The close button's command passes this window as its parameter, which closeWin then
        /// closes.
        /// </summary>
        protected override void InitializeComponent()
        {
            this.LoadStyleFile("res://QuanoTec.CloudPrint/Stylesheet1.css", false);

            this.Title = "打印详情";

            this.Width = 1200;
            this.Height = 675;

            this.Background = null;
            this.Children.Add(new WindowFrame(this,
            new Panel()
            {
                Width = "100%",
                Height = "100%",
                Children =
                {
                    new Panel() {
                        MarginLeft = 19,
                        MarginTop = 20,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock(){ Classes = "label", MarginLeft = 7, Text = "打印编号" },

                            new TextBox()
                            {
                                Height = 30,
                                Classes="singleLine,textBox",
                                Width = 258,
                                MarginLeft = 107,
                                Bindings = { { nameof(TextBox.Text), nameof(FormPrintLogDetailModel.taskId) } }
                            },

                        },
                        Height = 38,
                        Width = 650,
                    },

                    new Panel() {
                        MarginLeft = 19,
                        MarginTop = 60,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock(){ Classes = "label", MarginLeft = 7, Text = "打印机" },

                            new TextBox()
                            {
                                Height = 30,
                                Classes="singleLine,textBox",
                                Width = 258,
                                MarginLeft = 107,
                                Bindings = { { nameof(TextBox.Text), nameof(FormPrintLogDetailModel.printerName) } }
                            },

                        },
                        Height = 38,
                        Width = 650,
                    },

                    new Panel() {
                        MarginLeft = 19,
                        MarginTop = 100,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock(){ Classes = "label", MarginLeft = 7, Text = "打印类型" },

                            new TextBox()
                            {
                                Height = 30,
                                Classes="singleLine,textBox",
                                Width = 258,
                                MarginLeft = 107,
                                Bindings = { { nameof(TextBox.Text), nameof(FormPrintLogDetailModel.printTypeText) } }
                            },

                        },
                        Height = 38,
                        Width = 650,
                    },

                    new Panel() {
                        MarginLeft = 19,
                        MarginTop = 140,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock(){ Classes = "label", MarginLeft = 7, Text = "打印状态" },

                            new TextBox()
                            {
                                Height = 30,
                                Classes="singleLine,textBox",
                                Width = 258,
                                MarginLeft = 107,
                                Bindings = { { nameof(TextBox.Text), nameof(FormPrintLogDetailModel.printStatusText) } }
                            },

                        },
                        Height = 38,
                        Width = 650,
                    },

                    new Panel() {
                        MarginLeft = 19,
                        MarginTop = 180,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock(){ Classes = "label", MarginLeft = 7, Text = "打印消息" },

                            new TextBox()
                            {
                                Height = 30,
                                Classes="singleLine,textBox",
                                Width = 258,
                                MarginLeft = 107,
                                Bindings = { { nameof(TextBox.Text), nameof(FormPrintLogDetailModel.printMessage) } }
                            },

                        },
                        Height = 38,
                        Width = 650,
                    },

                    new Panel() {
                        MarginLeft = 19,
                        MarginTop = 220,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock(){ Classes = "label", MarginLeft = 7, Text = "创建时间" },

                            new TextBox()
                            {
                                Height = 30,
                                Classes="singleLine,textBox",
                                Width = 258,
                                MarginLeft = 107,
                                Bindings = { { nameof(TextBox.Text), nameof(FormPrintLogDetailModel.dateTime) } }
                            },
                            new TextBlock(){ Classes = "label", MarginLeft = 380, Text = "" },
                        },
                        Height = 38,
                        Width = 650,
                    },

                    new Panel() {
                        MarginLeft = 19,
                        MarginTop = 260,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock(){ Classes = "label", MarginLeft = 7, Text = "打印标题" },

                            new TextBox()
                            {
                                Height = 30,
                                Classes="singleLine,textBox",
                                Width = 258,
                                MarginLeft = 107,
                                Bindings = { { nameof(TextBox.Text), nameof(FormPrintLogDetailModel.userTitle) } }
                            },
                        },
                        Height = 38,
                        Width = 650,
                    },

                    new Panel() {
                        MarginLeft = 19,
                        MarginTop = 300,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock(){ Classes = "label", MarginLeft = 7, Text = "内容详情" },

                            new TextBox()
                            {
                                Height = 110,
                                WordWarp=true,
                                Width = 1000,
                                MarginLeft = 107,
                                Bindings = { { nameof(TextBox.Text), nameof(FormPrintLogDetailModel.printData) } }
                            },

                        },
                        Height = 118,
                        Width = 1150,
                    },
                    
                    new Panel() {
                        MarginLeft = 19,
                        MarginTop = 440,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock(){ Classes = "label", MarginLeft = 7, Text = "配置详情" },

                            new TextBox()
                            {
                                Height = 110,
                                WordWarp=true,
                                Width = 1000,
                                MarginLeft = 107,
                                Bindings = { { nameof(TextBox.Text), nameof(FormPrintLogDetailModel.printConfig) } }
                            },

                        },
                        Height = 118,
                        Width = 1150,
                    },

                    new Button()
                    {
                      Commands = { { nameof(Button.Click), nameof(FormPrintLogDetailModel.closeWin), null, this } },
                      MarginLeft = 556,
                      MarginTop= 580,
                      Height = 34,
                      Width = 89,
                      Content = "关闭",
                    },

                }
            }));
            _ = DesignMode;

        }

        protected override void OnInitialized()
        {
            base.OnInitialized();

        }

    }

    /// <summary>
    /// One log row. BindPrintLog fills the summary fields, and btn_Detail_Click fills printTask,
    /// printData and printConfig on demand.
    /// </summary>
    internal class FormPrintLogDetailModel : CPF.CpfObject
    {
        public PrintTask printTask { get; internal set; }

        internal string taskId { get; set; }

        internal string userTitle { get; set; }

        internal string dateTime { get; set; }

        internal int printType { get; set; }

        /// <summary>
        /// The PDF button shows only for tasks with Success status. It is recomputed when
        /// printStatus changes.
        /// </summary>
        [Computed(nameof(printStatus))]
        internal Visibility PdfBtnVisibility
        {
            get
            {
                if (printStatus == (int)PrintTaskStatus.Success)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        internal int printStatus { get; set; }

        internal string printStatusText { get; set; }

        internal string PrintLogParams { get; set; }

        internal string printTypeText { get; set; }

        internal string printMessage { get; set; }

        internal string printerName { get; set; }

        internal string printData { get; set; }

        internal string printConfig { get; set; }

        /// <summary>
        /// Marked NotCpfProperty so CPF treats the raw index as a plain property, not a bindable
        /// one.
        /// </summary>
        [NotCpfProperty]
        internal PrintTaskIndex sysPrintLog { get; set; }


        /// <summary>
        /// win is the dialog itself, supplied as the command parameter in the close button's
        /// binding.
        /// </summary>
        internal void closeWin(Window win)
        {
            win.Close();
        }
    }

}
