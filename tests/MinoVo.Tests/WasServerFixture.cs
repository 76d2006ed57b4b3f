using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Syromex.AppFramework.Common;
using Syromex.AppFramework.Configuration;
using Syromex.AppFramework.Services;
using WasServer;
using Xunit;

namespace MinoVo.Tests
{
    /// <summary>
    /// The WAS stand-in started for the test run on a free port with a new data folder, and the
    /// helper's login-server setting pointed at it (saved, so a helper process started later
    /// reaches it too), and the catalogue loaded from it. The settings and the remembered
    /// account are restored at the end.
    /// </summary>
    public sealed class WasServerFixture : IDisposable
    {
        private static readonly string AccountFile = Path.Combine(Config.RootFolder, "Member.ini");
        private readonly int serverType, serverPort;
        private readonly string serverAddr, savedAccount;

        public WasServerFixture()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            DataFolder = Path.Combine(Path.GetTempPath(), "was-" + Guid.NewGuid().ToString("N"));
            new Server(DataFolder).Start(Port);

            savedAccount = File.Exists(AccountFile) ? File.ReadAllText(AccountFile) : null;
            SystemAttributeUtils settings = SystemAttributeUtils.Instance;
            serverType = settings.ServerType;
            serverAddr = settings.ServerAddr;
            serverPort = settings.ServerPort;
            settings.ServerType = 1;
            settings.ServerAddr = "127.0.0.1";
            settings.ServerPort = Port;
            settings.Save();
            // A catalogue cached from an earlier stand-in names that one's pages and files.
            ProductionManager.Instance.Productions.Load(SyncLoadKind.Force).WaitDone();
        }

        public int Port { get; private set; }

        public string DataFolder { get; private set; }

        public void Dispose()
        {
            SystemAttributeUtils settings = SystemAttributeUtils.Instance;
            settings.ServerType = serverType;
            settings.ServerAddr = serverAddr;
            settings.ServerPort = serverPort;
            settings.Save();
            if (savedAccount != null)
                File.WriteAllText(AccountFile, savedAccount);
            else
                File.Delete(AccountFile);
        }
    }

    [CollectionDefinition("WasServer")]
    public class WasServerCollection : ICollectionFixture<WasServerFixture>
    {
    }
}
