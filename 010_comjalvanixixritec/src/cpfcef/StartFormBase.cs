/*
 * Builds the main application window around one or more embedded browser views, which are either a
 * CEF-based view or a WebView2 view, and routes navigation from the window's menus and from page
 * script to them. InitializeComponent reads size and resize settings from WebViewRunTime.Current,
 * builds an options button whose context menu comes from the overridable CreateOptionsMenuItem
 * chain, creates the first browser view, and places it in either a multi-tab frame or a plain
 * window frame. The webBrowser field holds the view that menu commands act on, and tab selection,
 * tab closing and new-window requests reassign it. StartFormModelBase forwards script-callable
 * functions and button handlers to MainForm.webBrowser. An optional loading form keeps the window
 * parked away from its final position until a page finishes loading.
 */
using CPF;
using CPF.Controls;
using CPF.Input;
using CPF.Styling;
using CPF.Threading;
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Web.WebView2.Core;
using CPF.Drawing;
using CPF.Shapes;
using com.jalvanix.ixritec.appcom.winapp.browser;

namespace com.jalvanix.ixritec.cpfcef
{
    /// <summary>
    /// IsMutiTab, IsWebView2 and WebView2Environment must be set before InitializeComponent runs,
    /// because the first browser view and the choice of frame are decided there and are not rebuilt
    /// later.
    /// </summary>
    public class StartFormBase : Window
    {
        /// <summary>
        /// Only assigned when IsMutiTab is true, so the tab handlers and CreateNewTab below depend
        /// on the multi-tab layout having been built.
        /// </summary>
        public MutiTabWindowFrame tabMain;
        /// <summary>
        /// The view that refresh, back, forward, home, quick-link and developer-tool commands act
        /// on; in multi-tab mode it follows the selected tab or the most recently created tab.
        /// </summary>
        public ICommonWebView webBrowser;
        /// <summary>
        /// 加载样式或资源
        /// </summary>
        public virtual void LoadStyleOrResource()
        {
            // Runs first in InitializeComponent, before any controls are created, so resources
            // loaded here are in place when the frame and buttons are built.
            WebViewRunTime.LoadResourceFormWindow(this);
        }
        /// <summary>
        /// 是否多标签页
        /// </summary>
        public bool IsMutiTab { get; set; }
        /// <summary>
        /// 当前应用
        /// </summary>
        public WebViewRunTime Current
        {
            // Shared runtime settings supply the window size, resize and maximize flags, start
            // URL, quick links and the About text.
            get { return WebViewRunTime.Current; }
        }

        /// <summary>
        /// Chooses the WebView2 control over CefWebView in CreateWebView, and picks the engine
        /// version text shown in AboutClick.
        /// </summary>
        public bool IsWebView2 { get; set; }

        /// <summary>
        /// Passed to every WebView2 view that CreateWebView makes; it is not used on the CefWebView
        /// path.
        /// </summary>
        public CoreWebView2Environment WebView2Environment { get; set; }
        /// <summary>
        /// 重写父类方法
        /// </summary>
        protected override void InitializeComponent()
        {
            LoadStyleOrResource();
            this.Title = "";
            this.Background = null;
            if (!this.DesignMode)
            {
                CanResize = Current.CanResize;
                Width = Current.FormWidth;
                Height = Current.FormHeight;
                ViewFill lineColor = "#fff";
                ViewFill lineHoverColor = "255,255,255,40";
                List<Control> addMenuItems = new List<Control>();
                CreateOptionsMenuItem(addMenuItems);
                ContextMenu optionsMenu = new ContextMenu
                {
                    Items = addMenuItems
                };
                SystemButton optionBtn = new SystemButton
                {
                    Name = "option",
                    ToolTip = "设置",
                    ContextMenu = optionsMenu,
                    Width = 30,
                    Height = "100%",
                    Content = new Panel()
                     {
                         Size = SizeField.Fill
                    }
                };
                ((Panel)optionBtn.Content).Children.Add(new Line()
                {
                    StartPoint = new Point(1f, 1f),
                    EndPoint = new Point(14f, 1f),
                    StrokeStyle = "2",
                    IsAntiAlias = true,
                    StrokeFill = lineColor,
                    MarginLeft = 8,
                    MarginTop = 8
                });
                ((Panel)optionBtn.Content).Children.Add(new Line()
                {
                    StartPoint = new Point(1f, 7),
                    EndPoint = new Point(14f, 7),
                    StrokeStyle = "2",
                    IsAntiAlias = true,
                    StrokeFill = lineColor,
                    MarginLeft = 8,
                    MarginTop = 8
                });
                ((Panel)optionBtn.Content).Children.Add(new Line()
                {
                    StartPoint = new Point(1f, 14f),
                    EndPoint = new Point(14f, 14f),
                    StrokeStyle = "2",
                    IsAntiAlias = true,
                    StrokeFill = lineColor,
                    MarginLeft = 8,
                    MarginTop = 8
                });
                optionBtn.Commands.Add("Click", new Action<CpfObject, object>((s, e) =>
                {
                    if (s is SystemButton b)
                    {
                        b.ContextMenu.PopupMarginTop = 15;
                        b.ContextMenu.PopupMarginLeft = -60;
                        b.ContextMenu.IsOpen = true;
                    }
                }));
                optionBtn.Triggers.Add(new Trigger("IsMouseOver", Relation.Me, null)
                {
                    Setters =
                            {
                                { nameof(Background), lineHoverColor }
                            }
                });
                var rightBtnContainer = optionBtn;
                //创建webbrowser
                var tabItem = new MutiTabItem
                {
                    Header = "首页"
                };
                webBrowser = CreateWebView(tabItem);
                if (this.IsMutiTab)
                {
                    tabMain = new MutiTabWindowFrame(this, new Panel { Width = "100%", Height = "100%" }, new UIElement[] { rightBtnContainer })
                    {
                        MaximizeBox = Current.MaximizeBox,
                        Height = "100%",
                        Width = "100%",
                        CloseButtonMouseDown = MutiTabCloseControlMouseDown,
                        SelectTabChanged = MutiTabSelectTabChanged,
                        AfterTabsControl = CreateAfterTabsBtn(lineColor, lineHoverColor)
                    };
                    tabMain.Items.Add(tabItem);
                    this.Children.Add(tabMain);
                }
                else
                {
                    var windowFrame = new WindowFrame(this, (UIElement)tabItem.Content, rightBtnContainer)
                    {
                        MaximizeBox = Current.MaximizeBox,
                        Height = "100%",
                        Width = "100%"
                    };
                    this.Children.Add(windowFrame);
                }
            }
        }
        /// <summary>
        /// 创建选项菜单项
        /// 自行重写
        /// </summary>
        /// <param name="menuItems"></param>
        public virtual void CreateOptionsMenuItem(List<Control> menuItems)
        {
            // Each menu command names a method on this form as a string, and the method receives
            // the clicked control and its event arguments.
            menuItems.Add(new MenuItem
            {
                StaysOpenOnClick = true,
                Header = "首页",
                Commands = { { "Click", "runHomePageClick", this, CommandParameter.EventSender, CommandParameter.EventArgs } }
            });

            // Quick links sit between the home item and the refresh item, so an override of
            // CreateQuickLinkOptionsMenuItem changes only that middle section.
            CreateQuickLinkOptionsMenuItem(menuItems);

            menuItems.Add(new Separator());
            menuItems.Add(new MenuItem
            {
                StaysOpenOnClick = true,
                Header = "刷新",
                Commands = { { "Click", "RefreshClick", this, CommandParameter.EventSender, CommandParameter.EventArgs } }
            });

            menuItems.Add(new Separator());
            menuItems.Add(new MenuItem
            {
                Header = "前进",
                Commands = { { "Click", "GoForwardClick", this, CommandParameter.EventSender, CommandParameter.EventArgs } }
            });

            menuItems.Add(new Separator());
            menuItems.Add(new MenuItem
            {
                Header = "后退",
                Commands = { { "Click", "GoBackClick", this, CommandParameter.EventSender, CommandParameter.EventArgs } }
            });
            // Runs last so that an override of CreateOptionsMenuItemMore appends after the
            // navigation items without rebuilding them.
            CreateOptionsMenuItemMore(menuItems);
        }
        /// <summary>
        /// 增加更多菜单项
        /// </summary>
        /// <param name="menuItems"></param>
        public virtual void CreateOptionsMenuItemMore(List<Control> menuItems)
        {
            menuItems.Add(new Separator());
            //第三部分
            menuItems.Add(new MenuItem
            {
                Header = "更多",
                Items =
                {
                    new MenuItem
                    {
                        // About and developer-tool items sit in a nested submenu rather than in
                        // the top-level options menu.
                        Header = "关于",
                        Commands = { { "Click","AboutClick" ,this, CommandParameter.EventSender, CommandParameter.EventArgs } }
                    },
                    new Separator(),

                    new MenuItem
                    {
                        StaysOpenOnClick = true,
                        Header = "开发工具",
                        Commands = { { "Click", "ShowDev", this, CommandParameter.EventSender, CommandParameter.EventArgs } }
                    }
                }
            });
        }
        /// <summary>
        /// Each entry in Current.QuickLinkMenus becomes a separator plus an item: Item1 is the
        /// shown header and Item2 is kept in Tag as the URL that QuickLinkMenuClick opens.
        /// </summary>
        public virtual void CreateQuickLinkOptionsMenuItem(List<Control> menuItems)
        {
            //第二部分,应用列表
            foreach (var cMenu in Current.QuickLinkMenus)
            {
                menuItems.Add(new Separator());
                menuItems.Add(new MenuItem
                {
                    StaysOpenOnClick = true,
                    Header = cMenu.Item1,
                    Commands = { { "Click", "QuickLinkMenuClick", this, CommandParameter.EventSender, CommandParameter.EventArgs } },
                    Tag = cMenu.Item2
                });
            }
        }
        #region 多标签页相关处理
        /// <summary>
        /// Wired as the frame's SelectTabChanged callback only in multi-tab mode.
        /// </summary>
        private void MutiTabSelectTabChanged(object sender, EventArgs e)
        {
            DoMutiTabSelectTabChanged();
        }
        private void DoMutiTabSelectTabChanged()
        {
            // The bounds check skips the update when no tab is selected (index -1) or the index
            // has run past the item list during removal.
            if (tabMain.SelectedIndex >= 0 && tabMain.SelectedIndex < tabMain.Items.Count)
            {
                var browser = tabMain.Items[tabMain.SelectedIndex].Content as ICommonWebView;
                // Tabs whose content is not a browser view leave webBrowser unchanged.
                if (browser != null && webBrowser != browser)
                {
                    webBrowser = browser;
                }
            }
        }
        private void MutiTabCloseControlMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Closing the only remaining tab closes the whole window instead of leaving an empty
            // frame.
            var cControl = (MutiTabItem)sender;
            //最后一个窗口也关闭
            if (tabMain.Items.Count < 2)
            {
                Close();
            }
            else
            {
                //要被关闭的控件
                int closeTabIndex = tabMain.Items.IndexOf(cControl);
                //当前显示的控件
                int selectTabIndex = tabMain.SelectedIndex;
                // When the shown tab is closed and it is not the last tab, the next tab is
                // selected before removal. For example, with four tabs and tab 1 shown, closing
                // tab 1 selects tab 2, which becomes index 1 once tab 1 is removed.
                if (closeTabIndex == selectTabIndex && closeTabIndex < tabMain.Items.Count - 1)
                {
                    tabMain.SelectedIndex = selectTabIndex + 1;
                    tabMain.Items.Remove(cControl);
                }
                else
                {
                    // Otherwise the tab is removed first. If it sat at or before the selected
                    // index, the selection moves down by one: with four tabs and tab 3 shown,
                    // closing tab 0 selects index 2, which is the same page as before.
                    tabMain.Items.Remove(cControl);
                    if (closeTabIndex <= selectTabIndex)
                    {
                        if (closeTabIndex < selectTabIndex)
                        {
                            tabMain.SelectedIndex = selectTabIndex - 1;
                        }
                        else
                        {
                            tabMain.SelectedIndex = selectTabIndex - 1;
                        }
                    }

                }
                // Re-syncs webBrowser with whatever tab is now selected, so later menu commands
                // act on the visible page.
                DoMutiTabSelectTabChanged();
            }
        }
        /// <summary>
        /// Builds the plus-shaped button after the tab strip; its menu has one item per entry of
        /// GetAfterTabsBtnDictionary, each followed by a separator.
        /// </summary>
        public virtual UIElement CreateAfterTabsBtn(ViewFill color, ViewFill hoverColor)
        {
            //增加右边的可选菜单
            ContextMenu oContextMenu = new ContextMenu();
            var dicItems = GetAfterTabsBtnDictionary();

            // The dictionary key is passed as the command's second argument in place of the event
            // args, so ShowDefaultAddTab receives the key as the URL; the value is only the shown
            // header.
            foreach (var cKey in dicItems.Keys)
            {
                var cValue = dicItems[cKey];
                oContextMenu.Items.Add(new MenuItem
                {
                    StaysOpenOnClick = true,
                    Header = cValue,
                    Commands = { { "Click", "ShowDefaultAddTab", this, CommandParameter.EventSender, cKey } }
                });
                //增加分隔
                oContextMenu.Items.Add(new Separator());
            }

            //打开按钮
            var addMenuBtn = new SystemButton
            {
                Name = "addtab",
                ToolTip = "添加标签页",
                ContextMenu = oContextMenu,
                Width = 30,
                Height = "100%",
                Content = new Panel
                {
                    Size = SizeField.Fill,
                    Children =
                            {
                                new Line
                                {
                                    // A horizontal line at y=7 and a vertical line at x=7, both
                                    // spanning 1 to 14, cross at the centre to draw a plus sign.
                                    StartPoint = new Point(1f,7),
                                    EndPoint = new Point(14f, 7),
                                    StrokeStyle = "2",
                                    IsAntiAlias = true,
                                    StrokeFill = color,
                                    MarginLeft = 8,
                                    MarginTop = 8
                                },
                                new Line
                                {
                                    StartPoint = new Point(7f,1),
                                    EndPoint = new Point(7f, 14f),
                                    StrokeStyle = "2",
                                    IsAntiAlias = true,
                                    StrokeFill = color,
                                    MarginLeft = 8,
                                    MarginTop = 8
                                }
                            }
                }
            };
            // Clicking the button opens its context menu with fixed offsets (15 down, 60 left)
            // rather than waiting for a right-click.
            addMenuBtn.Commands.Add("Click", new Action<CpfObject, object>((s, e) =>
            {
                if (s is SystemButton b)
                {
                    b.ContextMenu.PopupMarginTop = 15;
                    b.ContextMenu.PopupMarginLeft = -60;
                    b.ContextMenu.IsOpen = true;
                }
            }));
            // While the pointer is over the button, its background switches to the hover fill.
            addMenuBtn.Triggers.Add(new Trigger("IsMouseOver", Relation.Me, null)
            {
                Setters =
                            {
                                { nameof(Background), hoverColor }
                            }
            });
            return addMenuBtn;
        }
        /// <summary>
        /// Returns an empty dictionary, so the add-tab menu has no items unless an override
        /// supplies URL-to-header pairs.
        /// </summary>
        public virtual Dictionary<string, string> GetAfterTabsBtnDictionary()
        {
            return new Dictionary<string, string>();
        }
        #endregion
        /// <summary>
        /// 创建浏览器
        /// </summary>
        /// <returns></returns>
        private ICommonWebView CreateWebView(MutiTabItem tabItem)
        {
            // In single-tab mode the page title is linked to the window's Title; in multi-tab mode
            // it is linked to the tab item's Header instead.
            object bindObj = this;
            string bindName = "Title";
            if (IsMutiTab)
            {
                bindObj = tabItem;
                bindName = "Header";
            }
            UIElement newView = null;
            if (IsWebView2)
            {
                var web2 = CreateWebView2(bindName, bindObj);
                // WebView2 views take the runtime's user agent and the form's shared environment;
                // the CefWebView branch sets neither.
                web2.UserAgent = WebViewRunTime.Current.UserAgent;
                web2.WebView2Environment = this.WebView2Environment;
                web2.NewWindowRequested = WebViewNewWindowRequested;
                newView = web2;
            }
            else
            {
                var webContent = new CefWebView
                {
                    Name = "CefWebView",
                    Bindings =
                        {
                            { "Title", bindName, bindObj }
                        },
                    Width = "100%",
                    Height = "100%",
                    MarginTop = 0,
                    MarginLeft = 0,
                    MarginRight = 0,
                    MarginBottom = 0,
                    NewWindowRequested = WebViewNewWindowRequested
                };
                newView = webContent;
            }
            // The view becomes the tab item's content even in single-tab mode, where
            // InitializeComponent then lifts that content into a plain WindowFrame.
            tabItem.Content = newView;
            (newView as ICommonWebView).LoadCompleted += CommonWebView_LoadCompleted;
            (newView as ICommonWebView).ReceiveHtml = WebViewReceiveHtml;
            // Every view is hooked to LoadCompleted, so any page load can close a pending loading
            // form.
            return newView as ICommonWebView;
        }

        /// <summary>
        /// Override point for HTML the page hands back through LannoMexViewPassHtml.
        /// </summary>
        public virtual void WebViewReceiveHtml(string html)
        {

        }
        /// <summary>
        /// 在初始化追加的操作。
        /// </summary>
        protected override void OnInitialized()
        {
            // A loading form exists here only if ShowLoadForm ran before initialization; the
            // window is then placed at pixel 2000,2000 until FinishLoadForm centres it.
            base.OnInitialized();
            if (this.loadingForm != null)
            {
                this.Position = new PixelPoint(2000, 2000);
            }
        }
        /// <summary>
        /// Runs on every load completion but acts only once: clearing loadingForm makes later calls
        /// do nothing.
        /// </summary>
        public virtual void FinishLoadForm()
        {
            if (this.loadingForm != null)
            {
                this.loadingForm.closeWin(this);
                this.CenterScreen();
                this.loadingForm = null;
            }
        }
        public virtual void CenterScreen()
        {
            // Centres by halving the free space on each axis: a 1920x1080 screen and a 1000x600
            // window give x=(1920-1000)/2=460 and y=(1080-600)/2=240.
            int x = Convert.ToInt32((this.Screen.Bounds.Width - this.Width.Value) / 2f);
            int y = Convert.ToInt32((this.Screen.Bounds.Height - this.Height.Value) / 2f);
            this.Position = new PixelPoint(x, y);
        }
        public virtual void ShowLoadForm()
        {
            // The loading form is shown at once and is kept in loadingForm so that OnInitialized
            // and FinishLoadForm can find it.
            LoadingForm lForm = LoadingForm.NewWin();
            lForm.Show();

            this.loadingForm = lForm;
        }
        public LoadingForm loadingForm { get; set; }
        public virtual void CommonWebView_LoadCompleted(object sender, EventArgs e)
        {
            FinishLoadForm();
        }
        /// <summary>
        /// Overridable so a subclass can configure the WebView2 control; CreateWebView then sets
        /// user agent, environment and new-window handling on whatever is returned.
        /// </summary>
        public virtual WebView2 CreateWebView2(string bindProp, object bindObject)
        {
            var webContent = new WebView2
            {
                Name = "WebView2",
                Bindings =
                        {
                            { "Title", bindProp, bindObject }
                        },
                Width = "100%",
                Height = "100%",
                MarginTop = 0,
                MarginLeft = 0,
                MarginRight = 0,
                MarginBottom = 0,
            };
            return webContent;
        }
        private bool WebViewNewWindowRequested(string url, object context)
        {
            // The request is handled on the UI thread because it creates controls or changes the
            // URL. In multi-tab mode it opens a new tab; otherwise the single view navigates to
            // the URL.
            Dispatcher.MainThread.Invoke(() =>
            {
                if (IsMutiTab)
                {
                    CreateNewTab(url);
                }
                else
                {
                    webBrowser.Url = url;
                }
            });
            // Returns true once the work has been handed to the UI thread.
            return true;
        }
        private void CreateNewTab(string url)
        {
            var newTab = new MutiTabItem
            {
                Header = "新建标签页"
            };
            // The new view becomes webBrowser before the tab is added, so commands act on it right
            // away.
            webBrowser = CreateWebView(newTab);
            webBrowser.Url = url;
            // The count taken before adding equals the new tab's index: with three tabs, the new
            // one is index 3.
            var newTabIndex = tabMain.Items.Count;
            tabMain.Items.Add(newTab);
            tabMain.SelectedIndex = newTabIndex;
        }
        /// <summary>
        /// 快速菜单
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="eventArgs"></param>
        public void QuickLinkMenuClick(Control obj, object eventArgs)
        {
            // The URL comes from the menu item's Tag, which CreateQuickLinkOptionsMenuItem sets;
            // an item with no or empty Tag does nothing.
            var url = obj.Tag as string;
            if (!string.IsNullOrEmpty(url))
            {
                webBrowser.Url = url;
            }
        }
        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="eventArgs"></param>
        public void RefreshClick(CpfObject obj, object eventArgs)
        {
            webBrowser.Refresh();
        }
        /// <summary>
        /// 后退
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="eventArgs"></param>
        public virtual void GoBackClick(CpfObject obj, object eventArgs)
        {
            // Back and forward are only attempted when the view reports history in that direction.
            if (webBrowser.CanGoBack())
            {
                webBrowser.GoBack();
            }
        }
        /// <summary>
        /// 前进
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="eventArgs"></param>
        public virtual void GoForwardClick(CpfObject obj, object eventArgs)
        {
            if (webBrowser.CanGoForward())
            {
                webBrowser.GoForward();
            }
        }
        /// <summary>
        /// 运行首页
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="eventArgs"></param>
        public virtual void runHomePageClick(CpfObject obj, object eventArgs)
        {
            // Navigates the current view, not a new tab, to the runtime's start URL.
            webBrowser.Url = Current.StartUrl;
        }
        /// <summary>
        /// 增加新页
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="eventArgs"></param>
        public void ShowDefaultAddTab(CpfObject obj, object eventArgs)
        {
            // Receives the dictionary key bound in CreateAfterTabsBtn; a non-string argument opens
            // nothing.
            string url = eventArgs as string;
            if (url != null)
            {
                CreateNewTab(url);
            }
        }
        /// <summary>
        /// 打开开发工具
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="eventArgs"></param>
        public void ShowDev(CpfObject obj, object eventArgs)
        {
            webBrowser.ShowDev();
        }
        /// <summary>
        /// 打开关于
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="eventArgs"></param>
        public void AboutClick(CpfObject obj, object eventArgs)
        {
            var coreType = "";
            if (IsWebView2)
            {
                // The engine text names WebView2 with the installed runtime's version, or CpfCef
                // with the Chrome version of the CEF runtime.
                coreType = "WebView2 " + CoreWebView2Environment.GetAvailableBrowserVersionString();
            }
            else
            {
                coreType = "CpfCef " + CPF.Cef.CefRuntime.ChromeVersion;
            }
            var aboutStr = new StringBuilder();
            aboutStr.AppendLine("软件名称：" + Current.Title);
            aboutStr.AppendLine("英文全名：" + Current.FullName);
            aboutStr.AppendLine("生厂商：" + Current.Manufacturer);
            // The website line is left out when no website URL is configured.
            if (!string.IsNullOrEmpty(Current.WebsiteUrl))
            {
                aboutStr.AppendLine("官网：" + Current.WebsiteUrl);
            }
            aboutStr.AppendLine("版本：" + Current.VersionCode);
            aboutStr.AppendLine("内核：" + coreType);
            MessageBox.Show(aboutStr.ToString());
        }
    }
    /// <summary>
    /// Methods marked JSFunction are exposed to page script through CPF.Cef; each acts on
    /// MainForm.webBrowser, so MainForm must be assigned before page script or buttons call them.
    /// </summary>
    public class StartFormModelBase : CPF.Mvvm.ViewModelBase
    {
        //打开调试
        [CPF.Cef.JSFunction]
        public void jsCusWebViewOpenDevTool()
        {
            // In multi-tab mode this targets whichever view webBrowser currently holds, normally
            // the selected tab.
            MainForm.webBrowser.ShowDev();
        }
        //调用当前页刷新
        [CPF.Cef.JSFunction]
        public void jsCusWebViewPageRefresh()
        {
            MainForm.webBrowser.Refresh();
        }
        //调用当前浏览器回退
        [CPF.Cef.JSFunction]
        public void jsCusWebViewPageBack()
        {
            if (MainForm.webBrowser.CanGoBack())
            {
                MainForm.webBrowser.GoBack();
            }
        }
        /// <summary>
        /// Navigates the current view in place rather than opening a new tab.
        /// </summary>
        [CPF.Cef.JSFunction]
        public void jsCusWebViewOpenNewUrl(string url)
        {
            MainForm.webBrowser.Url = url;
        }
        //调用类型
        [CPF.Cef.JSFunction]
        public string jsCusWebViewGetType()
        {
            // Fixed strings that let page script identify the host it runs in.
            return "cpfcef";
        }
        //调用启动类型
        [CPF.Cef.JSFunction]
        public string jsCusWebViewGetStartType()
        {
            return "allStart";
        }
        //获取框型
        [CPF.Cef.JSFunction]
        public string jsCusWebViewGetFrameType()
        {
            return "native";
        }

        /// <summary>
        /// Lets a page push HTML back to the host; it goes to the current view's RaiseReceiveHtml,
        /// and CreateWebView assigns each view's ReceiveHtml to WebViewReceiveHtml.
        /// </summary>
        [CPF.Cef.JSFunction]
        public void LannoMexViewPassHtml(string html)
        {
            MainForm.webBrowser.RaiseReceiveHtml(html);
        }
        /// <summary>
        /// 绑定用户名
        /// </summary>
        public string UserName { get { return GetValue<string>(); } set { SetValue(value); } }
        /// <summary>
        /// 绑定密码
        /// </summary>
        public string Password { get { return GetValue<string>(); } set { SetValue(value); } }
        /// <summary>
        /// 绑定是否记住密码
        /// </summary>
        public bool RememberPassword { get { return GetValue<bool>(); } set { SetValue(value); } }
        /// <summary>
        /// 绑定自动登录
        /// </summary>
        public bool AutoLogin { get { return GetValue<bool>(); } set { SetValue(value); } }
        /// <summary>
        /// 主窗体
        /// </summary>
        public StartFormBase MainForm { get; set; }
        /// <summary>
        /// 开发工具
        /// </summary>
        /// <param name="e"></param>
        public void btn_devTool_Click(object e)
        {
            // Button handlers mirror the script functions and act on the same current view.
            MainForm.webBrowser.ShowDev();
        }
        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="e"></param>
        public void btn_refresh_Click(object e)
        {
            MainForm.webBrowser.Refresh();
        }
        /// <summary>
        /// 回退
        /// </summary>
        /// <param name="e"></param>
        public void btn_GoBack_Click(object e)
        {
            // Reuses the script-facing method so the button and page script share the same
            // CanGoBack check.
            jsCusWebViewPageBack();
        }
    }
}
