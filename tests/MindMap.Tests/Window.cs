using System;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace 心智图1._0.Tests
{
    /// <summary>
    /// The main window as Program builds it, with reflection access to its private parts.
    /// </summary>
    internal sealed class Window : IDisposable
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        public readonly MindMap_Main Main;

        public Window() { Main = new MindMap_Main(); }
        public Window(string file) { Main = new MindMap_Main(file); }

        /// <summary>A private field or property of the window.</summary>
        public T Get<T>(string name)
        {
            FieldInfo f = typeof(MindMap_Main).GetField(name, All);
            return (T)(f != null ? f.GetValue(Main) : typeof(MindMap_Main).GetProperty(name, All).GetValue(Main));
        }

        public void Set(string name, object value) { typeof(MindMap_Main).GetField(name, All).SetValue(Main, value); }

        /// <summary>Calls a private method, such as a handler, with the given arguments.</summary>
        public object Call(string name, params object[] args)
        {
            try { return typeof(MindMap_Main).GetMethod(name, All).Invoke(Main, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>Raises a handler the way its control would, with empty event arguments.</summary>
        public void Click(string handler) { Call(handler, Main, EventArgs.Empty); }

        public void Dispose() { Main.Dispose(); }
    }
}
