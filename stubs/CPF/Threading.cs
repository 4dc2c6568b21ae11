// Stand-in for the CPF UI framework's dispatcher (CPF.Threading.Dispatcher, DispatcherTimer): with
// no UI loop, Invoke runs the action at once (one at a time).
using System;

namespace CPF.Threading
{
    public class Dispatcher
    {
        static readonly object gate = new object();

        public static Dispatcher MainThread { get; } = new Dispatcher();

        public void Invoke(Action action)
        {
            lock (gate) action();
        }
    }

    /// <summary>Named by an alias only; no member is called.</summary>
    public class DispatcherTimer
    {
    }
}
