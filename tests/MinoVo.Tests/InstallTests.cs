using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Syromex.AppFramework.Foundation;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;
using Xunit;

namespace MinoVo.Tests
{
    /// <summary>
    /// Download, install through the installer stand-in, and start of a catalogue product that no
    /// other test installs (com.syromex.video); its key in the machine-wide registry goes at the end.
    /// </summary>
    [Collection("WasServer")]
    public class InstallTests
    {
        /// <summary>
        /// The product's key in the machine-wide registry. Each test that can create it deletes it
        /// at the end, so the next test finds the product not installed.
        /// </summary>
        private const string Key = @"Software\Syromex1004";

        public InstallTests(WasServerFixture fixture)
        {
        }

        /// <summary>
        /// Forces a catalogue load from the server before the lookup, so a catalogue or cache
        /// changed by an earlier test cannot hide com.syromex.video.
        /// </summary>
        private static IProduction Video()
        {
            Assert.NotNull(Helper.Url);
            ProductionManager.Instance.Productions.Load(SyncLoadKind.Force).WaitDone();
            return ServicesCenter.GetProduction("com.syromex.video");
        }

        [Fact]
        public void ProductDownloadsInstallsAndStarts()
        {
            IProduction video = Video();
            Process product = null;
            try
            {
                IAsyncTask download = video.Download(true, null);
                Assert.True(download.WaitDone(30000));
                Assert.Equal(TaskCompletedStatus.Success, download.CompletedStatus);
                IAsyncTask install = ((IDownloadAsyncTask)download).Install(null);
                Assert.True(install.WaitDone(60000));
                Assert.Equal(TaskCompletedStatus.Success, install.CompletedStatus);
                Assert.True(video.IsInstalled);
                // Only the day is compared, so a run that crosses midnight fails here.
                Assert.Equal(DateTime.Today, video.InstallDate.Date);

                video.Execute(IntPtr.Zero, ExecuteWait.None);
                string program;
                // The program path is read from the key's Path value and is used to find the
                // started process.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Key))
                    program = (string)key.GetValue("Path");
                // Polls up to 50 × 100 ms = 5 s for a process whose /proc/<id>/cmdline contains
                // that path. Processes without that file are skipped.
                for (int i = 0; i < 50 && product == null; i++)
                {
                    Thread.Sleep(100);
                    product = Process.GetProcesses().FirstOrDefault(p => File.Exists("/proc/" + p.Id + "/cmdline") && File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains(program));
                }
                Assert.NotNull(product);
                Assert.Contains("Installed Syromex Video", File.ReadAllText(Path.Combine(Path.GetDirectoryName(program), "install.log")));
                // Started as the product it shows its window and stays; as an installer it would end.
                Thread.Sleep(2000);
                Assert.False(product.HasExited);
            }
            finally
            {
                // product stays null when the install failed or no process showed in time, and
                // only a found process is killed.
                if (product != null)
                    product.Kill();
                // false: the key may never have been written if the download or install failed.
                Registry.LocalMachine.DeleteSubKeyTree(Key, false);
                // Re-reads the registry so the shared product object reports not installed to
                // later tests.
                video.Refresh();
            }
        }

        [Fact]
        public void TheInstallBarEndsFullThoughItsTimerTicksAfterTheInstallHasEnded()
        {
            IProduction video = Video();
            InstallAppProgressBar bar = null;
            int value;
            try
            {
                Program.MainDispatcher.Invoke(new Action(() =>
                {
                    Form form = new Form();
                    bar = new InstallAppProgressBar();
                    form.Controls.Add(bar);
                    form.Show();
                    bar.StartInstall(video);
                }));
                // Once the install has begun, the UI thread is held until it has ended and the bar's
                // 3 s timer has ticked again.
                bool held = false;
                // Tries every 100 ms, up to 300 times, until one held call has seen the bar still
                // installing. A call that runs before StartInstall has taken effect returns false
                // and is tried again.
                for (int n = 0; n < 300 && !held; n++, Thread.Sleep(100))
                    held = (bool)Program.MainDispatcher.Invoke(new Func<bool>(() =>
                    {
                        // Waits on the UI thread up to 600 × 100 ms = 60 s for the install, so no
                        // timer tick can run in that time.
                        for (int i = 0; bar.IsInstalling && i < 600 && !video.IsInstalled; i++)
                            Thread.Sleep(100);
                        // 3500 ms is longer than the 3 s interval, so the tick queued meanwhile
                        // runs only after the install has ended.
                        Thread.Sleep(bar.IsInstalling ? 3500 : 0);
                        return bar.IsInstalling;
                    }));
                // Time for the queued tick to run before the value is read.
                Thread.Sleep(500);
                value = (int)Program.MainDispatcher.Invoke(new Func<int>(() =>
                {
                    // The form is closed and the value read in one call on the UI thread, where
                    // the bar was built.
                    bar.FindForm().Close();
                    return bar.progressBar.Value;
                }));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(Key, false);
                video.Refresh();
            }

            Assert.Equal(100, value);
        }

        [Fact]
        public void LaunchingAProductNotInstalledOpensTheLicenceForm()
        {
            // Holds only if no earlier test left the product's key behind.
            Assert.False(Video().IsInstalled);
            // The watcher starts before the launch, so it is already polling when the form shows,
            // and it closes that form.
            Task<string> closed = StoreTests.CloseWhenShown(form => form is LicenseStateForm);
            ((IWAFServices)Activator.GetObject(typeof(IWAFServices), Helper.Url + "WAFServices")).LaunchProduction("com.syromex.video", 0);
            Assert.StartsWith("LicenseStateForm", closed.Result);
        }

        [Fact]
        public void CancelledDownloadLeavesTheProductNotInstalled()
        {
            IProduction video = Video();
            IAsyncTask download = video.Download(true, null);
            // Cancelled right after starting, so the task must end as Cancelled within the 30 s
            // wait.
            download.Cancel();

            Assert.True(download.WaitDone(30000));
            Assert.Equal(TaskCompletedStatus.Cancelled, download.CompletedStatus);
            // Refresh so IsInstalled reflects the registry rather than any earlier state.
            video.Refresh();
            Assert.False(video.IsInstalled);
        }

        [Fact]
        public void RefreshRaisesInstallOnceAndRemoveWhenTheKeyGoes()
        {
            IProduction video = Video();
            int installs = 0, removes = 0;
            video.Install += (s, e) => installs++;
            video.Remove += (s, e) => removes++;
            try
            {
                // The key is written by hand, with this assembly's path as Path, so Refresh sees
                // an install without any installer running.
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key))
                    key.SetValue("Path", typeof(InstallTests).Assembly.Location);
                video.Refresh();
                // A second Refresh with the key unchanged must not raise Install again.
                video.Refresh();
                Assert.Equal(1, installs);
                Assert.True(video.IsInstalled);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(Key, false);
            }
            // This runs after the finally has deleted the key, so this Refresh must raise Remove
            // exactly once.
            video.Refresh();
            Assert.Equal(1, removes);
            Assert.False(video.IsInstalled);
        }
    }
}
