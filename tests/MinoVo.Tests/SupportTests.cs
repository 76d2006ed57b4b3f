using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Syromex.AppFramework.Foundation;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;
using Xunit;

namespace MinoVo.Tests
{
    [Collection("WasServer")]
    public class SupportTests
    {
        private readonly WasServerFixture fixture;

        public SupportTests(WasServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void FeedbackArrivesWithItsImageAndLog()
        {
            string imagePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            string logPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
            File.WriteAllBytes(imagePath, new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x00, 0xFF });
            File.WriteAllBytes(logPath, new byte[] { 0x50, 0x4B, 0x05, 0x06, 0x00, 0x0D, 0x0A });

            IAsyncTask task = new SupportServices().SendFeedBack(null, "user@example.com", "The window stays empty.", imagePath, logPath, logPath);

            Assert.True(task.WaitDone(10000));
            Assert.Equal(TaskCompletedStatus.Success, task.CompletedStatus);
            string folder = Path.Combine(fixture.DataFolder, "feedback", task.Result.ToString());
            Assert.Equal(File.ReadAllBytes(imagePath), File.ReadAllBytes(Path.Combine(folder, Path.GetFileName(imagePath))));
            Assert.Equal(File.ReadAllBytes(logPath), File.ReadAllBytes(Path.Combine(folder, Path.GetFileName(logPath))));
            Assert.Contains("The window stays empty.", File.ReadAllText(Path.Combine(folder, "feedback.json")));
        }

        [Fact]
        public void ProxyTestSucceedsThroughTheStandInAndFailsOnAClosedPort()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int closedPort = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            ProxyTestTask through = new ProxyTestTask("127.0.0.1", fixture.Port, string.Empty, string.Empty, string.Empty);
            through.Start();
            ProxyTestTask closed = new ProxyTestTask("127.0.0.1", closedPort, string.Empty, string.Empty, string.Empty);
            closed.Start();

            Assert.True(through.WaitDone(10000) && closed.WaitDone(10000));
            Assert.Equal(TaskCompletedStatus.Success, through.CompletedStatus);
            Assert.Equal(TaskCompletedStatus.Failed, closed.CompletedStatus);
        }
    }
}
