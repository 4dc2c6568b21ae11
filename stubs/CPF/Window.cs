// Stand-in for the CPF UI framework's windows and message boxes (CPF.Controls.Window, MessageBox):
// a window is built (InitializeComponent, OnInitialized) when shown and waits for Close only
// where a display is set; a message box writes its text to the console and answers "cancelled"
// (a closed box) unless a test sets another answer. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using CPF.Drawing;
using CPF.Platform;

namespace CPF.Controls
{
    /// <summary>What a WindowFrame frames.</summary>
    public interface IWindow
    {
        string Title { get; set; }
        void Close();
    }

    /// <summary>The base of top-level views (windows).</summary>
    public class View : Control
    {
    }

    public class Window : View, IWindow
    {
        public static readonly PropertyKey TitleProperty = new PropertyKey(nameof(Title));

        readonly TaskCompletionSource<object> closed = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);

        public string Title { get => GetValue<string>(); set => SetValue(value); }
        public object Icon { get => GetValue<object>(); set => SetValue(value); }
        public bool CanResize { get => GetValue<bool>(); set => SetValue(value); }
        public PixelPoint Position { get => GetValue<PixelPoint>(); set => SetValue(value); }

        /// <summary>The screen the window is on; with no display, one 1920x1080 screen is assumed.</summary>
        [NotCpfProperty]
        public Screen Screen { get; } = new Screen(new Rect(0, 0, 1920, 1080));

        /// <summary>The result ShowDialog returns; set by the window's code before it closes.</summary>
        [NotCpfProperty]
        public object DialogResult { get; set; }

        internal bool IsClosed => closed.Task.IsCompleted;

        internal bool Visible { get; private set; }

        public void Show()
        {
            Visible = true;
            EnsureInitialized();
        }

        public void Close()
        {
            if (IsClosed) return;
            Visible = false;
            closed.TrySetResult(DialogResult);
        }

        /// <summary>Shows the window; with a display the task ends when it closes.</summary>
        public Task<object> ShowDialog(Window owner = null)
        {
            Show();
            if (Application.HasDisplay && !IsClosed) return closed.Task;
            return Task.FromResult(DialogResult);
        }

        public object ShowDialogSync(Window owner = null)
        {
            Show();
            if (Application.HasDisplay) closed.Task.Wait();
            return DialogResult;
        }

        internal void WaitClosed()
        {
            closed.Task.Wait();
        }
    }

    public class Screen
    {
        public Screen(Rect bounds) { Bounds = bounds; }
        public Rect Bounds { get; }
    }

    public static class MessageBox
    {
        public static Task<object> Show(string message, string title = null, Window window = null)
        {
            return Task.FromResult(ShowSync(message, title, window));
        }

        /// <summary>What ShowSync answers: null, a box closed (cancelled), unless a test sets another answer.</summary>
        public static object Answer;

        /// <summary>Writes the message and gives Answer.</summary>
        public static object ShowSync(string message, string title = null, Window window = null)
        {
            Console.WriteLine(string.IsNullOrEmpty(title) ? message : title + ": " + message);
            return Answer;
        }
    }
}

namespace CPF.Controls
{
    public class FileDialogFilter
    {
        public string Name { get; set; }
        /// <summary>Extensions without dots, comma separated ("zip", "xlsx").</summary>
        public string Extensions { get; set; }
    }

    /// <summary>With no display, the dialog is cancelled: ShowAsync gives null.</summary>
    public class OpenFileDialog
    {
        public List<FileDialogFilter> Filters { get; set; } = new List<FileDialogFilter>();

        public Task<string[]> ShowAsync(Window parent)
        {
            return Task.FromResult<string[]>(null);
        }
    }

    public class OpenFolderDialog
    {

        public Task<string> ShowAsync(Window parent)
        {
            return Task.FromResult<string>(null);
        }
    }
}
