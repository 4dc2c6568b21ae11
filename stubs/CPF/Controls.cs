// Stand-in for the CPF UI framework's basic controls (CPF.Controls: Control, ContentControl, Panel,
// Button, TextBlock, TextBox, Slider, WindowFrame): plain property holders with the events the
// project raises and handles. Nothing is drawn.
using System;
using CPF.Drawing;

namespace CPF.Controls
{
    public class Control : UIElement
    {
        public static readonly PropertyKey VisibilityProperty = new PropertyKey(nameof(Visibility));

        public static readonly PropertyKey ForegroundProperty = new PropertyKey(nameof(Foreground));
        public static readonly PropertyKey BorderFillProperty = new PropertyKey(nameof(BorderFill));
        public ViewFill Foreground { get => GetValue<ViewFill>(); set => SetValue(value); }
        public ViewFill BorderFill { get => GetValue<ViewFill>(); set => SetValue(value); }
        public float FontSize { get => GetValue<float>(); set => SetValue(value); }
        public Thickness BorderThickness { get => GetValue<Thickness>(); set => SetValue(value); }
        public BorderType BorderType { get => GetValue<BorderType>(); set => SetValue(value); }
        public Color ShadowColor { get => GetValue<Color>(); set => SetValue(value); }
        public byte ShadowBlur { get => GetValue<byte>(); set => SetValue(value); }

        /// <summary>Loads a style sheet; styles are not applied, nothing is drawn.</summary>
        public void LoadStyleFile(string url, bool append = true)
        {
            StyleFile = url;
        }

        [NotCpfProperty]
        public string StyleFile { get; private set; }
    }

    public enum BorderType
    {
        BorderStroke,
        BorderThickness,
        Bottom,
    }

    /// <summary>A control with a header (tab items and the like).</summary>
    public interface IHeadered
    {
        object Header { get; set; }
    }

    /// <summary>The default element that shows a content control's content.</summary>
    public class ContentTemplate : Control
    {
        public object Content { get => GetValue<object>(); set => SetValue(value); }
    }

    /// <summary>Makes new elements of a template type.</summary>
    public class UIElementTemplate<T> where T : UIElement
    {
        readonly Type type;
        public UIElementTemplate(Type type) { this.type = type; }
        public T CreateElement() => (T)Activator.CreateInstance(type);
        public static implicit operator UIElementTemplate<T>(T template) => template == null ? null : new UIElementTemplate<T>(template.GetType());
        public static implicit operator UIElementTemplate<T>(Type type) => type == null ? null : new UIElementTemplate<T>(type);
    }

    public class ContentControl : Control
    {
        public UIElementTemplate<ContentTemplate> ContentTemplate
        {
            get => GetValue<UIElementTemplate<ContentTemplate>>();
            set
            {
                var old = ContentTemplate;
                SetValue(value);
                if (old != value && value != null) OnContentTemplateChanged(old, value);
            }
        }

        protected virtual void OnContentTemplateChanged(UIElementTemplate<ContentTemplate> oldValue, UIElementTemplate<ContentTemplate> newValue)
        {
        }

        public object Content
        {
            get => GetValue<object>();
            set
            {
                var old = Content;
                SetValue(value);
                if (!Equals(old, value)) OnContentChanged(old, value);
            }
        }

        protected virtual void OnContentChanged(object oldValue, object newValue)
        {
            if (oldValue is UIElement o) Children.Remove(o);
            if (newValue is UIElement n && !Children.Contains(n)) Children.Add(n);
        }
    }

    public class Panel : Control
    {
    }

    public class Border : Control
    {
        public UIElement Child
        {
            get => GetValue<UIElement>();
            set
            {
                var old = Child;
                if (old != null) Children.Remove(old);
                SetValue(value);
                if (value != null) Children.Add(value);
            }
        }
    }

    public class Button : ContentControl
    {
        public static readonly PropertyKey ClickEvent = new PropertyKey(nameof(Click));

        public event EventHandler<RoutedEventArgs> Click { add => AddHandler(value, nameof(Click)); remove => RemoveHandler(value, nameof(Click)); }
    }

    public class TextBlock : Control
    {
        public static readonly PropertyKey TextProperty = new PropertyKey(nameof(Text));
        public string Text { get => GetValue<string>(); set => SetValue(value); }
        public bool WordWarp { get => GetValue<bool>(); set => SetValue(value); }
    }

    public class TextBox : Control
    {
        public static readonly PropertyKey TextProperty = new PropertyKey(nameof(Text));
        public static readonly PropertyKey IsEnabledProperty = new PropertyKey(nameof(IsEnabled));
        public string Text { get => GetValue<string>(); set => SetValue(value); }
        public bool WordWarp { get => GetValue<bool>(); set => SetValue(value); }

        public event EventHandler TextChanged { add => AddHandler(value, nameof(TextChanged)); remove => RemoveHandler(value, nameof(TextChanged)); }

        protected override void OnPropertyChanged(string propertyName, object oldValue, object newValue, PropertyMetadataAttribute propertyMetadata)
        {
            base.OnPropertyChanged(propertyName, oldValue, newValue, propertyMetadata);
            if (propertyName != nameof(Text)) return;
            Raise(nameof(TextChanged), EventArgs.Empty);
            WriteHeadless(this, oldValue as string, newValue as string);
        }

        /// <summary>
        /// With no display, a shown window's text box writes what is added to its text to the
        /// console, so a headless run shows the window's output.
        /// </summary>
        internal static void WriteHeadless(UIElement element, string oldText, string newText)
        {
            if (CPF.Platform.Application.HasDisplay || string.IsNullOrEmpty(newText)) return;
            if (!(element.Root is Window w) || !w.Visible) return;
            var added = oldText != null && newText.StartsWith(oldText) ? newText.Substring(oldText.Length) : newText;
            if (added.Length > 0) Console.Write(added.EndsWith("\n") ? added : added + Environment.NewLine);
        }
    }

    public class Slider : Control
    {
        public double Value { get => GetValue<double>(); set => SetValue(value); }
        public double Maximum { get => GetValue<double>(); set => SetValue(value); }
        public double Minimum { get => GetValue<double>(); set => SetValue(value); }
    }

    /// <summary>The window's frame (title bar and buttons) around its content.</summary>
    public class WindowFrame : Control
    {
        public WindowFrame(IWindow window, UIElement content, params UIElement[] systemButtons)
        {
            Window = window as Window;
            Content = content;
            if (content != null) Children.Add(content);
            foreach (var b in systemButtons ?? new UIElement[0]) Children.Add(b);
        }

        public Window Window { get; }
        public UIElement Content { get; }

        /// <summary>Puts the caption bar (a grid holding a panel with the title) before the content.</summary>
        protected override void InitializeComponent()
        {
            Children.Insert(0, new Grid
            {
                Name = "caption",
                Children = { new Panel { Children = { new TextBlock { Name = "title", Text = Window?.Title } } } }
            });
        }
        [PropertyMetadata(true)]
        public bool MinimizeBox { get => GetValue<bool>(); set => SetValue(value); }
        [PropertyMetadata(true)]
        public bool MaximizeBox { get => GetValue<bool>(); set => SetValue(value); }
        [PropertyMetadata(true)]
        public bool ShowIcon { get => GetValue<bool>(); set => SetValue(value); }
    }
}

namespace CPF.Controls
{
    /// <summary>Shows an image (a url such as res://..., a path or an Image); nothing is drawn.</summary>
    public class Picture : Control
    {
        public object Source { get => GetValue<object>(); set => SetValue(value); }
        public Stretch Stretch { get => GetValue<Stretch>(); set => SetValue(value); }
    }

    public enum Stretch
    {
        None,
        Fill,
        Uniform,
    }

    public class StackPanel : Panel
    {
        public Orientation Orientation { get => GetValue<Orientation>(); set => SetValue(value); }
    }

    public enum Orientation
    {
        Horizontal,
    }

    public class Separator : Control
    {
    }

    public class Grid : Panel
    {
    }

    /// <summary>A button of the window's caption bar.</summary>
    public class SystemButton : Button
    {
    }

    /// <summary>A popup menu; IsOpen shows it (nothing is drawn).</summary>
    public class ContextMenu : ItemsControl
    {
        public bool IsOpen { get => GetValue<bool>(); set => SetValue(value); }
        public FloatField PopupMarginTop { get => GetValue<FloatField>(); set => SetValue(value); }
        public FloatField PopupMarginLeft { get => GetValue<FloatField>(); set => SetValue(value); }
    }

    public class MenuItem : ItemsControl
    {
        public object Header { get => GetValue<object>(); set => SetValue(value); }
        public bool StaysOpenOnClick { get => GetValue<bool>(); set => SetValue(value); }
        public event EventHandler<RoutedEventArgs> Click { add => AddHandler(value, nameof(Click)); remove => RemoveHandler(value, nameof(Click)); }
    }
}

namespace CPF.Controls
{
    public class DatePicker : Control
    {
        public DateTime? SelectedDate { get => GetValue<DateTime?>(); set => SetValue(value); }
    }

    public enum Dock
    {
        Left,
        Top,
        Right,
        Bottom,
    }
}
