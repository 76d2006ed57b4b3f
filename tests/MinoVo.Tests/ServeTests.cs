using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Syromex.AppFramework.Foundation;
using Syromex.AppFramework.Services;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MinoVo.Tests
{
    /// <summary>
    /// This class has no WasServer collection. Parallel runs are turned off for the whole assembly,
    /// so its tests still never overlap others on the helper's UI thread.
    /// </summary>
    public class ServeTests
    {
        private static IWAFServices Services()
        {
            return (IWAFServices)Activator.GetObject(typeof(IWAFServices), Helper.Url + "WAFServices");
        }

        [Fact]
        public void FeedbackDialogServedOverIpcOpensAndClosesWithCancel()
        {
            IWAFServices services = Services();
            // Polls every 100 ms for up to 10 s and closes the first visible FeedbackForm. As a
            // background thread it cannot keep the process alive if the dialog never shows.
            Thread closer = new Thread(() =>
            {
                for (int i = 0; i < 100; i++)
                {
                    Thread.Sleep(100);
                    bool closed = (bool)Program.MainDispatcher.Invoke(new Func<bool>(() =>
                    {
                        foreach (Form form in Application.OpenForms)
                        {
                            if (form is FeedbackForm && form.Visible)
                            {
                                form.Close();
                                return true;
                            }
                        }
                        return false;
                    }));
                    if (closed)
                        return;
                }
            });
            closer.IsBackground = true;
            closer.Start();

            // The call returns only when the dialog closes, so it runs on a task with a 20 s
            // limit.
            Task<ModalResult> call = Task.Run(() => services.ShowFeedBackForm(IntPtr.Zero, Helper.AppId));
            Assert.True(call.Wait(20000), "the feedback dialog did not close");
            Assert.Equal(ModalResult.Cancel, call.Result);
        }

        [Fact]
        public void ProductAppSwitchesTheHelpersLanguage()
        {
            IWAFServices services = Services();
            try
            {
                services.ActiveLanguage = "ja-JP";

                Assert.Equal("ja-JP", services.ActiveLanguage);
            }
            finally
            {
                // Put back to en-US, which other tests expect.
                services.ActiveLanguage = "en-US";
            }
        }
    }
}
