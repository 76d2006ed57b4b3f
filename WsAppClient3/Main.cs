using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Windows.Forms;
using Syromex.AppFramework.Foundation;
using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Client
{
    /// <summary>
    /// The WAF helper process: WsAppClient3.exe appId [startapp [langId]].
    /// Publishes Program and WAFServices over an IpcChannel named from the appId and runs the message loop
    /// that Program.MainDispatcher dispatches onto.
    /// </summary>
    internal static class WsAppClient
    {
        [STAThread]
        internal static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: WsAppClient3.exe appId [startapp [langId]]");
                return 1;
            }
            string appId = args[0];
            string startapp = args.Length > 1 ? args[1] : string.Empty;
            string langId = args.Length > 2 ? args[2] : null;

            Program program = new Program(appId, startapp, langId);

            IDictionary props = new Hashtable();
            props["portName"] = PortName(appId);
            BinaryServerFormatterSinkProvider server = new BinaryServerFormatterSinkProvider();
            server.TypeFilterLevel = TypeFilterLevel.Full;
            ChannelServices.RegisterChannel(new IpcChannel(props, new BinaryClientFormatterSinkProvider(), server), false);
            RemotingServices.Marshal(program, "Program");
            RemotingServices.Marshal(new WAFServices(), "WAFServices");

            Application.Run();
            return 0;
        }

        /// <summary>
        /// The IPC port of the helper for one product: a product app connects to
        /// ipc://WsAppClient3_&lt;appId&gt;/Program and .../WAFServices.
        /// </summary>
        internal static string PortName(string appId)
        {
            return "WsAppClient3_" + appId;
        }
    }
}
