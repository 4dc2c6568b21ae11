// Stand-in for the CPF UI framework's bindings and commands (CPF.Binding, Bindings, Commands,
// CommandParameter, BindingMode): a binding copies a property of the element's DataContext (or a
// given source) by member name; a command calls a method by name on its target or on the
// element's CommandContext when the named event is raised.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace CPF
{
    public enum BindingMode
    {
        OneWay,
        TwoWay,
        OneTime,
        OneWayToSource,
        OneWayToTarget,
    }

    public class Binding
    {
        internal CpfObject Owner;
        internal object explicitSource;
        internal Func<UIElement, UIElement> sourceFind;
        INotifyPropertyChanged watched;
        PropertyChangedEventHandler handler;
        bool updating;

        public string TargetPropertyName { get; internal set; }
        public string SourcePropertyName { get; internal set; }
        public BindingMode BindingMode { get; set; }
        public Func<object, object> Convert { get; set; }
        public Func<object, object> ConvertBack { get; set; }
        public Action<Binding, object, Exception> SourceToTargetError { get; set; }
        public Action<Binding, object, Exception> TargetToSourceError { get; set; }

        public string Path { get => SourcePropertyName; set => SourcePropertyName = value; }
        public BindingMode Mode { get => BindingMode; set => BindingMode = value; }
        public string StringFormat { get; set; }
        public object Converter { get; set; }
        public object ConverterParameter { get; set; }
        public object FallbackValue { get; set; }
        public object TargetNullValue { get; set; }

        public object Source
        {
            get
            {
                if (explicitSource != null) return explicitSource;
                if (sourceFind != null) return sourceFind(Owner as UIElement);
                return Owner?.DataContext;
            }
        }

        /// <summary>Re-reads the source (after the DataContext changed) and watches it.</summary>
        internal void Attach()
        {
            if (watched != null) watched.PropertyChanged -= handler;
            watched = null;
            var src = Source;
            if (src == null) return;
            if (BindingMode != BindingMode.OneTime && src is INotifyPropertyChanged n)
            {
                watched = n;
                handler ??= SourceChanged;
                n.PropertyChanged += handler;
            }
            if (BindingMode == BindingMode.OneWayToSource)
                UpdateSource();
            else
                UpdateTarget();
        }

        void SourceChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == SourcePropertyName || string.IsNullOrEmpty(e.PropertyName))
            {
                if (BindingMode != BindingMode.OneWayToSource) UpdateTarget();
            }
        }

        public void UpdateTarget()
        {
            var src = Source;
            if (src == null || updating) return;
            object v = null;
            try
            {
                v = GetMember(src, SourcePropertyName);
                if (Convert != null) v = Convert(v);
                if (v == null && TargetNullValue != null) v = TargetNullValue;
                if (!string.IsNullOrEmpty(StringFormat)) v = string.Format(StringFormat, v);
                updating = true;
                Owner.SetPropertyValue(TargetPropertyName, v);
            }
            catch (Exception ex)
            {
                if (SourceToTargetError == null) throw;
                SourceToTargetError(this, v, ex);
            }
            finally { updating = false; }
        }

        public void UpdateSource()
        {
            var src = Source;
            if (src == null || updating) return;
            object v = null;
            try
            {
                v = Owner.GetPropertyValue(TargetPropertyName);
                if (ConvertBack != null) v = ConvertBack(v);
                updating = true;
                SetMember(src, SourcePropertyName, v);
            }
            catch (Exception ex)
            {
                if (TargetToSourceError == null) throw;
                TargetToSourceError(this, v, ex);
            }
            finally { updating = false; }
        }

        internal void TargetChanged(string propertyName)
        {
            if (propertyName == TargetPropertyName && (BindingMode == BindingMode.TwoWay || BindingMode == BindingMode.OneWayToSource))
                UpdateSource();
        }

        internal static object GetMember(object src, string path)
        {
            if (string.IsNullOrEmpty(path)) return src;
            foreach (var part in path.Split('.'))
            {
                if (src == null) return null;
                if (src is CpfObject c && CpfObject.FindProperty(src.GetType(), part) == null) { src = c.GetValue(part); continue; }
                var p = CpfObject.FindProperty(src.GetType(), part);
                if (p != null) { src = p.GetValue(src); continue; }
                var f = src.GetType().GetField(part, CpfObject.All);
                src = f?.GetValue(src);
            }
            return src;
        }

        internal static void SetMember(object src, string path, object value)
        {
            var i = path.LastIndexOf('.');
            if (i > 0) { src = GetMember(src, path.Substring(0, i)); path = path.Substring(i + 1); }
            if (src == null) return;
            var p = CpfObject.FindProperty(src.GetType(), path);
            if (p != null && p.CanWrite) { p.SetValue(src, CpfObject.ConvertTo(value, p.PropertyType)); return; }
            var f = src.GetType().GetField(path, CpfObject.All);
            if (f != null) { f.SetValue(src, CpfObject.ConvertTo(value, f.FieldType)); return; }
            if (src is CpfObject c) c.SetValue(path, value);
        }
    }

    /// <summary>The bindings of one element; filled by collection initializers.</summary>
    public class Bindings : IEnumerable<Binding>
    {
        readonly CpfObject owner;
        readonly List<Binding> list = new List<Binding>();

        internal Bindings(CpfObject owner) { this.owner = owner; }

        /// <summary>With no mode given, a selector's index, a check box's state and a text box's text bind both ways, as in CPF.</summary>
        public Binding Add(string propertyName, string sourcePropertyName)
        {
            bool twoWay = propertyName == "SelectedIndex" || propertyName == "IsChecked" || (propertyName == "Text" && owner is CPF.Controls.TextBox);
            return Add(propertyName, sourcePropertyName, (object)null, twoWay ? BindingMode.TwoWay : BindingMode.OneWay);
        }

        public Binding Add(string propertyName, string sourcePropertyName, BindingMode bindingMode)
        {
            return Add(propertyName, sourcePropertyName, (object)null, bindingMode);
        }

        public Binding Add(string propertyName, string sourcePropertyName, object source, BindingMode bindingMode = BindingMode.OneWay,
            Func<object, object> convert = null, Func<object, object> convertBack = null,
            Action<Binding, object, Exception> sourceToTargetError = null, Action<Binding, object, Exception> targetToSourceError = null)
        {
            return Add(new Binding
            {
                TargetPropertyName = propertyName,
                SourcePropertyName = sourcePropertyName,
                explicitSource = source,
                BindingMode = bindingMode,
                Convert = convert,
                ConvertBack = convertBack,
                SourceToTargetError = sourceToTargetError,
                TargetToSourceError = targetToSourceError,
            });
        }

        public Binding Add(string propertyName, string sourcePropertyName, Func<UIElement, UIElement> source, BindingMode bindingMode = BindingMode.OneWay,
            Func<object, object> convert = null, Func<object, object> convertBack = null,
            Action<Binding, object, Exception> sourceToTargetError = null, Action<Binding, object, Exception> targetToSourceError = null)
        {
            return Add(new Binding
            {
                TargetPropertyName = propertyName,
                SourcePropertyName = sourcePropertyName,
                sourceFind = source,
                BindingMode = bindingMode,
                Convert = convert,
                ConvertBack = convertBack,
                SourceToTargetError = sourceToTargetError,
                TargetToSourceError = targetToSourceError,
            });
        }

        public Binding Add(string propertyName, Binding b)
        {
            b.TargetPropertyName = propertyName;
            return Add(b);
        }

        Binding Add(Binding b)
        {
            b.Owner = owner;
            list.Add(b);
            b.Attach();
            return b;
        }

        public Binding this[string propertyName] => list.FirstOrDefault(b => b.TargetPropertyName == propertyName);

        public int Count => list.Count;

        public void Clear() => list.Clear();

        internal void AttachAll()
        {
            foreach (var b in list.ToArray()) b.Attach();
        }

        internal void TargetChanged(string propertyName)
        {
            foreach (var b in list.ToArray()) b.TargetChanged(propertyName);
        }

        public IEnumerator<Binding> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    /// <summary>
    /// A command argument that stands for the event's sender or its args; a number n stands for the
    /// n-th of (args, sender).
    /// </summary>
    public sealed class CommandParameter
    {
        readonly int index;
        CommandParameter(int index) { this.index = index; }
        public static CommandParameter EventSender { get; } = new CommandParameter(1);
        public static CommandParameter EventArgs { get; } = new CommandParameter(0);
        public static implicit operator CommandParameter(int index) => index == 1 ? EventSender : index == 0 ? EventArgs : new CommandParameter(index);
        internal object Resolve(object sender, object args) => index == 1 ? sender : index == 0 ? args : null;
    }

    /// <summary>A command written as an object: event name, method name and its arguments.</summary>
    public class Command
    {
        public string EventName { get; set; }
        public string Method { get; set; }
        public object Target { get; set; }
        public List<object> CommandParameters { get; } = new List<object>();
    }

    public class CommandDescribe
    {
        public string EventName { get; internal set; }
        public string MethodName { get; internal set; }
        public object Target { get; internal set; }
        public Func<UIElement, UIElement> Find { get; internal set; }
        public object[] Parameters { get; internal set; }
        public Action<CpfObject, object> Action { get; internal set; }
    }

    /// <summary>The commands of one element, keyed by event name.</summary>
    public class Commands : IEnumerable<CommandDescribe>
    {
        readonly CpfObject owner;
        readonly List<CommandDescribe> list = new List<CommandDescribe>();

        internal Commands(CpfObject owner) { this.owner = owner; }

        public void Add(string eventName, string methodName)
        {
            list.Add(new CommandDescribe { EventName = eventName, MethodName = methodName, Parameters = new object[0] });
        }

        public void Add(string eventName, string methodName, object target, params object[] parameters)
        {
            list.Add(new CommandDescribe { EventName = eventName, MethodName = methodName, Target = target, Parameters = parameters ?? new object[0] });
        }

        public void Add(string eventName, string methodName, Func<UIElement, UIElement> find, params object[] parameters)
        {
            list.Add(new CommandDescribe { EventName = eventName, MethodName = methodName, Find = find, Parameters = parameters ?? new object[0] });
        }

        public void Add(Command command)
        {
            list.Add(new CommandDescribe { EventName = command.EventName, MethodName = command.Method, Target = command.Target, Parameters = command.CommandParameters.ToArray() });
        }

        public void Add(string eventName, Action<CpfObject, object> action)
        {
            list.Add(new CommandDescribe { EventName = eventName, Action = action });
        }

        public IEnumerator<CommandDescribe> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();

        internal void Invoke(string eventName, object sender, object args)
        {
            foreach (var c in list.Where(c => c.EventName == eventName).ToArray())
            {
                if (c.Action != null) { c.Action(owner, args); continue; }
                var ps = c.Parameters.Select(p => p is CommandParameter cp ? cp.Resolve(sender, args) : p).ToList();
                object target = c.Target ?? (c.Find != null ? c.Find(owner as UIElement) : owner.CommandContext);
                var m = FindMethod(target, c.MethodName, ps.Count);
                if (m == null && c.Target != null)
                {
                    // The given object lacks the method: it is the argument and the command context the target.
                    ps.Insert(0, c.Target);
                    target = owner.CommandContext;
                    m = FindMethod(target, c.MethodName, ps.Count);
                }
                if (m == null)
                    throw new MissingMethodException(target?.GetType().FullName, c.MethodName);
                m.Invoke(target, Arrange(m.GetParameters(), ps, sender, args));
            }
        }

        static MethodInfo FindMethod(object target, string name, int argCount)
        {
            if (target == null) return null;
            var ms = new List<MethodInfo>();
            for (var t = target.GetType(); t != null; t = t.BaseType)
                ms.AddRange(t.GetMethods(CpfObject.All | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
            return ms.FirstOrDefault(m => m.GetParameters().Length == argCount) ?? ms.FirstOrDefault();
        }

        /// <summary>Puts the arguments in the method's parameter order; missing ones are taken by type.</summary>
        static object[] Arrange(ParameterInfo[] pars, List<object> given, object sender, object args)
        {
            var pool = new List<object>(given);
            pool.Add(sender);
            pool.Add(args);
            var result = new object[pars.Length];
            for (int i = 0; i < pars.Length; i++)
            {
                var t = pars[i].ParameterType;
                if (i < given.Count && (given[i] == null ? !t.IsValueType : t.IsInstanceOfType(given[i])))
                {
                    result[i] = given[i];
                    continue;
                }
                var found = pool.FirstOrDefault(o => o != null && t.IsInstanceOfType(o));
                result[i] = found ?? (i < given.Count ? CpfObject.ConvertTo(given[i], t) : (t.IsValueType ? Activator.CreateInstance(t) : null));
            }
            return result;
        }
    }

    /// <summary>
    /// What an element's indexer takes: a binding (source property name and mode) for a property
    /// key, or a command (method name, target and arguments) for an event key.
    /// </summary>
    public sealed class BindingDescribe
    {
        public string Name { get; set; }
        public BindingMode BindingMode { get; set; } = BindingMode.OneWay;
        public object Source { get; set; }
        public object[] Parameters { get; set; } = new object[0];

        public static implicit operator BindingDescribe(string name) => new BindingDescribe { Name = name };
        public static implicit operator BindingDescribe((string, BindingMode) t) => new BindingDescribe { Name = t.Item1, BindingMode = t.Item2 };
        public static implicit operator BindingDescribe((string, object) t) => new BindingDescribe { Name = t.Item1, Source = t.Item2 };
        public static implicit operator BindingDescribe((string, CommandParameter, CommandParameter) t) => new BindingDescribe { Name = t.Item1, Parameters = new object[] { t.Item2, t.Item3 } };
        public static implicit operator BindingDescribe((string, object, CommandParameter, CommandParameter) t) => new BindingDescribe { Name = t.Item1, Source = t.Item2, Parameters = new object[] { t.Item3, t.Item4 } };
    }
}
