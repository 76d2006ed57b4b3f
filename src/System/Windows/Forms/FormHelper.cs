/*
 * Runs a dialog-producing delegate on a background AsyncTask while the calling GUI thread stays
 * usable. ShowDialog disables each visible, enabled window of the calling thread and starts the
 * task. It then pumps messages with Application.DoEvents every 100 ms until the task completes or
 * WAF reports exit or updating, and re-enables only the windows it disabled. Show runs the same
 * delegate but waits without pumping. Disabling uses EnumThreadWindows, with a GCHandle passing
 * the result list to the callback and the static taskActiveWindow naming a window to skip.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Syromex.AppFramework.Common;
using Syromex.AppFramework.Foundation;
using Syromex.AppFramework.Tasks;
using System.Windows.Forms;

namespace System.Windows.Forms
{
    public static class FormHelper
    {
        public delegate bool EnumThreadWindowsCallback( IntPtr hWnd, IntPtr lParam );

        /// <summary>
        /// Set only for the length of one DisableTaskWindows call, so the enumeration callback can
        /// spare that window; it is reset to zero afterwards.
        /// </summary>
        private static IntPtr taskActiveWindow;

        [DllImport( "kernel32.dll", CharSet = CharSet.Auto, ExactSpelling = true )]
        public static extern int GetCurrentThreadId();

        [DllImport( "user32.dll", CharSet = CharSet.Auto, ExactSpelling = true )]
        public static extern bool IsWindow( IntPtr hWnd );

        [DllImport( "user32.dll", CharSet = CharSet.Auto, ExactSpelling = true )]
        public static extern bool IsWindowVisible( IntPtr hWnd );

        [DllImport( "user32.dll", CharSet = CharSet.Auto, ExactSpelling = true )]
        public static extern bool IsWindowEnabled( IntPtr hWnd );

        [DllImport( "user32.dll", CharSet = CharSet.Auto, ExactSpelling = true )]
        public static extern bool EnableWindow( IntPtr hWnd, bool bEnable );

        [DllImport( "user32.dll", CharSet = CharSet.Auto, ExactSpelling = true )]
        private static extern bool AllowSetForegroundWindow( int dwProcessId );

        [DllImport( "user32.dll", CharSet = CharSet.Auto, ExactSpelling = true )]
        public static extern bool SetForegroundWindow( IntPtr hWnd );

        [DllImport( "user32.dll", CharSet = CharSet.Auto, ExactSpelling = true )]
        public static extern void PostQuitMessage( int nExitCode );

        [DllImport( "user32.dll", CharSet = CharSet.Auto, ExactSpelling = true )]
        public static extern IntPtr GetTopWindow( IntPtr hwnd );

        [DllImport( "user32.dll", CharSet = CharSet.Auto, ExactSpelling = true )]
        public static extern bool EnumThreadWindows( int dwThreadId, EnumThreadWindowsCallback lpfn, IntPtr lParam );

        [DllImport( "user32.dll" )]
        public static extern bool InSendMessage();

        [DllImport( "kernel32.dll", SetLastError = true )]
        public static extern bool CloseHandle( IntPtr handle );


        /// <summary>
        /// 显示模态对话框(带消息队列)
        /// </summary>
        /// <param name="showDialogProc">在gui线程下模态窗口代理执行上下文</param>
        /// <param name="ownerHwnd">模态窗口父窗口句柄</param>
        /// <param name="userState">传递的上下文参数</param>
        /// <returns>模态窗口关闭时返回的结果</returns>
        public static T ShowDialog<T>( ShowDialogDelegate<T> showDialogProc, IntPtr ownerHwnd, object userState = null )
        {
            // Stays default(T) if the delegate throws or the loop ends early because WAF is
            // exiting or updating.
            T result = default( T );

            // 获取 GUI线程信息
            Form activeForm = Form.ActiveForm;

            // A zero owner falls back to the active form's handle; if there is none, the delegate
            // receives IntPtr.Zero.
            if( ownerHwnd == IntPtr.Zero && activeForm != null )
                ownerHwnd = activeForm.Handle;

            // 禁用窗口
            List<IntPtr> hDisabledTaskWindows = DisableTaskWindows( IntPtr.Zero );
            // DisableTaskWindows was passed IntPtr.Zero, so no window was spared; the finally
            // block re-enables the disabled windows even if the loop throws.
            try
            {
                // Grants foreground rights to any process, so a dialog created on the worker
                // thread can come to the front.
                AllowSetForegroundWindow();

                // 创建一个异步任务来处理模态对话框的 LOOP
                AsyncTaskWorkCallback onTaskWorkEvent = delegate( AsyncTask t, object state )
                {
                    // 调用委托
                    try
                    {
                        // Runs on the task's thread. Exceptions are logged and turned into a false
                        // task result instead of propagating, and result is read only after the
                        // loop ends.
                        result = showDialogProc( ownerHwnd, userState );
                    }
                    catch( Exception ex )
                    {
                        Loger.Write( ex );
                        return false;
                    }
                    return true;
                };

                AsyncTask task = new AsyncTask( onTaskWorkEvent, null );
                task.Start();
                // 不断的轮询结果
                do
                {
                    // WaitDone(100) returning false means the task is still running, so GUI
                    // messages are pumped. The loop also ends on WAF.IsExited or WAF.IsUpdating
                    // without waiting for the task.
                    if( !task.WaitDone( 100 ) )
                    {
                        // 分发GUI消息
                        Application.DoEvents();
                    }

                } while( !WAF.IsExited && !WAF.IsUpdating && !task.IsCompleted );
            }
            finally
            {
                // Windows that were already disabled before this call are not in the list, so they
                // stay disabled.
                EnableTaskWindows( hDisabledTaskWindows );
            }

            return result;
        }


        /// <summary>
        /// 在后台线程执行一个工作项(不带消息队列)
        /// </summary>
        /// <param name="showDialogProc"></param>
        /// <param name="ownerHwnd"></param>
        /// <param name="userState"></param>
        public static T Show<T>( ShowDialogDelegate<T> showDialogProc, IntPtr ownerHwnd, object userState = null )
        {
            // 获取进程激活权限
            AllowSetForegroundWindow();

            // 创建一个异步任务来处理模态对话框的 LOOP
            T callResut = default( T );

            // Same wrapper as in ShowDialog, but here the caller waits in WaitDone() without
            // calling DoEvents.
            AsyncTaskWorkCallback onTaskWorkEvent = delegate( AsyncTask t, object state )
            {
                // 调用委托
                try
                {
                    callResut = showDialogProc( ownerHwnd, userState );
                }
                catch( Exception ex )
                {
                    Loger.Write( ex );
                    return false;
                }
                return true;
            };

            AsyncTask task = new AsyncTask( onTaskWorkEvent, null );
            task.Start();
            task.WaitDone();

            return callResut;
        }


        /// <summary>
        /// 显示模态对话框(带消息队列)
        /// </summary>
        /// <param name="showDialogProc">在gui线程下模态窗口代理执行上下文</param>
        /// <param name="ownerHwnd">模态窗口父窗口句柄</param>
        /// <param name="userState">传递的上下文参数</param>
        /// <returns>模态窗口关闭时返回的结果</returns>
        public static DialogResult ShowDialog( ShowDialogDelegate<DialogResult> showDialogProc, IntPtr ownerHwnd, object userState = null )
        {
            return ShowDialog<DialogResult>( showDialogProc, ownerHwnd, userState );
        }


        /// <summary>
        /// Runs the same pumping loop and hands back the task the delegate returned, without
        /// waiting on it.
        /// </summary>
        public static IAsyncTask ShowDialogAsync( ShowDialogDelegate<IAsyncTask> showDialogProc, IntPtr ownerHwnd, object userState = null )
        {
            return ShowDialog<IAsyncTask>( showDialogProc, ownerHwnd, userState );
        }



        /// <summary>
        /// 获取进程激活权限
        /// </summary>
        public static void AllowSetForegroundWindow()
        {
            // The native call is skipped on Windows versions below 5, which lack it; -1 allows any
            // process.
            if( Environment.OSVersion.Version.Major >= 5 )
                AllowSetForegroundWindow( -1 );
        }

        private static bool DoDisableWindow( IntPtr window, IntPtr data )
        {
            // lParam carries the GCHandle made in DisableTaskWindows, so its target is the list
            // being filled.
            GCHandle gc = (GCHandle)data;
            List<IntPtr> windows = (List<IntPtr>)gc.Target;
            // 激活窗口不能被禁用
            if( window == taskActiveWindow )
                return true;

            // Only visible, enabled windows are recorded and disabled, so hidden or
            // already-disabled windows are left alone; returning true continues the enumeration.
            if( IsWindowVisible( window ) && IsWindowEnabled( window ) )
            {
                windows.Add( window );
                EnableWindow( window, false );
            }

            return true;
        }

        public static List<IntPtr> DisableTaskWindows( IntPtr activeWindow )
        {
            // Covers only the current thread's windows. For example, a visible main form and a
            // visible tool window are disabled and listed, while a hidden form is skipped.
            taskActiveWindow = activeWindow;
            List<IntPtr> list = new List<IntPtr>();
            // The GCHandle lets the native callback reach the managed list and is freed in the
            // finally block.
            GCHandle gc = GCHandle.Alloc( list );
            try
            {
                try
                {
                    EnumThreadWindows( GetCurrentThreadId(), DoDisableWindow, (IntPtr)gc );
                }
                catch
                {
                    // If enumeration throws, the windows disabled so far are re-enabled; the
                    // returned list still names them.
                    EnableTaskWindows( list );
                }
            }
            finally
            {
                taskActiveWindow = IntPtr.Zero;
                gc.Free();
            }
            return list;
        }

        public static void EnableTaskWindows( List<IntPtr> windows )
        {
            if( windows != null )
            {
                foreach( IntPtr hWnd in windows )
                {
                    // The IsWindow check skips handles destroyed since they were disabled.
                    if( IsWindow( hWnd ) )
                        EnableWindow( hWnd, true );
                }
            }
        }
    }
}
