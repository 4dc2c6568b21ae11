/*
 * Shows a progress window for a background task: a slider bound to SliderValue, a text box bound
 * to MsgText, and a cancel button shown only when IsCancel is true. NewWin loads the model, which
 * creates its log writer and resets progress. Callers must then assign the work and cancel
 * delegates before the form initializes, because OnInitialized starts the worker thread that calls
 * the work delegate with that log writer. Progress flows back through FromLogWriter, and closeWin
 * lets the worker close the form.
 */
using CPF;
using CPF.Controls;
using CPF.Drawing;
using CPF.Threading;
using System.Text;
using System.Threading;
using QuanoTec.UpgradeCommon;

namespace QuanoTec.UpgradeWin
{
    public class TaskShowForm : Window
    {
        protected override void InitializeComponent()
        {
            this.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css");
            this.Title = "任务处理中...";
            this.Width = 600;
            this.Height = 400;
            this.Background = null;
            this.Children.Add(new WindowFrame(this,
                new Panel()
                {
                    Width = "100%",
                    Height = "100%",
                    Children =
                    {
						new Slider()
						{
							MarginLeft = 19,
							MarginTop = 10,
							Height = 38,
							Width = 550,
                            Maximum=100,
                            Minimum=0,
                            Bindings =
                            {
                                {"Value","SliderValue" }
                            }
						},
						new TextBox()
						{
							MarginLeft = 19,
							MarginTop = 50,
							Height = 260,
							Width = 550,
                            Bindings=
                            {
                                {"Text","MsgText" }
                            }
						},
						new Button()
						{
                            Commands =
                            {
                                {"Click","cancelTask",this.Root }
                            },
                            Bindings=
                            {
                                {"Visibility","IsCancelVisibility" }
                            },
							MarginLeft = 260,
							Height = 38,
                            MarginTop=315,
							Width = 89,
							Content = "取消任务"
						}
                    }
                })
            { MinimizeBox = false });
            if (DesignMode)
            {
            }
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // DataContext must be a TaskShowFormModel, as NewWin sets it; any other type fails
            // this cast.
            var mainModel = (TaskShowFormModel)DataContext;
            mainModel.StartTask();
        }

        public static TaskShowForm NewWin()
        {
            return NewWin(new TaskShowFormModel());
        }

        internal void closeWin()
        {
            // Invoke runs Close on the UI thread, because the callers run on the worker thread.
            Dispatcher.MainThread.Invoke(() => 
                {
                    Close();
                });
        }

        public static TaskShowForm NewWin(TaskShowFormModel mainModel)
        {
            mainModel.Load();
            return new TaskShowForm() { DataContext = mainModel, CommandContext = mainModel };
        }
    }

    public class TaskShowFormModel : CpfObject
    {
        /// <summary>
        /// Accumulates every message so MsgText always shows the full history.
        /// </summary>
        StringBuilder sb = new StringBuilder();
        public DelLogWriter DellogWriter { get; set; }
        public DelTaskShowProcess DelTaskshowProcess { get; set; }
        public DelTaskCancelProcess DelTaskcancelProcess { get; set; }

        internal void ConfigInit()
        {
            DellogWriter = new DelLogWriter(FromLogWriter);
            SliderValue = 0;
            MsgText = "";
        }

        internal double SliderValue
        {
            get
            {
                return GetValue<double>("SliderValue");
            }
            set
            {
                SetValue(value, "SliderValue");
            }
        }
        internal string MsgText
        {
            get
            {
                return GetValue<string>("MsgText");
            }
            set
            {
                SetValue(value, "MsgText");
            }
        }
        internal bool IsCancel
        {
            get
            {
                return GetValue<bool>("IsCancel");
            }
            set
            {
                SetValue(value, "IsCancel");
            }
        }

        /// <summary>
        /// Recomputed whenever IsCancel changes, so the bound button updates: false hides it, true
        /// shows it.
        /// </summary>
        [Computed(nameof(IsCancel))]
        internal Visibility IsCancelVisibility
        {
            get
            {
                if (IsCancel==false)
                {
                    return Visibility.Hidden;
                }
                return Visibility.Visible;
            }
        }
        internal void Load()
        {
            ConfigInit();
        }

        internal void StartTask()
        {
            // New threads are foreground by default, so the work delegate runs until it returns by
            // itself.
            Thread thread = new Thread(TaskStartThread);
            thread.Start();
        }
        internal void cancelTask()
        {
            // With no cancel delegate the button does nothing.
            if (DelTaskcancelProcess != null)
            {
                DelTaskcancelProcess();
            }
        }

        private void TaskStartThread()
        {
            // With no work delegate the thread ends at once and the form stays open.
            if (DelTaskshowProcess!=null)
            {
                DelTaskshowProcess(DellogWriter);
            }
        }

        /// <summary>
        /// Called from the worker thread. The slider and text updates go through the main thread; each
        /// call appends the message and writes the whole accumulated text to the log.
        /// </summary>
        private void FromLogWriter(LogType logType,string Msg,int percent)
        {
            sb.AppendLine(Msg);
            string text = sb.ToString();
            // For example, after messages A and B the text box shows two lines, and the slider
            // moves to the latest reported percent.
            Dispatcher.MainThread.Invoke(() =>
            {
                SliderValue = percent;
                MsgText = text;
            });
            LogHelper.Write(text);
        }
    }

    public delegate void DelTaskCancelProcess();

    public delegate void DelTaskShowProcess(DelLogWriter logWriter);
}
