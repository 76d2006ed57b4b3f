/*
 * Shows a single progress bar for getting an app onto the machine: an app that is not installed is
 * first downloaded, then installed. The download fills the bar from 0 to 80 and the install fills
 * it from 80 to 100. StartInstall starts the download task and hooks its events; on a successful
 * download, the completed handler starts the install task in the same task field, along with a
 * timer that creeps the bar forward between install updates. Each task event is passed through
 * SafeInvoke to a matching OnSafe handler, because WinForms controls must be changed on their UI
 * thread. Completed is raised when the download does not succeed or when the install finishes.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

using WUL.Ctrls;

using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;
using System.Diagnostics;

namespace Syromex.AppFramework.Foundation
{
    /// <summary>
    /// Summary description for InstallAppProgressBar.
    /// </summary>
    [ToolboxItem(true)]
    public partial class InstallAppProgressBar : GUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        internal GProgressBar progressBar;
        /// <summary>
        /// Created only when the install phase starts; it is disposed when the install completes or
        /// the control is disposed.
        /// </summary>
        private System.Threading.Timer timer;
        /// <summary>
        /// True from the start of the install task until it completes; CancelInstall reads this
        /// flag so it leaves a running install alone.
        /// </summary>
        internal bool IsInstalling = false;
        public InstallAppProgressBar()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // The timer is not held in components, so it is disposed here rather than in
            // Dispose(bool).
            this.Disposed += new EventHandler(InstallAppProgressBar_Disposed);
        }

        void InstallAppProgressBar_Disposed(object sender, EventArgs e)
        {
            if (timer != null)
                timer.Dispose();
        }

        /// <summary>
        /// An installed production is launched at once, with no progress shown or events raised.
        /// Otherwise the bar is shown and the download starts; if Download returns null, no handler
        /// is hooked.
        /// </summary>
        internal void StartInstall(IProduction production)
        {
            progressBar.Value = 0;

            if (production != null)
            {
                if (!production.IsInstalled)
                {
                    IsInstalling = false;
                    this.Show();
                    task = production.Download(false, production);
                    if (task != null)
                    {
                        task.ProgressChanged += OnDownloadProgress;
                        task.Completed += OnDownloadCompleted;
                    }
                }
                else
                {
                    production.Execute(this.ContainerHandle, ExecuteWait.None);
                }
            }
        }

        private void OnDownloadProgress(object sender, IProgressChangedEventArgs e)
        {
            this.SafeInvoke(new IProgressChangedEventHandler(this.OnSafeDownloadProgress), sender, e);
        }
        /// <summary>
        /// Maps the download percentage to the first 80 percent of the bar, so 50 percent
        /// downloaded shows as 40.
        /// </summary>
        private void OnSafeDownloadProgress(object sender, IProgressChangedEventArgs e)
        {
            if (!progressBar.VisibleCore)
            {
                progressBar.Show();
            }

            // Report progress as a percentage of the total task.
            progressBar.Value = (int)(e.ProgressPercentage * 0.8);
        }

        private void OnDownloadCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            this.SafeInvoke(new AsyncTaskCompletedEventHandler(this.OnSafeDownloadCompleted), sender, e);
        }

        private void OnSafeDownloadCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            if (e.Status == TaskCompletedStatus.Success)
            {
                // Sets the bar to the full download share even if the last progress event stopped
                // short of 100.
                progressBar.Value = 80;
                // Only a download task can start the install; a successful completion from any
                // other sender changes nothing beyond the bar.
                if (sender is IDownloadAsyncTask)
                {
                    IsInstalling = true;
                    task = (sender as IDownloadAsyncTask).Install(e.UserState);
                    task.ProgressChanged += OnInstallProgress;
                    task.Completed += OnInstallCompleted;

                    // Ticks every 3 seconds on a pool thread, with the first tick 3 seconds after
                    // start.
                    timer = new System.Threading.Timer(timer_Tick, null, 3000, 3000);
                }
            }
            else if (this.Completed != null)
            {
                this.Completed(sender, e);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, not the UI thread, and moves the bar on the UI thread
        /// through SafeBeginInvoke.
        /// </summary>
        void timer_Tick(object state)
        {
            this.SafeBeginInvoke(new MethodInvoker(delegate
            {
                // The creep stops at 99, so only the install's completion shows 100; once the bar
                // reaches 99, the timer disposes itself.
                if (progressBar.Value < 99)
                {
                    progressBar.Value++;
                }
                else
                {
                    timer.Dispose();
                }
            }));
        }

        /// <summary>
        /// Install progress fills the last 20 percent of the bar, so 50 percent installed gives 80
        /// + 10 = 90.
        /// </summary>
        private void OnInstallProgress(object sender, IProgressChangedEventArgs e)
        {
            this.SafeInvoke(new IProgressChangedEventHandler(this.OnSafeInstallProgress), sender, e);
        }

        /// <summary>
        /// Update the progress bar status.
        /// </summary>
        /// <param name="sender">Work that is in progress.</param>
        /// <param name="e">Task progress infomation</param>
        private void OnSafeInstallProgress(object sender, IProgressChangedEventArgs e)
        {

            // Report progress as a percentage of the total task.
            progressBar.Value = (int)(80 + e.ProgressPercentage * 0.2);

        }

        private void OnInstallCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            this.SafeInvoke(new AsyncTaskCompletedEventHandler(this.OnSafeInstallCompleted), sender, e);
        }

        private void OnSafeInstallCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            IsInstalling = false;
            // Reuses the Disposed handler to stop the creeping timer before setting the bar to
            // 100.
            InstallAppProgressBar_Disposed(sender, null);

            // The background operation has finished.

            progressBar.Value = 100;

            if (this.Completed != null)
            {
                this.Completed(sender, e);
            }
        }

        /// <summary>
        /// Cancels whichever task is current, download or install, whereas CancelInstall leaves an
        /// install running.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (task != null)
            {
                task.Cancel();
            }

            if (this.Cancel != null) this.Cancel(sender, e);
            this.Hide();
        }

        public void CancelInstall()
        {
            // Reads the field once so that the check and the cancel use the same task; exceptions
            // from Cancel are only traced.
            IAsyncTask t = task;
            if (!IsInstalling && t != null)
            {
                try
                {
                    t.Cancel();
                }
                catch (Exception exp)
                {
                    Trace.WriteLine(exp, "InstallAppProgressBar.CancelInstall");
                }
            }
        }


        /// <summary>
        /// Occurs when the user cancel installing.
        /// </summary>
        [Category("Action")]
        public event EventHandler Cancel;

        /// <summary> 
        /// This event is raised when a task has completed.
        /// </summary>
        public event AsyncTaskCompletedEventHandler Completed;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar = new WUL.Ctrls.GProgressBar();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar.Location = new System.Drawing.Point(0, 0);
            this.progressBar.Margin = new System.Windows.Forms.Padding(0);
            this.progressBar.Name = "progressBar";
            this.progressBar.ShowPercent = false;
            this.progressBar.Size = new System.Drawing.Size(72, 17);
            this.progressBar.SkinName = "InstallProgressBar";
            this.progressBar.TabStop = false;
            this.progressBar.Value = 50;
            // 
            // InstallAppProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.GControls.Add(this.progressBar);
            this.Name = "InstallAppProgressBar";
            this.Size = new System.Drawing.Size(72, 17);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
