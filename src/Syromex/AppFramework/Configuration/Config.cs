using System;
using System.IO;

namespace Syromex.AppFramework.Configuration
{
    public static class Config
    {
        /// <summary>
        /// Per-user writable data folder of the framework (logs, installed helper files, settings):
        /// LocalApplicationData\Syromex\WAF. Created when missing.
        /// </summary>
        public static string RootFolder
        {
            get
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Syromex", "WAF");
                if (!Directory.Exists(folder))
                    Directory.CreateDirectory(folder);
                return folder;
            }
        }
    }
}
