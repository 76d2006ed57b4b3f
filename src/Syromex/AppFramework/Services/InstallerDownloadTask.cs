/*
 * Downloads a product's installer to a file named after its id, then runs it on request. OnWork is
 * the task's work: it streams the response to disk in 8192-byte blocks, reporting percent progress
 * and checking for cancellation before each read. Install starts a separate task that runs that
 * same file with the silent flag given here, so it only makes sense after a successful download.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using Syromex.AppFramework.Configuration;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// Downloads a product's installer from the catalogue's URL to RootFolder\Downloads\&lt;id&gt;.exe
    /// with progress 0-100; a cancelled download drops the file. Install runs what it downloaded.
    /// </summary>
    internal class InstallerDownloadTask : AsyncTask, IDownloadAsyncTask
    {
        private readonly Production production;
        private readonly bool silent;
        private readonly string fileName;

        internal InstallerDownloadTask(Production production, bool silent, object userState)
            : base(null, userState)
        {
            this.production = production;
            this.silent = silent;
            // The path depends only on the product id, so downloading the same product again
            // overwrites the earlier file.
            fileName = Path.Combine(Config.RootFolder, "Downloads", production.Id + ".exe");
        }

        protected override bool OnWork(object userState)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            using (WebResponse response = WebRequest.Create(production.InstallerUrl).GetResponse())
            using (Stream input = response.GetResponseStream())
            using (FileStream output = File.Create(fileName))
            {
                long done = 0;
                byte[] buffer = new byte[8192];
                int read;
                ReportProgress(0, userState);
                // Cancellation is seen before each read, so a cancel stops after at most one more
                // 8192-byte block.
                while (!isCancelled && (read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, read);
                    done += read;
                    // With 50000 of 200000 bytes done this reports 25; an unknown length
                    // (ContentLength -1) reports 0 throughout.
                    ReportProgress(response.ContentLength > 0 ? (int)(done * 100 / response.ContentLength) : 0, userState);
                }
            }
            if (isCancelled)
            {
                // The file is deleted only here, after the using block has closed it.
                File.Delete(fileName);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the downloaded installer (/S when the download was silent), waits for it to end and
        /// refreshes the product: Success when it is installed afterwards.
        /// </summary>
        public IAsyncTask Install(object userState)
        {
            AsyncTask task = new AsyncTask(delegate(AsyncTask t, object s)
            {
                using (Process process = Production.Start(fileName, silent ? "/S" : string.Empty))
                {
                    // Waiting for the installer to exit lets Refresh see its result.
                    process.WaitForExit();
                }
                production.Refresh();
                if (!production.IsInstalled)
                {
                    t.ErrorText = production.Name + " is not installed.";
                }
                return production.IsInstalled;
            }, userState);
            task.Start();
            return task;
        }
    }
}
