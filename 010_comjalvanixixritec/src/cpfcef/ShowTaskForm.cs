/*
 * Shows a progress window with a slider, a log text box and a cancel button, all bound to a
 * ShowTaskFormModel. NewWin loads the model and sets it as both data and command context. When the
 * window is initialized, the model runs the task delegate on a new thread and passes it a writer
 * that moves the slider and appends messages on the main thread.
 */
using System;
using CPF.Controls;
using CPF.Drawing;
using CPF;

namespace com.jalvanix.ixritec.cpfcef
{
    /// <summary>
    /// 任务日志进度窗口
    /// </summary>
    public class ShowTaskForm : Window
    {
        /// <summary>
        /// 初始化GUI
        /// </summary>
        protected override void InitializeComponent()
        {

            base.LoadStyleFile("res://QuanoTec.CpfWebView/Stylesheet1.css");
            this.Title = "任务处理中...";
            this.Width = 600;
            this.Height = 400;
            this.Background = null;
            this.Children.Add(new WindowFrame(this, new Panel
            {
                Width = "100%",
                Height = "100%",
                Children =
                {

                    
                    new Slider
                    {
                        MarginLeft   = 19,
                        MarginTop    = 10,
                        Height  = 38,
                        Width   = 550,
                        Maximum = 100,
                        Minimum = 0,
                        Bindings =
                        {
                            { nameof(Slider.Value), "SliderValue", BindingMode.OneWay }
                        }
                    },

                    new TextBox
                    {
                        MarginLeft   = 19,
                        MarginTop    = 50,
                        Height  = 260,
                        Width   = 550,
                        Bindings =
                        {
                            { nameof(TextBox.Text), "MsgText", BindingMode.OneWay }
                        }
                    }
                    ,

                    new Button()
                    {
                        MarginLeft   = 260,
                        Height  = 38,
                        MarginTop    = 315,
                        Width   = 89,
                        Content = "取消任务",
                        Commands =
                        {
                            { nameof(Button.Click), "cancelTask", Root }
                        },
                        Bindings =
                        {
                            { nameof(Visibility), "IsCancelVisibility", BindingMode.OneWay }
                        }

                    }
                    
                }
            })
            {
                MinimizeBox = false
            });
        }

        /// <summary>
        /// 加载时调用
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            // DataContext must be a ShowTaskFormModel, or the cast throws; NewWin sets one.
            var model = (ShowTaskFormModel)DataContext;
            model.StartTask();
        }
        /// <summary>
        /// new一个进度窗口
        /// </summary>
        /// <returns></returns>
        public static ShowTaskForm NewWin()
        {
            return NewWin(new ShowTaskFormModel());
        }

        internal void closeWin(Window win)
        {
            // Closing goes through the main thread, so this can be called from the task thread.
            CPF.Threading.Dispatcher.MainThread.Invoke(new Action(() =>
            {
                this.Close();
            }));
        }

        /// <summary>
        /// new一个进度窗口
        /// </summary>
        /// <param name="mainModel"></param>
        /// <returns></returns>
        public static ShowTaskForm NewWin(ShowTaskFormModel mainModel)
        {
            mainModel.Load();
            var m = new ShowTaskForm
            {
                DataContext = mainModel,
                CommandContext = mainModel
            };
            return m;
        }
    }

    public class ShowTaskFormModel : CpfObject
    {
        internal void ConfigInit()
        {
            // Points the writer given to the task at FromLogWriter and resets the progress and
            // text.
            DellogWriter = FromLogWriter;
            SliderValue = 0;
            MsgText = "";
        }

        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        internal void StartTask()
        {
            // The task delegate runs on its own thread so the window stays responsive; its
            // progress comes back through DellogWriter.
            System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(TaskStartThread));
            t.Start();
        }

        /// <summary>
        /// Called by the button's Click command named cancelTask; does nothing when no cancel
        /// delegate is set.
        /// </summary>
        internal void cancelTask()
        {
            if (DelTaskcancelProcess != null)
            {
                DelTaskcancelProcess();
            }
        }

        void TaskStartThread()
        {
            if (DelTaskshowProcess != null)
            {
                DelTaskshowProcess(DellogWriter);
            }
        }

        public DelTaskLogWriter DellogWriter { get; set; }
        public DelTaskShowProcess DelTaskshowProcess { get; set; }
        public DelTaskCancelProcess DelTaskcancelProcess { get; set; }

        void FromLogWriter(TaskLogType logType, string Msg, int percent)
        {
            // Called from the task thread, so the progress value and the text are set on the main thread.
            CPF.Threading.Dispatcher.MainThread.Invoke(new Action(() =>
            {
                SliderValue = percent;
                // Each message becomes one line, and the whole text is reassigned so the one-way
                // binding updates the text box.
                sb.AppendLine(Msg);
                MsgText = sb.ToString();
            }));
        }

        internal double SliderValue { get => GetValue<double>(); set => SetValue(value); }
        internal string MsgText { get => GetValue<string>(); set => SetValue(value); }
        internal bool IsCancel { get => GetValue<bool>(); set => SetValue(value); }
        [Computed(nameof(IsCancel))]
        internal Visibility IsCancelVisibility
        {
            // The Computed attribute ties this to IsCancel, so the cancel button stays hidden
            // until IsCancel is set to true.
            get { return IsCancel == false ? Visibility.Hidden : Visibility.Visible; }
        }

        internal void Load()
        {
            ConfigInit();
        }
    }

}
