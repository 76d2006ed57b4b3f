using System;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using Syromex.AppFramework.Remoting;

namespace Syromex.AppFramework.Examples
{
    /// <summary>
    /// Example product app: connects to the running WAF helper process of an appId over IPC
    /// and calls it. Usage: ProductApp.exe appId IsAlive
    /// </summary>
    internal static class ProductApp
    {
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: ProductApp.exe appId IsAlive");
                return 1;
            }
            string url = "ipc://WsAppClient3_" + args[0] + "/";
            ChannelServices.RegisterChannel(new IpcClientChannel(), false);

            IComObjectAlive program = (IComObjectAlive)Activator.GetObject(typeof(IComObjectAlive), url + "Program");
            Console.WriteLine(program.IsAlive());
            return 0;
        }
    }
}
