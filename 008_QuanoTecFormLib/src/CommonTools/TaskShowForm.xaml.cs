/*
 * Runs a job supplied by the caller on a separate thread and shows its progress percentage and
 * accumulated log. The caller builds a TaskShowFormModel, assigns DelTaskshowProcess and shows the
 * window. OnInitialized then starts the thread, which hands the model's log writer to the job. The
 * writer and closeWin both marshal their work to the main thread.
 */
using CPF;
using CPF.Drawing;
using CPF.Controls;
using CPF.Mvvm;
using CPF.Threading;
using System.Threading;
using QuanoTec.Sys.Model;
using QuanoTec.Toolkit;
using QuanoTec.Util;
using QuanoTec.Util.Com;

namespace QuanoTec.FormLib.CommonTools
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
			this.Children.Add(new WindowFrame(this, new Panel {Width="100%",Height="100%",
			Children={
			new Slider{MarginLeft=19,MarginTop=10,Height=38,Width=550,Maximum=100,Minimum=0,Bindings={{"Value",nameof(TaskShowFormModel.SliderValue)}}},
				new TextBox{MarginLeft=19,MarginTop=50,Height=260,Width=550,Bindings={{"Text",nameof(TaskShowFormModel.MsgText)}}},
				new Button{Content="取消任务",Commands={{"Click","cancelTask",Root}},MarginLeft=260,Height=38,MarginTop=315,Width=89,Bindings={{"Visibility", nameof(TaskShowFormModel.IsCancelVisibility)}}}
				}},new UIElement[] {}) { MinimizeBox = false });
			return;
		}
		/// <summary>
		/// The job starts only once the window has initialized, so a delegate assigned after NewWin
		/// but before the window is shown is still picked up.
		/// </summary>
		protected override void OnInitialized(){
				base.OnInitialized();
			((TaskShowFormModel)DataContext).StartTask();
			}
		public static TaskShowForm NewWin()
		{
			return NewWin(new TaskShowFormModel());
		}
		internal void closeWin(Window win)
		{
			Dispatcher.MainThread.Invoke(() => {
				this.Close();
			});

		}
		public static TaskShowForm NewWin(TaskShowFormModel mainModel)
		{
			// Load has to run before the job starts because it creates the DellogWriter that the
			// job receives.
			mainModel.Load();
			return new TaskShowForm() { DataContext = mainModel,CommandContext=mainModel };
		}
	}
	public class TaskShowFormModel:CpfObject
	{
		internal void ConfigInit()
		{
			DellogWriter = new DelLogWriter(FromLogWriter);
			SliderValue = 0;
			MsgText = "";
		}
		internal void StartTask()
		{
			Thread thread = new Thread(TaskStartThread);
			thread.Start();
		}
		private System.Text.StringBuilder sb = new System.Text.StringBuilder();
		internal void cancelTask()
		{
			if (DelTaskcancelProcess != null)
			{
				DelTaskcancelProcess();
			}
		}
		/// <summary>
		/// If DelTaskshowProcess is null, the thread ends without doing anything.
		/// </summary>
		private void TaskStartThread()
		{
			if (DelTaskshowProcess != null)
			{
				DelTaskshowProcess(this.DellogWriter);
			}

		}
		/// <summary>
		/// Every message is appended to sb, so MsgText always holds the full log. The percent and the
		/// text are applied on the main thread.
		/// </summary>
		private void FromLogWriter(LogType logType, string Msg, int percent)
		{

			Dispatcher.MainThread.Invoke(() => {
				SliderValue = percent;
				sb.AppendLine(Msg);
				MsgText = sb.ToString();
			});
		}
		public DelLogWriter DellogWriter { get; set; }
		public DelTaskShowProcess DelTaskshowProcess { set; get; }
		public DelTaskCancelProcess DelTaskcancelProcess { set; get; }
		internal double SliderValue
		{
			get => GetValue<double>();
			set => SetValue(value);
		}
		internal string MsgText
		{
			get => GetValue<string>();
			set => SetValue(value);
		}
		internal bool IsCancel
		{
			get => GetValue<bool>();
			set => SetValue(value);
		}
		/// <summary>
		/// Declared as depending on IsCancel, so the cancel button's Visibility binding updates
		/// when IsCancel changes.
		/// </summary>
		[Computed(nameof(IsCancel))]
		internal Visibility IsCancelVisibility
		{
			get
			{
				if (IsCancel)
				{
					return Visibility.Visible;
				}
				else
				{
					return Visibility.Collapsed;
				}

			}
		}

		internal void Load()
		{
			ConfigInit();
		}
	}

}
