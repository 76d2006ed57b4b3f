using System;
using System.Runtime.Remoting.Channels;
using System.Threading;
using System.Windows.Forms;
using Syromex.AppFramework.Foundation;
using Syromex.AppFramework.Remoting;
using Syromex.AppFramework.Services;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MinoVo.Tests
{
    public class ServeTests
    {
        /// <summary>
        /// Starts the helper process's Main on its own STA thread, as WsAppClient3.exe runs it,
        /// and returns the URL its objects are published under.
        /// </summary>
        internal static string StartHelper(string appId)
        {
            Thread main = new Thread(() => Syromex.AppFramework.Client.WsAppClient.Main(new[] { appId, "main", "en-US" }));
            main.SetApartmentState(ApartmentState.STA);
            main.IsBackground = true;
            main.Start();
            string url = "ipc://" + Syromex.AppFramework.Client.WsAppClient.PortName(appId) + "/";
            for (int i = 0; ; i++)
            {
                try
                {
                    ((IComObjectAlive)Activator.GetObject(typeof(IComObjectAlive), url + "Program")).IsAlive();
                    return url;
                }
                catch (Exception) when (i < 100)
                {
                    Thread.Sleep(100);
                }
            }
        }

        [Fact]
        public void FeedbackDialogServedOverIpcOpensAndClosesWithCancel()
        {
            string url = StartHelper("com.test.serve");
            IWAFServices services = (IWAFServices)Activator.GetObject(typeof(IWAFServices), url + "WAFServices");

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
            closer.Start();

            Assert.Equal(ModalResult.Cancel, services.ShowFeedBackForm(IntPtr.Zero, "com.test.serve"));
        }
    }
}
