// Stand-in for the CPF UI framework's object model (CPF.CpfObject and its property attributes):
// property values by name with change notification and [Computed] properties re-raised when the
// properties they depend on change. Nothing is drawn.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace CPF
{
    /// <summary>Names a CPF property or routed event (Window.TitleProperty, Button.ClickEvent).</summary>
    public sealed class PropertyKey
    {
        public PropertyKey(string name) { Name = name; }
        public string Name { get; }
        public static implicit operator string(PropertyKey key) => key?.Name;
        public override string ToString() => Name;
    }

    public class CpfObject : INotifyPropertyChanged, IDisposable
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        readonly object sync = new object();

        Bindings bindings;
        Commands commands;

        PropertyChangedEventHandler notifyChanged;

        /// <summary>Raised after a property changes, with its old and new value.</summary>
        public event EventHandler<CPFPropertyChangedEventArgs> PropertyChanged;

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add => notifyChanged += value;
            remove => notifyChanged -= value;
        }

        [NotCpfProperty]
        public Bindings Bindings => bindings ??= new Bindings(this);

        [NotCpfProperty]
        public Commands Commands => commands ??= new Commands(this);

        /// <summary>The object bindings read from by member name.</summary>
        public virtual object DataContext
        {
            get => GetValue("DataContext");
            set { SetValue(value, "DataContext"); AttachBindings(); }
        }

        /// <summary>The object commands call methods on by name.</summary>
        public virtual object CommandContext
        {
            get => GetValue("CommandContext");
            set => SetValue(value, "CommandContext");
        }

        internal void AttachBindings() => bindings?.AttachAll();

        internal void InvokeCommands(string eventName, object sender, object args) => commands?.Invoke(eventName, sender, args);

        public T GetValue<T>([CallerMemberName] string propertyName = null)
        {
            var v = GetValue(propertyName);
            if (v is T t) return t;
            if (v == null) return default;
            try { return (T)Convert.ChangeType(v, typeof(T)); } catch { return default; }
        }

        public object GetValue(string propertyName)
        {
            lock (sync)
            {
                if (values.TryGetValue(propertyName, out var v)) return v;
            }
            return GetDefaultValue(propertyName);
        }

        public void SetValue<T>(T value, [CallerMemberName] string propertyName = null)
        {
            SetValueCore(propertyName, value);
        }

        [OverloadResolutionPriority(1)]
        public void SetValue(PropertyKey property, object value)
        {
            SetPropertyValue(property.Name, value);
        }

        public void SetValue(string propertyName, object value)
        {
            SetPropertyValue(propertyName, value);
        }

        /// <summary>Sets through the CLR property when the type declares one, else stores the value.</summary>
        internal void SetPropertyValue(string propertyName, object value)
        {
            var p = FindProperty(GetType(), propertyName);
            if (p != null && p.CanWrite)
            {
                p.SetValue(this, ConvertTo(value, p.PropertyType));
                return;
            }
            SetValueCore(propertyName, value);
        }

        internal object GetPropertyValue(string propertyName)
        {
            var p = FindProperty(GetType(), propertyName);
            return p != null && p.CanRead ? p.GetValue(this) : GetValue(propertyName);
        }

        public bool HasProperty(string propertyName)
        {
            return FindProperty(GetType(), propertyName) != null;
        }

        protected virtual bool OnSetValue(string propertyName, ref object value)
        {
            return true;
        }

        void SetValueCore(string propertyName, object value)
        {
            if (!OnSetValue(propertyName, ref value)) return;
            object old;
            lock (sync)
            {
                values.TryGetValue(propertyName, out old);
                if (!values.ContainsKey(propertyName)) old = GetDefaultValue(propertyName);
                if (Equals(old, value)) return;
                values[propertyName] = value;
            }
            OnPropertyChanged(propertyName, old, value, null);
        }

        protected virtual void OnPropertyChanged(string propertyName, object oldValue, object newValue, PropertyMetadataAttribute propertyMetadata)
        {
            RaisePropertyChanged(propertyName, oldValue, newValue);
            foreach (var m in ChangedMethods(GetType(), propertyName))
            {
                var ps = m.GetParameters();
                m.Invoke(this, ps.Length == 3 ? new[] { oldValue, newValue, propertyMetadata } : ps.Length == 2 ? new[] { oldValue, newValue } : null);
            }
            foreach (var computed in ComputedFrom(GetType(), propertyName))
            {
                RaisePropertyChanged(computed);
            }
        }

        /// <summary>Raises change notification for a property, e.g. a [Computed] one.</summary>
        public void RaisePropertyChanged(string propertyName)
        {
            var v = GetPropertyValue(propertyName);
            RaisePropertyChanged(propertyName, v, v);
        }

        void RaisePropertyChanged(string propertyName, object oldValue, object newValue)
        {
            PropertyChanged?.Invoke(this, new CPFPropertyChangedEventArgs(propertyName, oldValue, newValue));
            notifyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            bindings?.TargetChanged(propertyName);
        }

        static readonly ConcurrentDictionary<Type, OverrideMetadata> overrides = new();

        protected virtual void OnOverrideMetadata(OverrideMetadata overridePropertys)
        {
        }

        object GetDefaultValue(string propertyName)
        {
            var o = overrides.GetOrAdd(GetType(), t => { var m = new OverrideMetadata(); OnOverrideMetadata(m); return m; });
            if (o.TryGet(propertyName, out var om)) return om.DefaultValue;
            var p = FindProperty(GetType(), propertyName);
            var meta = p?.GetCustomAttribute<PropertyMetadataAttribute>();
            if (meta != null) return meta.DefaultValue;
            var t = p?.PropertyType;
            return t != null && t.IsValueType ? Activator.CreateInstance(t) : null;
        }

        public virtual void Dispose()
        {
            IsDisposed = true;
        }

        internal bool IsDisposed { get; private set; }

        static readonly ConcurrentDictionary<(Type, string), PropertyInfo> propertyCache = new();
        static readonly ConcurrentDictionary<(Type, string), string[]> computedCache = new();
        static readonly ConcurrentDictionary<(Type, string), MethodInfo[]> changedCache = new();
        internal const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static PropertyInfo FindProperty(Type type, string name)
        {
            if (type == null || name == null) return null;
            return propertyCache.GetOrAdd((type, name), k =>
            {
                for (var t = k.Item1; t != null; t = t.BaseType)
                {
                    var p = t.GetProperty(k.Item2, All | BindingFlags.DeclaredOnly);
                    if (p != null && p.GetIndexParameters().Length == 0) return p;
                }
                return null;
            });
        }

        static string[] ComputedFrom(Type type, string name)
        {
            return computedCache.GetOrAdd((type, name), k => k.Item1.GetProperties(All)
                .Where(p => p.GetCustomAttributes<ComputedAttribute>().Any(a => a.Properties.Contains(k.Item2)))
                .Select(p => p.Name).Distinct().ToArray());
        }

        static MethodInfo[] ChangedMethods(Type type, string name)
        {
            return changedCache.GetOrAdd((type, name), k => k.Item1.GetMethods(All)
                .Where(m => m.GetCustomAttributes<PropertyChangedAttribute>().Any(a => a.PropertyName == k.Item2))
                .ToArray());
        }

        internal static object ConvertTo(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            var u = Nullable.GetUnderlyingType(type) ?? type;
            if (u.IsEnum) return value is string s ? Enum.Parse(u, s) : Enum.ToObject(u, value);
            var op = u.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(m => m.Name == "op_Implicit" && m.ReturnType == u && m.GetParameters()[0].ParameterType.IsInstanceOfType(value));
            if (op != null) return op.Invoke(null, new[] { value });
            if (u == typeof(string)) return value.ToString();
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(u)) return Convert.ChangeType(value, u);
            var fromFloat = u.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(m => m.Name == "op_Implicit" && m.ReturnType == u && m.GetParameters()[0].ParameterType == typeof(float));
            if (fromFloat != null && value is IConvertible) return fromFloat.Invoke(null, new object[] { Convert.ToSingle(value) });
            return value;
        }
    }

    public class CPFPropertyChangedEventArgs : EventArgs
    {
        public CPFPropertyChangedEventArgs(string propertyName, object oldValue, object newValue)
        {
            PropertyName = propertyName; OldValue = oldValue; NewValue = newValue;
        }
        public string PropertyName { get; }
        public object OldValue { get; }
        public object NewValue { get; }
    }

    /// <summary>Per-type default values that replace those of the base type's properties.</summary>
    public class OverrideMetadata
    {
        readonly Dictionary<string, PropertyMetadataAttribute> map = new Dictionary<string, PropertyMetadataAttribute>();
        public void Override(string propertyName, PropertyMetadataAttribute metadata) => map[propertyName] = metadata;
        internal bool TryGet(string propertyName, out PropertyMetadataAttribute metadata) => map.TryGetValue(propertyName, out metadata);
    }

    /// <summary>A property whose value is computed from others; raised again when they change.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method, AllowMultiple = true)]
    public class ComputedAttribute : Attribute
    {
        public ComputedAttribute(params string[] properties) { Properties = properties ?? new string[0]; }
        public string[] Properties { get; }
    }

    /// <summary>Marks a property that is a plain CLR property, not a CPF one.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NotCpfPropertyAttribute : Attribute
    {
    }

    /// <summary>Default value of a CPF property.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyMetadataAttribute : Attribute
    {
        public PropertyMetadataAttribute(object defaultValue) { DefaultValue = defaultValue; }
        public object DefaultValue { get; }
    }

    /// <summary>Marks a method called when the named property changes.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class PropertyChangedAttribute : Attribute
    {
        public PropertyChangedAttribute(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; }
    }
}

namespace CPF.Design
{
    /// <summary>The style sheet a designer loads for a control shown alone; unused at run time.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class DesignerLoadStyleAttribute : Attribute
    {
        public DesignerLoadStyleAttribute(string url) { Url = url; }
        public string Url { get; }
    }
}

namespace CPF.Mvvm
{
    /// <summary>The base of view models: a CpfObject with change notification.</summary>
    public class ViewModelBase : CpfObject
    {
    }
}
