// Stand-in for WUL.Zip.ZipFile: creates a zip archive through System.IO.Compression, in the Create/BeginUpdate/Add/CommitUpdate style.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace WUL.Zip
{
    public class ZipFile : IDisposable
    {
        private readonly string path;
        private readonly List<KeyValuePair<string, StaticDiskDataSource>> pending = new List<KeyValuePair<string, StaticDiskDataSource>>();

        private ZipFile(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// A new archive at the path; an existing file is replaced when CommitUpdate writes it.
        /// </summary>
        public static ZipFile Create(string path)
        {
            return new ZipFile(path);
        }

        public void BeginUpdate()
        {
            pending.Clear();
        }

        public void Add(StaticDiskDataSource source, string entryName)
        {
            pending.Add(new KeyValuePair<string, StaticDiskDataSource>(entryName, source));
        }

        /// <summary>
        /// Writes the archive with every entry added since BeginUpdate, possibly none.
        /// </summary>
        public void CommitUpdate()
        {
            using (FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
            using (ZipArchive archive = new ZipArchive(file, ZipArchiveMode.Create))
            {
                foreach (KeyValuePair<string, StaticDiskDataSource> item in pending)
                {
                    using (Stream input = item.Value.GetSource())
                    using (Stream output = archive.CreateEntry(item.Key).Open())
                    {
                        input.CopyTo(output);
                    }
                }
            }
            pending.Clear();
        }

        public void Dispose()
        {
            pending.Clear();
        }
    }
}
