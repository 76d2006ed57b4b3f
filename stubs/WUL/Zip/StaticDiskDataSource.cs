// Stand-in for WUL.Zip.StaticDiskDataSource: a file on disk to be added to a ZipFile, opened with the given share mode.
using System.IO;

namespace WUL.Zip
{
    public class StaticDiskDataSource
    {
        private readonly string fileName;
        private readonly FileShare share;

        public StaticDiskDataSource(string fileName, FileShare share)
        {
            this.fileName = fileName;
            this.share = share;
        }

        internal Stream GetSource()
        {
            return new FileStream(fileName, FileMode.Open, FileAccess.Read, share);
        }
    }
}
