using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Syromex.AppFramework.Common;
using Syromex.AppFramework.Services;
using WasServer;
using Xunit;

namespace MinoVo.Tests
{
    /// <summary>
    /// The WAS stand-in started for the test run on a free port with a new data folder, and the
    /// helper's login-server setting pointed at it (saved, so a helper process started later
    /// reaches it too), and the catalogue loaded from it. The settings are the test run's own
    /// (TestMachine).
    /// </summary>
    public sealed class WasServerFixture
    {
        public WasServerFixture()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            DataFolder = Path.Combine(Path.GetTempPath(), "was-" + Guid.NewGuid().ToString("N"));
            new Server(DataFolder).Start(Port);

            SystemAttributeUtils settings = SystemAttributeUtils.Instance;
            settings.ServerType = 1;
            settings.ServerAddr = "127.0.0.1";
            settings.ServerPort = Port;
            settings.Save();
            // A helper started before the stand-in could not load it.
            ProductionManager.Instance.Productions.Load(SyncLoadKind.Force).WaitDone();
        }

        public int Port { get; private set; }

        public string DataFolder { get; private set; }
    }

    [CollectionDefinition("WasServer")]
    public class WasServerCollection : ICollectionFixture<WasServerFixture>
    {
    }
}
