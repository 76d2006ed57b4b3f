using System;
using System.IO;

namespace Syromex.AppFramework.Common
{
    public static class FileUtils
    {
        /// <summary>
        /// Deletes the file and ignores errors; true when no file is left at path.
        /// </summary>
        public static bool SafeDeleteFile(string path)
        {
            if (string.IsNullOrEmpty(path))
                return false;
            try
            {
                if (File.Exists(path))
                    File.Delete(path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
