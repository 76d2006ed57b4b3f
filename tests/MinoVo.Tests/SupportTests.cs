using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.Controls.Controlers.Validation;
using Newtonsoft.Json.Linq;
using Syromex.AppFramework.Common;
using Syromex.AppFramework.Configuration;
using Syromex.AppFramework.Foundation;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;
using WUL.Ctrls;
using Xunit;

namespace MinoVo.Tests
{
    [Collection("WasServer")]
    public class SupportTests
    {
        /// <summary>
        /// Gives the server's data folder and port.
        /// </summary>
        private readonly WasServerFixture fixture;

        public SupportTests(WasServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void FeedbackArrivesWithItsImageAndLog()
        {
            // Random names keep the files apart from those of other runs in the feedback folders.
            string imagePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            string logPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
            File.WriteAllBytes(imagePath, new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x00, 0xFF });
            File.WriteAllBytes(logPath, new byte[] { 0x50, 0x4B, 0x05, 0x06, 0x00, 0x0D, 0x0A });

            IAsyncTask task = new SupportServices().SendFeedBack(null, "user@example.com", "The window stays empty.", imagePath, logPath, logPath);

            Assert.True(task.WaitDone(10000));
            Assert.Equal(TaskCompletedStatus.Success, task.CompletedStatus);
            // Each feedback is stored in a folder named by the returned id, with the attachments
            // under their own file names.
            string folder = Path.Combine(fixture.DataFolder, "feedback", task.Result.ToString());
            Assert.Equal(File.ReadAllBytes(imagePath), File.ReadAllBytes(Path.Combine(folder, Path.GetFileName(imagePath))));
            Assert.Equal(File.ReadAllBytes(logPath), File.ReadAllBytes(Path.Combine(folder, Path.GetFileName(logPath))));
            Assert.Contains("The window stays empty.", File.ReadAllText(Path.Combine(folder, "feedback.json")));
        }

        /// <summary>
        /// Sends feedback from the dialog for the demo, first with no email (its tip left to go
        /// away by itself); offThread tells whether the tip went or the form closed off its UI thread.
        /// </summary>
        private static ModalResult SendFromTheDialog(out bool offThread)
        {
            bool off = false;
            IWAFServices services = StoreTests.Services();
            Task.Run(() =>
            {
                Form form = StoreTests.WhenShown<FeedbackForm>();
                Program.MainDispatcher.Invoke(new Action(() =>
                {
                    Control email = form.Controls.Find("tbEmail", true)[0];
                    // Records whether closing ran off the UI thread. |= keeps any true.
                    form.FormClosing += (s, e) => off |= form.InvokeRequired;
                    ((Button)form.Controls.Find("btnSubmit", true)[0]).PerformClick();
                    // The first submit, with no email, shows exactly one TipsControl beside
                    // tbEmail. Single throws on none or on more than one.
                    email.Parent.Controls.OfType<TipsControl>().Single().Disposed += (s, e) => off |= form.InvokeRequired;
                }));
                // 3 s for the tip to go away by itself before the second submit.
                Thread.Sleep(3000);
                // BeginInvoke, so this task does not wait on the submit that closes the dialog.
                Program.MainDispatcher.BeginInvoke(new Action(() =>
                {
                    form.Controls.Find("tbEmail", true)[0].Text = "user@example.com";
                    form.Controls.Find("tbDescription", true)[0].Text = "The window stays empty.";
                    ((Button)form.Controls.Find("btnSubmit", true)[0]).PerformClick();
                }));
            });
            // Returns when the dialog closes, by which time off has been set by the handlers.
            ModalResult result = services.ShowFeedBackForm(IntPtr.Zero, "com.syromex.demo");
            offThread = off;
            return result;
        }

        [Fact]
        public void FeedbackFromTheDialogAttachesTheProductsLogs()
        {
            // The demo's helper log and its installer's log, as they leave them.
            string[] logs = { Path.Combine(Config.RootFolder, "Log", "com.syromex.demo_main.log"),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Syromex", "Programs", "1001", "install.log") };
            // Both files are created so the dialog has these logs to attach.
            foreach (string log in logs)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(log));
                File.WriteAllText(log, "a line");
            }
            bool offThread;

            ModalResult result = SendFromTheDialog(out offThread);

            // The newest Log_*.zip across all feedback folders, since earlier tests leave theirs.
            string zip = Directory.GetFiles(Path.Combine(fixture.DataFolder, "feedback"), "Log_*.zip", SearchOption.AllDirectories).OrderBy(File.GetLastWriteTimeUtc).Last();
            // Zip entry names are stored as plain bytes, so the file names can be found in the raw
            // file.
            string entries = Encoding.UTF8.GetString(File.ReadAllBytes(zip));
            Assert.Equal(ModalResult.OK, result);
            Assert.All(logs, log => Assert.Contains(Path.GetFileName(log), entries));
            Assert.False(offThread, "the tip went or the form closed off its UI thread");
        }

        [Fact]
        public void FeedbackFromTheDialogSendsAProductsOneZipLogAndKeepsIt()
        {
            string log = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
            File.WriteAllBytes(log, new byte[] { 0x50, 0x4B, 0x05, 0x06 });
            // A copy of the cached demo entry with logPaths set to one zip file, assigned to the
            // live production.
            JObject demo = (JObject)JObject.Parse(File.ReadAllText(ProductionCollection.CacheFile))["products"].First(p => (string)p["id"] == "com.syromex.demo");
            demo["logPaths"] = log;
            ((Production)ServicesCenter.GetProduction("com.syromex.demo")).Data = demo;
            bool offThread;
            try
            {
                Assert.Equal(ModalResult.OK, SendFromTheDialog(out offThread));
            }
            finally
            {
                // A forced load restores the demo's entry for later tests.
                ProductionManager.Instance.Productions.Load(SyncLoadKind.Force).WaitDone();
            }

            // The zip is sent under its own name exactly once, and the local file is kept.
            Assert.Single(Directory.GetFiles(Path.Combine(fixture.DataFolder, "feedback"), Path.GetFileName(log), SearchOption.AllDirectories));
            Assert.True(File.Exists(log));
        }

        [Fact]
        public void ProxyTestSucceedsThroughTheStandInAndFailsOnAClosedPort()
        {
            // Port 0 picks a free port, which is released, so connections to it fail.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int closedPort = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            // Through the server's own port.
            ProxyTestTask through = new ProxyTestTask("127.0.0.1", fixture.Port, string.Empty, string.Empty, string.Empty);
            through.Start();
            ProxyTestTask closed = new ProxyTestTask("127.0.0.1", closedPort, string.Empty, string.Empty, string.Empty);
            closed.Start();

            Assert.True(through.WaitDone(10000) && closed.WaitDone(10000));
            Assert.Equal(TaskCompletedStatus.Success, through.CompletedStatus);
            Assert.Equal(TaskCompletedStatus.Failed, closed.CompletedStatus);
        }

        [Fact]
        public void NetworkSettingSavesPortsThatAreNoNumberAsZeroWhereNoServerIsUsed()
        {
            SystemAttributeUtils settings = SystemAttributeUtils.Instance;
            Assert.NotNull(StoreTests.Services());
            ServicesCenter.CurrenProductionId = "com.syromex.demo";
            // BeginInvoke, so this thread is not held by the form it opens.
            Program.MainDispatcher.BeginInvoke(new Action(() => LicenseStateForm.ShowLicenseStateForm(null, PageSwitchIndex.PAGE_PROXYSETTING)));
            Form form = StoreTests.WhenShown<LicenseStateForm>();
            try
            {
                Program.MainDispatcher.Invoke(new Action(() =>
                {
                    ((GComboBox)form.Controls.Find("cbbNetType", true)[0]).SelectedIndex = 0;
                    ((GComboBox)form.Controls.Find("cbbServerType", true)[0]).SelectedIndex = 0;
                    // "80a" is no number, so both ports must be saved as 0.
                    form.Controls.Find("tbPort", true)[0].Text = "80a";
                    form.Controls.Find("tbServerPort", true)[0].Text = "80a";
                    // The page and its confirm handler are not public, so they are reached by
                    // reflection.
                    object page = typeof(LicenseStateForm).GetProperty("ProxySettingPage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    typeof(ProxySettingPage).GetMethod("btnConfirm_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty });
                }));

                Assert.Equal(0, settings.ProxyPort);
                Assert.Equal(0, settings.ServerPort);
            }
            finally
            {
                // The fixture's server settings are saved back, so later tests reach the server
                // again.
                settings.ServerType = 1;
                settings.ServerAddr = "127.0.0.1";
                settings.ServerPort = fixture.Port;
                settings.Save();
                Program.MainDispatcher.Invoke(new Action(form.Close));
            }
        }
    }
}
