/*
 * Declares the imported COM interfaces for updates and downloads: update groups holding items, a
 * check-for-update entry point, an upgrade check, and tracked download items with their
 * collection. Data runs from IUpdateGroupCollection to IUpdateGroup to IUpdateItemCollection to
 * IUpdateItem, each collection exposing Count through ICollection and an int indexer.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Syromex.AppFramework.Interop
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("7C1C17E1-8095-4541-9B2D-8E2F0860AE53")]
    public interface IUpdateGroup
    {
        string Name { get; }
        string Title { get; }
        IUpdateItemCollection Items { get; }
        UpdateGroupOptions Options { get; }
    }

    /// <summary>
    /// Describes one available update; Size is a long, and Status reuses DownloadStatus, so it
    /// reads None through Failed just as a download item does.
    /// </summary>
    [ComImport]
    [Guid("0DE083DF-62CD-496F-8945-C895CC8E2682")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IUpdateItem
    {
        string Id { get; }
        string Name { get; }
        DateTime ReleaseDate { get; }
        long Size { get; }
        string Url { get; }
        int Priority { get; }
        int BuildNumber { get; }
        string Version { get; }
        DownloadStatus Status { get; }
        string Description { get; }
        bool IsRequired { get; }
        string[] Files { get; }
        bool IsInstalled { get; }
        string Checksum { get; }
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("7351697B-C765-42A6-8377-72B855C4C6FB")]
    public interface IUpdateGroupCollection : ICollection
    {
        IUpdateGroup this[int index] { get; }
    }

    [ComImport]
    [Guid("28C7A094-6944-4E38-8A4D-E7687EF337A1")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IUpdateItemCollection : ICollection
    {
        IUpdateItem this[int index] { get; }
    }

    /// <summary>
    /// SetUpdateInfo takes the mode as a plain int rather than UpdateCheckMode, so callers pass the
    /// number; CheckForUpdate returns an ActionResult, while IsCheckingUpdate and HasNewVersion are
    /// separate read-only flags.
    /// </summary>
    [ComImport]
    [Guid("D336996F-1530-46EB-86FD-FDC269C7CF0C")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IUpdateSupport
    {
        void SetUpdateInfo(string version, string url, int mode);
        ActionResult CheckForUpdate(bool showUI, object state);
        bool IsCheckingUpdate { get; }
        bool HasNewVersion { get; }
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("9C8D704D-4185-4BDA-A90C-5E34E906252A")]
    public interface IUpgradeCheck
    {
        ActionResult CheckUpgrade(bool showUI, object state);
    }

    /// <summary>
    /// Progress and Speed are ints and Status is a DownloadStatus.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("AFF35710-5FD3-4B82-93F1-5DFCE62A795A")]
    public interface IDownloadItem
    {
        string Id { get; }
        string Name { get; }
        string Url { get; }
        DateTime CreateTime { get; }
        long Size { get; }
        string Path { get; }
        int Progress { get; }
        int Speed { get; }
        string Version { get; }
        DownloadStatus Status { get; }
        bool IsVisible { get; }
        string Description { get; }
        DateTime UpdateTime { get; }
    }

    /// <summary>
    /// Clear empties the collection; it is the only mutating member among the collections in this
    /// file.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("33508211-47AE-41EC-BA23-1B4DD14A2327")]
    public interface IDownloadItemCollection : ICollection
    {
        void Clear();
        IDownloadItem this[int index] { get; }
    }
}
