using System.IO;

namespace Syromex.AppFramework.Common
{
    public static class StreamHelper
    {
        /// <summary>
        /// Copies source from its current position into destFile, replacing any existing file.
        /// </summary>
        public static void CopyTo(Stream source, string destFile, int bufferSize = 81920)
        {
            using (FileStream dest = new FileStream(destFile, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                source.CopyTo(dest, bufferSize);
            }
        }
    }
}
