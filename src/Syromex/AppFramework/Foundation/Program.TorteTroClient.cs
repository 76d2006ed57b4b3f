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
        private void CopyTorteTroClient(string appId)
        {  
            CreateDir(resourePaths.InstallPath);

            string langResName = "Syromex.AppFramework.Foundation.Resources.Languages";
            string skinResName = "Syromex.AppFramework.Foundation.Resources.Skin";
            string mtSkinResName = "Syromex.AppFramework.Foundation.Resources.MTSkin";
            string resResName = "Syromex.AppFramework.Foundation.Resources.Resources";

            string appCommonName = "TorteTroCommon.dll";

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
                else if (name.EndsWith(appCommonName))
                {
                    file = Path.Combine(resourePaths.InstallPath, appCommonName);
                }
                else if (name.StartsWith(langResName))
                {
                    string path = Path.Combine(resourePaths.InstallPath, "Languages");
                    CreateDir(path);
                    string fileName = name.Substring(langResName.Length + 1);
                    file = Path.Combine(path, fileName);
                }
                else if (name.StartsWith(skinResName))
                {
                    string path = PathUtils.Combine(resourePaths.InstallPath, "Skin", "Default");
                    CreateDir(path);
                    string fileName = name.Substring(skinResName.Length + 1);
                    file = Path.Combine(path, fileName);
                }
                else if (name.StartsWith(mtSkinResName))
                {
                    string path = PathUtils.Combine(resourePaths.InstallPath, "Skin", "MT");
                    CreateDir(path);
                    string fileName = name.Substring(mtSkinResName.Length + 1);
                    file = Path.Combine(path, fileName);
                }
                else if (name.StartsWith(resResName))
                {
                    string path = Path.Combine(resourePaths.InstallPath, "Resources");
                    CreateDir(path);
                    string fileName = name.Substring(resResName.Length + 1);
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
    }
}
#endif
