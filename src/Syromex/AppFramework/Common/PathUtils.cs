using System;
using System.IO;

namespace Syromex.AppFramework.Common
{
    public static class PathUtils
    {
        public static string Combine(params string[] paths)
        {
            return Path.Combine(paths);
        }

        /// <summary>
        /// Returns a unique, not yet existing file name "prefix_guid.extension" in folder; an empty
        /// folder means the temp folder. The file itself is not created.
        /// </summary>
        public static string GetTempFileName(string prefix, string extension, string folder)
        {
            if (string.IsNullOrEmpty(folder))
                folder = Path.GetTempPath();
            string ext = string.IsNullOrEmpty(extension) ? string.Empty : "." + extension.TrimStart('.');
            string fileName;
            do
            {
                fileName = Path.Combine(folder, prefix + "_" + Guid.NewGuid().ToString("N") + ext);
            }
            while (File.Exists(fileName) || Directory.Exists(fileName));
            return fileName;
        }
    }
}
