using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using Syromex.AppFramework.Common;
using Syromex.AppFramework.Configuration;
using WUL.Localization;
using WUL.Forms;
using Syromex.AppFramework.Remoting;
using Syromex.AppFramework.Tasks;
using Syromex.AppFramework.Foundation.InProcess;
using System.Threading;
using WUL.Threading;

namespace Syromex.AppFramework.Foundation
{
    /// <summary>
    /// Startup object for the helper process: sets up logging, unpacks client files and resources,
    /// then loads languages and skin. IsAlive lets a remote caller check that the process still
    /// answers.
    /// </summary>
    internal partial class Program : RemotingObject, IComObjectAlive
    {
        /// <summary>
        /// Captured on the constructing thread; every dialog request from WAFServices is marshalled
        /// onto this dispatcher, so the constructor must run on the UI thread.
        /// </summary>
        public static Dispatcher MainDispatcher;
        public static ResourcePaths resourePaths;

        string[] RelyOnFiles = new string[] { "Newtonsoft.Json.dll", "WUL.Core.dll", "WUL.Ctrls.dll", "WUL.Ctrls.Html.dll", "WUL.Localization.dll", "WUL.Zip.dll" };


        public Program(string appId, string startapp, string langId)
        {
            // Logging must start before ResourcePaths and file copying so that their Trace output
            // reaches the log file.
            MainDispatcher = Dispatcher.CurrentDispatcher;
            InitApp(appId, startapp);
            resourePaths = new ResourcePaths(appId);

            // Files must be unpacked before InitConfig, which reads languages and skin from the
            // install folders this fills.
            CopyWsAppClient(appId);
            InitConfig(appId, langId);
            // The saved network settings apply to every call, from the first on.
            new Services.SupportServices().SetGlobalWebProxy();
            // The catalogue's first load and the bubbles start off the UI thread, so the dialogs
            // find the current product and the bubbles pop once.
            Services.ProductionManager.Instance.FirstLoad();
            ThreadPool.QueueUserWorkItem(delegate { BubblePop.BeginBubble(); });
            // Exceptions on the UI thread are logged by the handler below instead of ending the
            // process.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += new ThreadExceptionEventHandler(OnApplicationThreadException);
        }

        private void OnApplicationThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Loger.Write("[WAF.Program.OnApplicationThreadException]", e.Exception);
        }

        private void InitConfig(string appId, string langId)
        {
            // An empty or null langId falls back to en-US after the language files are loaded.
            ML.LoadLanguages(resourePaths.LanguagesPath, "*.dat");
            if (string.IsNullOrEmpty(langId))
            {
                langId = "en-US";
            }
            ML.LoadLangResById(langId);
            WUL.Engine.SkinEngine.ChangeSkin(Path.Combine(resourePaths.SkinPath, "Default"));
        }

        /// <summary>
        /// A failure to create the folder is only traced; later writes into it will then fail on
        /// their own.
        /// </summary>
        private void CreateDir(string dir)
        {
            if (!Directory.Exists(dir))
            {
                try
                {
                    Directory.CreateDirectory(dir);
                }
                catch (Exception exp)
                {
                    Trace.WriteLine("ProgramError", dir + exp.ToString());
                }
            }
        }


        /// <summary>
        /// Deletes every sibling folder of the install folder whose name is not a substring of the
        /// install path, and keeps going when one delete fails.
        /// </summary>
        private void DeleOldDir()
        {
            string rootPath = Path.GetDirectoryName(resourePaths.InstallPath);
            if (Directory.Exists(rootPath))
            {
                DirectoryInfo di = new DirectoryInfo(rootPath);
                foreach (DirectoryInfo temp in di.GetDirectories())
                {
                    // This is a substring test, so a folder whose name appears anywhere in the
                    // install path, for example a short one, is kept.
                    if (!resourePaths.InstallPath.Contains(temp.Name))
                    {
                        try
                        {
                            temp.Delete(true);
                        }
                        catch (Exception exp)
                        {
                            Trace.WriteLine("ProgramError ", "DeleOldDir:" + exp.ToString());
                        }
                    }
                }
            }
        }


        private void CopyWsAppClient(string appId)
        {
            // The old-folder cleanup is skipped only for the appId "com.syromex.drfonewin".
            if (string.Compare("com.syromex.drfonewin", appId) != 0)
            {
                DeleOldDir();
            }
            CreateDir(resourePaths.InstallPath);

            string langResName = "Syromex.AppFramework.Foundation.Resources.Languages";
            string skinResName = "Syromex.AppFramework.Foundation.Resources.Skin";
            string resResName = "Syromex.AppFramework.Foundation.Resources.Resources";
            string appCommonName = "WsAppCommon.dll";


            // Each embedded resource is mapped to a file under the install folder; names that
            // match no rule are skipped.
            string[] res = Assembly.GetExecutingAssembly().GetManifestResourceNames();
            foreach (string resName in res)
            {
                string fileName = string.Empty;
                // The .exe test comes before the .exe.config test; each uses EndsWith, so the two
                // names cannot match each other.
                if (resName.EndsWith("WsAppClient3.exe"))
                {
                    fileName = Path.Combine(resourePaths.InstallPath, "WsAppClient3.exe");
                }
                else if (resName.EndsWith("WsAppClient3.exe.config"))
                {
                    fileName = Path.Combine(resourePaths.InstallPath, "WsAppClient3.exe.config");
                }
                else if (resName.EndsWith(appCommonName))
                {
                    fileName = Path.Combine(resourePaths.InstallPath, appCommonName);
                }
                else if (resName.StartsWith(langResName))
                {
                    string langPath = Path.Combine(resourePaths.InstallPath, "Languages");
                    CreateDir(langPath);

                    // The resource prefix and the following dot are stripped, so
                    // "...Resources.Languages.x.dat" becomes "x.dat" in the Languages folder.
                    string tempResName = resName.Substring(langResName.Length + 1);
                    fileName = Path.Combine(langPath, tempResName);
                }
                else if (resName.StartsWith(skinResName))
                {
                    string defaultSkinPath = PathUtils.Combine(resourePaths.InstallPath, "Skin", "Default");
                    CreateDir(defaultSkinPath);
                    string skinName = resName.Substring(skinResName.Length + 1);
                    fileName = Path.Combine(defaultSkinPath, skinName);
                }
                else if (resName.StartsWith(resResName))
                {
                    string path = Path.Combine(resourePaths.InstallPath, "Resources");
                    CreateDir(path);

                    string resourceName = resName.Substring(resResName.Length + 1);
                    fileName = Path.Combine(path, resourceName);
                }
                else
                {
                    foreach (string name in RelyOnFiles)
                    {
                        if (resName.EndsWith(name))
                        {
                            fileName = Path.Combine(resourePaths.InstallPath, name);
                        }
                    }
                }



                // Files that already exist are never overwritten, so a changed embedded file
                // reaches disk only once the old copy is gone.
                if (!string.IsNullOrEmpty(fileName) && !File.Exists(fileName))
                {
                    Stream resStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resName);
                    try
                    {
                        StreamHelper.CopyTo(resStream, fileName);
                    }
                    finally
                    {
                        if (resStream != null) resStream.Dispose();
                    }
                }
            }
        }

        private void InitApp(string appId, string startapp)
        {

            // The log is named from appId and startapp, so each product and start mode writes to
            // its own file.
            string folder = Path.Combine(Config.RootFolder, "Log");
            string file = Path.Combine(folder, appId + "_" + startapp + ".log");
            string dir = Path.GetDirectoryName(file);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // (1 << 20) * 3 is 3,145,728 bytes (3 MB); a larger log is deleted before the listener
            // opens it.
            AutoTruncLogFile(file, (1 << 20) * 3);
            TimeTextWriterTraceListener listener = new TimeTextWriterTraceListener(file);
            listener.TraceOutputOptions = listener.TraceOutputOptions | TraceOptions.DateTime;
            Trace.Listeners.Add(listener);
            // AutoFlush writes each entry at once, so the log stays complete if the process ends
            // abruptly.
            Trace.AutoFlush = true;
            Trace.WriteLine("Start", "MinoVo.InitApp 3.0.0.308");

            SkinForm.DefaultTextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            SkinForm.DefaultTransition.AnimateType = WindowAnimateType.AeroShake;
            WUL.Ctrls.GControl.UseCompatibleTextRenderingDefault = false;
            // Visual styles and text rendering must be set before any form is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            MenuColorTable defaultMenuColor = new MenuColorTable();
            ProfessionalColorTable table = defaultMenuColor;
            ToolStripManager.Renderer = new ToolStripProfessionalRenderer(table)
            {
                ColorTable = { UseSystemColors = false }
            };
        }

        private void AutoTruncLogFile(string fileName, long fileSize)
        {
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                try
                {
                    FileInfo fi = new FileInfo(fileName);
                    // Any error reading or deleting the file is ignored, and logging carries on
                    // with the existing file.
                    double len = fi.Length;
                    if (len > fileSize)
                    {
                        Trace.WriteLine("AutoTruncLogFile");
                        File.Delete(fileName);
                    }
                }
                catch
                {
                }
            }
        }

        #region IComObjectAlive 成员

        public int IsAlive()
        {
            return 0;
        }

        #endregion
    }

}
