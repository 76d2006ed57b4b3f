using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using Syromex.AppFramework.Remoting;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Examples
{
    /// <summary>
    /// Example product app: connects to the running WAF helper process of an appId over IPC
    /// and calls it.
    ///   ProductApp.exe appId IsAlive
    ///   ProductApp.exe appId MethodOfWAFServices [arguments...]   (hwnd is passed as zero)
    /// e.g. ProductApp.exe com.syromex.demo ShowFeedBackForm com.syromex.demo
    /// </summary>
    internal static class ProductApp
    {
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: ProductApp.exe appId IsAlive | ProductApp.exe appId Method [arguments...]");
                return 1;
            }
            string url = "ipc://WsAppClient3_" + args[0] + "/";
            ChannelServices.RegisterChannel(new IpcClientChannel(), false);

            if (args[1] == "IsAlive")
            {
                IComObjectAlive program = (IComObjectAlive)Activator.GetObject(typeof(IComObjectAlive), url + "Program");
                Console.WriteLine(program.IsAlive());
                return 0;
            }

            IWAFServices services = (IWAFServices)Activator.GetObject(typeof(IWAFServices), url + "WAFServices");
            string[] values = args.Skip(2).ToArray();
            MethodInfo method = typeof(IWAFServices).GetMethods().FirstOrDefault(m => m.Name == args[1]
                && m.GetParameters().Count(p => p.ParameterType != typeof(IntPtr)) == values.Length);
            if (method == null)
            {
                Console.Error.WriteLine("no method " + args[1] + " with " + values.Length + " arguments");
                return 1;
            }
            int next = 0;
            object[] call = method.GetParameters().Select(p => p.ParameterType == typeof(IntPtr) ? (object)IntPtr.Zero
                : p.ParameterType == typeof(object) ? values[next++]
                : TypeDescriptor.GetConverter(p.ParameterType).ConvertFromInvariantString(values[next++])).ToArray();

            object result = method.Invoke(services, call);
            IAsyncTask task = result as IAsyncTask;
            if (task != null)
            {
                task.WaitDone();
                Console.WriteLine(task.CompletedStatus + " " + task.Result + " " + task.ErrorText);
            }
            else
            {
                Console.WriteLine(result);
            }
            return 0;
        }
    }
}
