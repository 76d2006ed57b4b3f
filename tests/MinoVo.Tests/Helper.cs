using System;
using System.IO;
using System.Threading;
using Syromex.AppFramework.Client;
using Syromex.AppFramework.Configuration;
using Syromex.AppFramework.Remoting;

namespace MinoVo.Tests
{
    /// <summary>
    /// The helper process's Main, started once for the test run on its own STA thread as
    /// WsAppClient3.exe runs it (one IPC channel per process).
    /// </summary>
    internal static class Helper
    {
        public const string AppId = "com.test.helper";

        public static readonly string LogFile = Path.Combine(Config.RootFolder, "Log", AppId + "_main.log");

        private static readonly Lazy<string> url = new Lazy<string>(Start);

        /// <summary>The URL the helper publishes its objects under.</summary>
        public static string Url
        {
            get { return url.Value; }
        }

        private static string Start()
        {
            File.Delete(LogFile);
            Thread main = new Thread(() => WsAppClient.Main(new[] { AppId, "main", "en-US" }));
            main.SetApartmentState(ApartmentState.STA);
            main.IsBackground = true;
            main.Start();
            string address = "ipc://" + WsAppClient.PortName(AppId) + "/";
            for (int i = 0; ; i++)
            {
                try
                {
                    ((IComObjectAlive)Activator.GetObject(typeof(IComObjectAlive), address + "Program")).IsAlive();
                    return address;
                }
                catch (Exception) when (i < 100)
                {
                    Thread.Sleep(100);
                }
            }
        }
    }
}
