using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;

#if !Standalone
using Syromex.AppFramework.Configuration;

using WUL.Threading;
using WUL.Engine;
using WUL.Localization;

using Syromex.AppFramework.Common;
using Syromex.AppFramework.Foundation.Ipc;
using Syromex.AppFramework.Foundation.InProcess;
using Syromex.AppFramework.Foundation;
using Syromex.AppFramework.Services;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

using Syromex.AppFramework.Remoting;

using System.Threading;
using System.Windows.Forms;

namespace Syromex.AppFramework.Foundation
{
    internal partial class Program : RemotingObject
    {
        public Program(string appId, string startapp, string langId)
        {           
            RelyOnFiles = new string[] { "Newtonsoft.Json.dll", "WUL.Core.dll", "WUL.Ctrls.dll", "WUL.Ctrls.Html.dll", "WUL.Localization.dll", "WUL.Zip.dll" };

            MainDispatcher = Dispatcher.CurrentDispatcher;          

            InitApp(appId, startapp);
            resourePaths = new ResourcePaths(appId);

            CopyTorteTroClient(appId);
            InitConfig(appId, langId);

            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += OnApplicationThreadException;     
        }

        private void OnApplicationThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Loger.Write("[WAF.Program.OnApplicationThreadException]", e.Exception);
        }

        private void InitConfig(string appId, string langId)
        {
            ML.LoadLanguages(this.resourePaths.LanguagesPath, "*.dat");
            if (string.IsNullOrEmpty(langId))
                langId = "en-US";
            ML.LoadLangResById(langId);

            SkinEngine.ChangeSkin(System.IO.Path.Combine(this.resourePaths.SkinPath, "Default"));
        }

        private void CreateDir(string dir)
        {
            if (!Directory.Exists(dir))
            {
                try
                {
                    Directory.CreateDirectory(dir);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("ProgramError", dir + ex.ToString());
                }
            }
        }

        private void DeleOldDir()
        {
            string dir = Path.GetDirectoryName(resourePaths.InstallPath);
            if (Directory.Exists(dir))
            {
                DirectoryInfo info = new DirectoryInfo(dir);
                DirectoryInfo[] ds = info.GetDirectories();
                foreach (DirectoryInfo d in ds)
                {
                    if (!resourePaths.InstallPath.Contains(d.Name))
                    {
                        try
                        {
                            d.Delete(true);
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine("ProgramError ", "DeleOldDir:" + ex.ToString());
                        }
                    }
                }
            }
        }

        private void CopyTorteTroClient(string appId)
        {  
            CreateDir(resourePaths.InstallPath);

            string prefix = "Syromex.AppFramework.Foundation.Resources.Languages";
            string prefix2 = "Syromex.AppFramework.Foundation.Resources.Skin";
            string prefix3 = "Syromex.AppFramework.Foundation.Resources.MTSkin";
            string prefix4 = "Syromex.AppFramework.Foundation.Resources.Resources";

            string TorteTroCommon = "TorteTroCommon.dll";

            Assembly assembly = Assembly.GetExecutingAssembly();
            string[] res = assembly.GetManifestResourceNames();
            foreach (string name in res)
            {
                string file = string.Empty;

                if (name.EndsWith("TorteTroClient3.exe"))
                {
                    file = Path.Combine(resourePaths.InstallPath, "TorteTroClient3.exe");                    
                }
                else if (name.EndsWith("TorteTroClient3.exe.config"))
                {
                    file = Path.Combine(resourePaths.InstallPath, "TorteTroClient3.exe.config");
                }
                else if (name.EndsWith(TorteTroCommon))
                {
                    file = Path.Combine(resourePaths.InstallPath, TorteTroCommon);
                }
                else if (name.StartsWith(prefix))
                {
                    string path = Path.Combine(resourePaths.InstallPath, "Languages");
                    CreateDir(path);
                    string fileName = name.Substring(prefix.Length + 1);
                    file = Path.Combine(path, fileName);
                }
                else if (name.StartsWith(prefix2))
                {
                    string path = PathUtils.Combine(resourePaths.InstallPath, "Skin", "Default");
                    CreateDir(path);
                    string fileName = name.Substring(prefix2.Length + 1);
                    file = Path.Combine(path, fileName);
                }
                else if (name.StartsWith(prefix3))
                {
                    string path = PathUtils.Combine(resourePaths.InstallPath, "Skin", "MT");
                    CreateDir(path);
                    string fileName = name.Substring(prefix3.Length + 1);
                    file = Path.Combine(path, fileName);
                }
                else if (name.StartsWith(prefix4))
                {
                    string path = Path.Combine(resourePaths.InstallPath, "Resources");
                    CreateDir(path);
                    string fileName = name.Substring(prefix4.Length + 1);
                    file = Path.Combine(path, fileName);
                }

                if (name.EndsWith("TorteTroForcedUpdate.exe"))
                {
                    file = Path.Combine(resourePaths.InstallPath, "TorteTroForcedUpdate.exe");
                }
                else if (name.EndsWith("TorteTroForcedUpdate.exe.config"))
                {
                    file = Path.Combine(resourePaths.InstallPath, "TorteTroForcedUpdate.exe.config");
                }
                else
                {
                    foreach (string s in RelyOnFiles)
                    {
                        if (name.EndsWith(s))
                        {
                            file = Path.Combine(resourePaths.InstallPath, s);
                        }
                    }
                }

                if (!string.IsNullOrEmpty(file) && !File.Exists(file))
                {
                    using (Stream stmFile = assembly.GetManifestResourceStream(name))
                    {
                        StreamHelper.CopyTo(stmFile, file, 81920);                       
                    }
                }                
            }
        }
        private void InitApp(string appId, string startapp)
        {            
            string logDir = Path.Combine(Config.RootFolder, "Log");
            string newlogFile = Path.Combine(logDir, appId + "_" + startapp + ".log");
            string logFolder = Path.GetDirectoryName(newlogFile);
            if (!Directory.Exists(logFolder))
            {
                Directory.CreateDirectory(logFolder);
            }

            AutoTruncLogFile(newlogFile, 3 * 1024 * 1024);
            TimeTextWriterTraceListener listner =
                new TimeTextWriterTraceListener(newlogFile);
            listner.TraceOutputOptions = listner.TraceOutputOptions | TraceOptions.DateTime;
            Trace.Listeners.Add(listner);
            Trace.AutoFlush = true;
            Trace.WriteLine("Start", "MinoVo.InitApp " + Assembly.GetExecutingAssembly().GetName().Version.ToString());                        

            WUL.Forms.SkinForm.DefaultTextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            WUL.Forms.SkinForm.DefaultTransition.AnimateType = WUL.Forms.WindowAnimateType.AeroShake;
            WUL.Ctrls.GControl.UseCompatibleTextRenderingDefault = false;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ProfessionalColorTable normalTheme = new MenuColorTable();
            ToolStripProfessionalRenderer Renderer = new ToolStripProfessionalRenderer(normalTheme);
            Renderer.ColorTable.UseSystemColors = false;
            ToolStripManager.Renderer = Renderer;
        }

        private void AutoTruncLogFile(string fileName, long fileSize)
        {
            if (!String.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                try
                {
                    FileInfo info = new FileInfo(fileName);
                    long size = info.Length;
                    if (size > fileSize)
                    {
                        Trace.WriteLine("AutoTruncLogFile");
                        File.Delete(fileName);
                    }
                }
                catch { }
            }
        }

        public int IsAlive()
        {
            return 0;
        }        
    }    
}
#endif
