// Stand-in for WUL.Threading.Dispatcher: a WPF-style dispatcher that runs delegates on the thread that created it, through a hidden WinForms control.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace WUL.Threading
{
    /// <summary>
    /// The marshalling control's window handle is created on the owning thread the first time its
    /// message loop goes idle (or when the dispatcher is used on that thread), never in
    /// CurrentDispatcher, so Application.SetCompatibleTextRenderingDefault can still be called
    /// afterwards. Calls from other threads wait until that handle exists.
    /// </summary>
    public class Dispatcher
    {
        [ThreadStatic]
        private static Dispatcher current;

        private readonly Thread thread;
        private readonly ManualResetEvent ready = new ManualResetEvent(false);
        private Control marshal;

        private Dispatcher()
        {
            thread = Thread.CurrentThread;
            Application.Idle += OnIdle;
        }

        public static Dispatcher CurrentDispatcher
        {
            get
            {
                if (current == null)
                {
                    current = new Dispatcher();
                }
                return current;
            }
        }

        /// <summary>
        /// Runs the method synchronously on the dispatcher's thread and returns its result;
        /// exceptions are re-thrown to the caller. On the dispatcher's own thread it runs directly.
        /// </summary>
        public object Invoke(Delegate method, params object[] args)
        {
            if (Thread.CurrentThread == thread)
            {
                return Call(method, args);
            }
            Control target = WaitForMarshal();
            object result = null;
            ExceptionDispatchInfo error = null;
            target.Invoke(new MethodInvoker(delegate
            {
                try
                {
                    result = Call(method, args);
                }
                catch (Exception ex)
                {
                    error = ExceptionDispatchInfo.Capture(ex);
                }
            }));
            if (error != null)
            {
                error.Throw();
            }
            return result;
        }

        /// <summary>
        /// The arguments are arg followed by args, as in the WPF overload.
        /// </summary>
        public object Invoke(DispatcherPriority priority, Delegate method, object arg, params object[] args)
        {
            return Invoke(method, Combine(arg, args));
        }

        /// <summary>
        /// Queues the method on the dispatcher's thread and returns at once, also on that thread.
        /// </summary>
        public IAsyncResult BeginInvoke(Delegate method, params object[] args)
        {
            Control target;
            if (Thread.CurrentThread == thread)
            {
                EnsureMarshal();
                target = marshal;
            }
            else
            {
                target = WaitForMarshal();
            }
            return target.BeginInvoke(method, args);
        }

        public IAsyncResult BeginInvoke(DispatcherPriority priority, Delegate method, object arg, params object[] args)
        {
            return BeginInvoke(method, Combine(arg, args));
        }

        private void OnIdle(object sender, EventArgs e)
        {
            // Mono raises Idle for every thread's message loop; only the owning thread may create
            // the handle.
            if (Thread.CurrentThread == thread)
            {
                Application.Idle -= OnIdle;
                EnsureMarshal();
            }
        }

        private void EnsureMarshal()
        {
            if (marshal == null)
            {
                Control control = new Control();
                IntPtr handle = control.Handle;
                marshal = control;
                ready.Set();
            }
        }

        private Control WaitForMarshal()
        {
            ready.WaitOne();
            return marshal;
        }

        /// <summary>
        /// Calls the delegate, re-throwing what it throws rather than TargetInvocationException.
        /// </summary>
        internal static object Call(Delegate method, object[] args)
        {
            try
            {
                return method.DynamicInvoke(args);
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        private static object[] Combine(object arg, object[] args)
        {
            if (args == null)
            {
                return new object[] { arg };
            }
            object[] all = new object[args.Length + 1];
            all[0] = arg;
            args.CopyTo(all, 1);
            return all;
        }
    }
}
