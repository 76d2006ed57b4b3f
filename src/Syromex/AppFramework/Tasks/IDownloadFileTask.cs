/*
 * Extends IAsyncTask with download details: the source URL, destination file, lengths, speed and
 * timing.
 */
using System;
using System.Runtime.InteropServices;

namespace Syromex.AppFramework.Tasks
{
    [
    ComVisible(true),
    InterfaceType(ComInterfaceType.InterfaceIsDual),
    Guid("5E676E08-F5B0-4C6A-96CA-14C547F7AF49")
    ]
    public interface IDownloadFileTask : IAsyncTask
    {
        string SourceUrl { get; }
        string DestFileName { get; }
        /// <summary>
        /// The lengths are Int64 so that sizes can exceed the int range of about 2 GB.
        /// </summary>
        Int64 TotalLength { get; }
        Int64 DownloadedLength { get; }
        int Speed { get; } //bytes per seconds

        DateTime StartTime { get; }
        TimeSpan ElapsedTime { get; }
        TimeSpan RemainingTime { get; }
    }
}
