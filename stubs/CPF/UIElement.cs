// Stand-in for the CPF UI framework's element tree (CPF.UIElement, UIElementCollection, Visibility,
// Thickness, FloatField, RoutedEventArgs): children, inherited DataContext/CommandContext, bindings,
// commands, named events and lookups. Nothing is measured or drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CPF.Controls;
using CPF.Drawing;

namespace CPF
{
    public enum Visibility
    {
        Visible,
        None,
        Hidden,
        Collapsed,
    }

    public class RoutedEventArgs : EventArgs
    {
        public RoutedEventArgs() { }
        public RoutedEventArgs(object originalSource) { OriginalSource = originalSource; }
        public object OriginalSource { get; }
        public bool Handled { get; set; }
    }

    /// <summary>A length: pixels, a percent ("100%") or auto.</summary>
    public struct FloatField
    {
        public float Value;
        public bool IsPercent;
        public bool IsAuto;

        public FloatField(float value, bool isPercent = false) { Value = value; IsPercent = isPercent; IsAuto = false; }

        public static implicit operator FloatField(float v) => new FloatField(v);
        public static implicit operator FloatField(string s)
        {
            if (string.IsNullOrWhiteSpace(s) || s.Trim().Equals("auto", StringComparison.OrdinalIgnoreCase) || s.Trim() == "*")
                return new FloatField { IsAuto = true };
            s = s.Trim();
            if (s.EndsWith("%")) return new FloatField(float.Parse(s.TrimEnd('%'), System.Globalization.CultureInfo.InvariantCulture), true);
            return new FloatField(float.Parse(s, System.Globalization.CultureInfo.InvariantCulture));
        }
        public override string ToString() => IsAuto ? "auto" : IsPercent ? Value + "%" : Value.ToString();
    }

    /// <summary>The style class names of an element ("oneLine", "label primary").</summary>
    public class Classes : System.Collections.ObjectModel.Collection<string>
    {
        public static implicit operator Classes(string names)
        {
            var c = new Classes();
            foreach (var n in (names ?? "").Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries)) c.Add(n);
            return c;
        }

        public override string ToString() => string.Join(" ", this);
    }

    public struct Thickness
    {
        public float Left, Top, Right, Bottom;
        public Thickness(in float left, in float top, in float right, in float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
    }

    public class UIElement : CpfObject
    {
        readonly Dictionary<string, Delegate> handlers = new Dictionary<string, Delegate>();
        UIElementCollection children;
        bool initialized;

        public UIElement Parent { get; internal set; }

        /// <summary>The top of the element tree (the window).</summary>
        public UIElement Root
        {
            get
            {
                var e = this;
                while (e.Parent != null) e = e.Parent;
                return e;
            }
        }

        [NotCpfProperty]
        public UIElementCollection Children => children ??= new UIElementCollection(this);

        public override object DataContext
        {
            get => GetValue("DataContext") ?? Parent?.DataContext;
            set
            {
                SetValue(value, "DataContext");
                ContextChanged();
            }
        }

        public override object CommandContext
        {
            get => GetValue("CommandContext") ?? Parent?.CommandContext;
            set => SetValue(value, "CommandContext");
        }

        /// <summary>The element (a window or control) that FindPresenterByName looks this one up from.</summary>
        [NotCpfProperty]
        public UIElement PresenterFor { get; set; }

        internal void ContextChanged()
        {
            AttachBindings();
            if (children != null)
                foreach (var c in children.ToArray())
                    if (c.GetValue("DataContext") == null) c.ContextChanged();
        }

        public string Name { get => GetValue<string>(); set => SetValue(value); }
        public object Tag { get => GetValue<object>(); set => SetValue(value); }
        public Classes Classes { get => GetValue<Classes>(); set => SetValue(value); }
        public FloatField Width { get => GetValue<FloatField>(); set => SetValue(value); }
        public FloatField Height { get => GetValue<FloatField>(); set => SetValue(value); }
        public FloatField MarginLeft { get => GetValue<FloatField>(); set => SetValue(value); }
        public FloatField MarginTop { get => GetValue<FloatField>(); set => SetValue(value); }
        public FloatField MarginRight { get => GetValue<FloatField>(); set => SetValue(value); }
        public FloatField MarginBottom { get => GetValue<FloatField>(); set => SetValue(value); }
        public Visibility Visibility { get => GetValue<Visibility>(); set => SetValue(value); }
        [PropertyMetadata(true)]
        public bool IsEnabled { get => GetValue<bool>(); set => SetValue(value); }
        public bool IsGroup { get => GetValue<bool>(); set => SetValue(value); }
        public string ToolTip { get => GetValue<string>(); set => SetValue(value); }
        public SizeField Size
        {
            get => new SizeField(Width, Height);
            set { Width = value.Width; Height = value.Height; }
        }

        public CPF.Controls.ContextMenu ContextMenu { get => GetValue<CPF.Controls.ContextMenu>(); set => SetValue(value); }

        public static readonly PropertyKey BackgroundProperty = new PropertyKey(nameof(Background));
        public ViewFill Background { get => GetValue<ViewFill>(); set => SetValue(value); }
        public bool IsMouseOver { get => GetValue<bool>(); set => SetValue(value); }

        [NotCpfProperty]
        public CPF.Styling.Triggers Triggers => triggers ??= new CPF.Styling.Triggers(this);
        CPF.Styling.Triggers triggers;

        public event EventHandler<CPF.Input.MouseButtonEventArgs> MouseDown { add => AddHandler(value, nameof(MouseDown)); remove => RemoveHandler(value, nameof(MouseDown)); }
        public event EventHandler<RoutedEventArgs> LostFocus { add => AddHandler(value, nameof(LostFocus)); remove => RemoveHandler(value, nameof(LostFocus)); }

        /// <summary>Binding (property key) or command (event key) set through an initializer.</summary>
        public BindingDescribe this[string key]
        {
            get => null;
            set
            {
                if (GetType().GetEvent(key) != null)
                {
                    var ps = value.Parameters ?? new object[0];
                    if (value.Source != null) Commands.Add(key, value.Name, value.Source, ps);
                    else Commands.Add(key, value.Name, null, ps);
                }
                else
                {
                    Bindings.Add(key, value.Name, value.Source, value.BindingMode);
                }
            }
        }

        public bool DesignMode => false;
        public bool IsRootInDesignMode => false;

        protected virtual void InitializeComponent()
        {
        }

        protected virtual void OnInitialized()
        {
        }

        /// <summary>Builds the element once (InitializeComponent, OnInitialized) and its children.</summary>
        internal void EnsureInitialized()
        {
            if (initialized) return;
            initialized = true;
            InitializeComponent();
            AttachBindings();
            foreach (var c in Children.ToArray()) c.EnsureInitialized();
            OnInitialized();
        }

        public bool IsInitialized => initialized;

        internal void AttachedToVisualTree() => OnAttachedToVisualTree();

        protected void AddHandler(Delegate handler, string eventName)
        {
            lock (handlers)
            {
                handlers.TryGetValue(eventName, out var d);
                handlers[eventName] = Delegate.Combine(d, handler);
            }
        }

        protected void RemoveHandler(Delegate handler, string eventName)
        {
            lock (handlers)
            {
                if (handlers.TryGetValue(eventName, out var d)) handlers[eventName] = Delegate.Remove(d, handler);
            }
        }

        /// <summary>Raises a named event: its handlers, then the commands bound to it.</summary>
        public void RaiseEvent<TEventArgs>(ref TEventArgs eventArgs, string eventName)
        {
            Raise(eventName, eventArgs);
        }

        internal void Raise(string eventName, object args)
        {
            Delegate d;
            lock (handlers) handlers.TryGetValue(eventName, out d);
            d?.DynamicInvoke(this, args);
            InvokeCommands(eventName, this, args);
        }

        public T FindPresenterByName<T>(string name) where T : UIElement
        {
            return Find<T>().FirstOrDefault(e => e.Name == name);
        }

        public IEnumerable<T> Find<T>() where T : UIElement
        {
            foreach (var c in Children.ToArray())
            {
                if (c is T t) yield return t;
                foreach (var d in c.Find<T>()) yield return d;
            }
        }

        protected virtual void OnRender(DrawingContext dc)
        {
        }

        protected virtual void OnLayoutUpdated()
        {
        }

        protected virtual Size ArrangeOverride(in Size finalSize)
        {
            return finalSize;
        }

        protected virtual void OnAttachedToVisualTree()
        {
        }

        /// <summary>Nothing takes keyboard focus here.</summary>
        public virtual void Focus()
        {
        }

        public override void Dispose()
        {
            if (children != null)
                foreach (var c in children.ToArray()) c.Dispose();
            base.Dispose();
        }

        public static implicit operator bool(UIElement e) => e != null && !e.IsDisposed;
    }

    public enum CollectionChangedAction
    {
        Add,
        Remove,
        Set,
        Clear,
    }

    public class CollectionChangedEventArgs<T> : EventArgs
    {
        public CollectionChangedEventArgs(CollectionChangedAction action, T newItem, T oldItem, int index)
        {
            Action = action; NewItem = newItem; OldItem = oldItem; Index = index;
        }
        public CollectionChangedAction Action { get; }
        public T NewItem { get; }
        public T OldItem { get; }
        public int Index { get; }
    }

    /// <summary>A list that tells its watchers when items are added, removed, replaced or cleared.</summary>
    public class Collection<T> : System.Collections.ObjectModel.Collection<T>
    {
        public Collection() { }
        public Collection(IEnumerable<T> items) { foreach (var i in items) Add(i); }

        public event EventHandler<CollectionChangedEventArgs<T>> CollectionChanged;

        public void AddRange(IEnumerable<T> items) { foreach (var i in items) Add(i); }

        public int FindIndex(Predicate<T> match)
        {
            for (int i = 0; i < Count; i++) if (match(this[i])) return i;
            return -1;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            CollectionChanged?.Invoke(this, new CollectionChangedEventArgs<T>(CollectionChangedAction.Add, item, default, index));
        }

        protected override void RemoveItem(int index)
        {
            var old = this[index];
            base.RemoveItem(index);
            CollectionChanged?.Invoke(this, new CollectionChangedEventArgs<T>(CollectionChangedAction.Remove, default, old, index));
        }

        protected override void SetItem(int index, T item)
        {
            var old = this[index];
            base.SetItem(index, item);
            CollectionChanged?.Invoke(this, new CollectionChangedEventArgs<T>(CollectionChangedAction.Set, item, old, index));
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            CollectionChanged?.Invoke(this, new CollectionChangedEventArgs<T>(CollectionChangedAction.Clear, default, default, -1));
        }
    }

    /// <summary>A size along both axes; Fill is 100% by 100%.</summary>
    public struct SizeField
    {
        public FloatField Width, Height;
        public SizeField(FloatField width, FloatField height) { Width = width; Height = height; }
        public static SizeField Fill => new SizeField("100%", "100%");
    }

    public static class BindingExtensions
    {
        /// <summary>Adds a binding and returns the element, for chained calls in initializers.</summary>
        public static T Bind<T>(this T element, string propertyName, string sourcePropertyName, object source = null, BindingMode mode = BindingMode.OneWay) where T : UIElement
        {
            element.Bindings.Add(propertyName, sourcePropertyName, source, mode);
            return element;
        }

        /// <summary>Adds a command and returns the element, for chained calls in initializers.</summary>
        public static T Command<T>(this T element, string eventName, string methodName, object context = null, params object[] parameters) where T : UIElement
        {
            if (context != null) element.Commands.Add(eventName, methodName, context, parameters);
            else element.Commands.Add(eventName, methodName, null, parameters);
            return element;
        }
    }

    public class UIElementCollection : System.Collections.ObjectModel.Collection<UIElement>
    {
        readonly UIElement owner;
        internal UIElementCollection(UIElement owner) { this.owner = owner; }

        public T Add<T>(T element) where T : UIElement
        {
            base.Add(element);
            return element;
        }

        protected override void InsertItem(int index, UIElement item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
            item.AttachedToVisualTree();
            if (owner.IsInitialized) item.EnsureInitialized();
            item.ContextChanged();
        }

        protected override void SetItem(int index, UIElement item)
        {
            this[index].Parent = null;
            item.Parent = owner;
            base.SetItem(index, item);
            if (owner.IsInitialized) item.EnsureInitialized();
            item.ContextChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var c in this) c.Parent = null;
            base.ClearItems();
        }
    }
}
