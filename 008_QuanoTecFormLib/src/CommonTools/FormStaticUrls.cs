/*
 * Shows a window listing URLs and turns each page into a static file through WebSiteStatic, using
 * a site root path and a save path that the user can edit. NewWin and execOneLayer build a
 * FormStaticUrlsModel and set it as both DataContext and CommandContext, so the grid, the text
 * boxes and the button commands all work on that one model. From the grid, a single URL can be
 * run, or it can be run while collecting the links it references, which opens a nested window of
 * the same kind. saveWin runs the whole list in a cancellable progress window.
 */
using System.Collections.Generic;

using CPF;
using CPF.Controls;
using CPF.Drawing;
using CPF.Input;

using QuanoTec.Toolkit;

using com.jalvanix.ixritec.appcom.common.framework;

using QuanoTec.Util.Com;
using QuanoTec.Util;

namespace QuanoTec.FormLib.CommonTools
{
    /// <summary>
    /// Lays out the controls only; its commands and bindings are resolved by name on the model set
    /// as DataContext and CommandContext.
    /// </summary>
    public class FormStaticUrls : Window
    {

        protected override void InitializeComponent()
        {
            this.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css");
            this.Title = "页面静态化网址";
            this.Width = 952;
            this.Height = 580;
            this.Background = null;
            this.Children.Add(new WindowFrame(this, new Panel()
            {
                Width = "100%",
                Height = "100%",
                Children =
                {
                    new Panel
                    {
                        MarginLeft = 19,
                        MarginTop = 20,
                        Classes = "oneLine",
                        IsGroup = true,
                        Children =
                        {
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft = 7,
                                Text = "站点根路径"
                            },
                            new TextBox
                            {
                                Height = 30,
                                Classes = "singleLine,textBox",
                                Width = 258,
                                MarginLeft = 107,
                                Bindings =
                                {
                                    {nameof(TextBox.Text),nameof(FormStaticUrlsModel.txt_siteRootPath)},
                                }
                            },
                            new TextBlock
                            {
                                Classes = "label",
                                MarginLeft = 450,
                                Text = "文件保存路径"
                            },
                            new TextBox
                            {
                                Height = 30,
                                Classes = "singleLine,textBox",
                                Width = 258,
                                MarginLeft = 557,
                                Bindings =
                                {
                                    {nameof(TextBox.Text),nameof(FormStaticUrlsModel.txt_dstPath)},
                                }
                            },
                        },
                        Height = 38,
                        Width = 650
                    },
                    //网址列表
                    new DataGrid
                    {
                        MarginTop = 60,
                        MarginLeft = 26,
                        Height = 300,
                        Width = 820,
                        AlternationCount = 2,
                        Bindings =
                        {
                            { nameof(DataGrid.Items), nameof(FormStaticUrlsModel.UrlList)},
                        },
                        Columns =
                        {
                            new DataGridTextColumn
                            {
                                Header = "网址url",
                                Binding = new DataGridBinding("url"),
                                Width = "*"
                            },
                            new DataGridTemplateColumn
                            {
                                Header = "操作",
                                Binding = new DataGridBinding("PointId"),
                                Width = 150f,
                                CellTemplate = typeof(FormSiteStaticUrlOperationCellTemplate)
                            },
                        }
                    },
                    new TextBox
                    {
                        Height=70,
                        MarginTop= 400,
                        Width=820,
                        WordWarp=true,
                        MarginLeft=19,
                        Bindings =
                        {
                            {nameof(TextBox.Text),nameof(FormStaticUrlsModel.thisText)},
                        }
                    },
                    //全部执行
                    new Button
                    {
                        Commands =
                        {
                            { "Click","saveWin",this},
                        },
                        Classes="primary",
                        Height = 34,
                        Width = 89,
                        MarginLeft = 511,
                        MarginTop = 480,
                        Content = "全部执行"
                    },
                    //关闭
                    new Button
                    {
                        Commands ={
                            { "Click","closeWin",this},
                        },
                        MarginLeft = 756,
                        MarginTop=480,
                        Height=34,Width=89,
                        Content="关闭"
                    }
                }
            }));
        }

        /// <summary>
        /// Builds a window whose URL list stays unset, because Load is empty and LoadData is never
        /// called here.
        /// </summary>
        public static FormStaticUrls NewWin()
        {
            FormStaticUrlsModel m = new FormStaticUrlsModel();
            m.Load();
            var win01 = new FormStaticUrls()
            {
                DataContext = m,
                CommandContext = m
            };
            return win01;
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();

        }


    }

    /// <summary>
    /// Holds the paths and the URL list that one window shows; each nested window gets its own
    /// instance.
    /// </summary>
    internal class FormStaticUrlsModel : CpfObject
    {
        internal FormStaticUrlsModel()
        {
        }

        internal string txt_siteRootPath { get => GetValue<string>(); set => SetValue(value); }
        internal string txt_dstPath { get => GetValue<string>(); set => SetValue(value); }

        internal string thisText { get => GetValue<string>(); set => SetValue(value); }

        /// <summary>
        /// Each item's url is shown in the grid's first column; the template column's cell type is
        /// named there.
        /// </summary>
        internal Collection<FormStaticUrlsItemModel> UrlList { get => GetValue<Collection<FormStaticUrlsItemModel>>(); set => SetValue(value); }

        //关闭
        internal void closeWin(Window win)
        {
            win.Close();
        }
        //执行单条
        internal void execOne(FormStaticUrlsItemModel item, FormStaticUrls win)
        {
            //执行
            execOneSingle(item.url, txt_siteRootPath, txt_dstPath);


        }
        private void execOneSingle(string url, string txt_siteRootPath, string txt_dstPath)
        {
            //执行
            ZmReturnMsg s = WebSiteStatic.execOne(url, txt_siteRootPath, txt_dstPath);
            if (s.IsStatusOk())
            {
                MessageBox.Show($"执行成功", null, null);
            }
            else
            {
                MessageBox.Show($"执行失败：{s.MsgContent}", null, null);
            }
        }
        //执行单条并显示相关链接
        internal void execOneLayer(FormStaticUrlsItemModel item, FormStaticUrls win)
        {
            //结果对象
            List<string> refUrls = new List<string>();
            // Only the site root path is passed here; any links found are added to refUrls.
            ZmReturnMsg s = WebSiteStatic.execOneRefUrls(item.url, refUrls, txt_siteRootPath);
            if (s.IsStatusOk())
            {
                // A nested window opens only when at least one referenced link was found;
                // otherwise the user sees a success message.
                if (refUrls.Count > 0)
                {
                    FormStaticUrlsModel m = new FormStaticUrlsModel();
                    m.Load();
                    // The nested window reuses this window's root and save paths, so runs started
                    // from it write to the same place.
                    m.LoadData(refUrls, txt_siteRootPath, txt_dstPath);
                    FormStaticUrls frm = new FormStaticUrls()
                    {
                        DataContext = m,
                        CommandContext = m
                    };
                    // The nested window is shown as a dialog owned by the current window.
                    frm.ShowDialog(win);
                }
                else
                {
                    MessageBox.Show($"执行成功，没有可用的内链！", null, null);
                }
            }
            else
            {
                MessageBox.Show($"执行失败：{s.MsgContent}", null, null);
            }
        }

        internal void Load()
        {


        }

        /// <summary>
        /// Replaces the whole list with a new Collection, so bindings get one new value instead of
        /// per-item changes.
        /// </summary>
        internal void LoadData(List<string> genUrlList, string siteRootPath, string dstPath)
        {
            txt_siteRootPath = siteRootPath;
            txt_dstPath = dstPath;
            var li = new Collection<FormStaticUrlsItemModel>();
            foreach (var mUrl in genUrlList)
            {
                FormStaticUrlsItemModel st = new FormStaticUrlsItemModel() { url = mUrl };
                li.Add(st);
            }
            this.UrlList = li;
        }


        //全部执行
        internal void saveWin(Window win)
        {
            // With no URLs a message is shown. With exactly one URL it runs directly with a popup
            // result and no progress window.
            if (UrlList.Count < 1)
            {
                MessageBox.Show($"没有需要执行的url", null, null);
            }
            else if (UrlList.Count == 1)
            {
                execOneSingle(UrlList[0].url, txt_siteRootPath, txt_dstPath);
                return;
            }
            else
            {
                TaskShowFormModel taskContext = new TaskShowFormModel();
                taskContext.IsCancel = true;
                // This instance only carries the cancel flag; each URL is still run through the
                // static execOne.
                WebSiteStatic jobTool = new WebSiteStatic();
                TaskShowForm frmTask = TaskShowForm.NewWin(taskContext);
                // The cancel callback only sets the flag, and the loop checks it after each URL,
                // so the URL being run always finishes first.
                taskContext.DelTaskcancelProcess = () =>
                {
                    jobTool.IsCancel = true;
                };
                taskContext.DelTaskshowProcess = (DelLogWriter logWriter) =>
                {
                    int totals = UrlList.Count;
                    int count = 0;
                    int scount = 0;
                    int fcount = 0;
                    foreach (var mUrl in UrlList)
                    {
                        ZmReturnMsg s = WebSiteStatic.execOne(mUrl.url, txt_siteRootPath, txt_dstPath);
                        count++;
                        // Progress is rounded to a whole percent, for example 1 of 3 gives
                        // round(33.3) = 33 and 3 of 3 gives 100.
                        int tstate = (int)(System.Math.Round(100.0 * count / totals));
                        if (s.IsStatusOk())
                        {
                            scount++;
                            logWriter(LogType.MANUALH, mUrl.url + $" 执行成功", tstate);
                        }
                        else
                        {
                            fcount++;
                            logWriter(LogType.MANUALH, mUrl.url + $" 执行失败：{s.MsgContent}", tstate);
                        }

                        System.Threading.Thread.Sleep(1);
                        if (jobTool.IsCancel)
                        {
                            logWriter(LogType.MANUALH, $"用户取消了执行", 100);
                            break;
                        }
                        System.Threading.Thread.Sleep(1);
                    }
                    // Reached both after a full run and after a cancel, so the counts cover only
                    // the URLs that were run.
                    MessageBox.ShowSync($"全部执行完成！成功条数：{scount.ToString()}，失败条数：{fcount.ToString()}", null, null);
                    frmTask.closeWin(win);
                };
                // Waits in a synchronous dialog while the progress window runs the delegate set
                // above.
                frmTask.ShowDialogSync(win);



            }

        }

    }

    //网址集合
    public class FormStaticUrlsItemModel : CpfObject
    {
        //引用链接网址，html中超链接中的网址
        internal string url { get => GetValue<string>(); set => SetValue(value); }
    }

    internal enum CodeConvertType { SharpToJava, JavaToPHP }


    public delegate void DelTaskCancelProcess();

    public delegate void DelTaskShowProcess(DelLogWriter logWriter);






}
