using System;
using System.Runtime.InteropServices;

namespace A
{
    [ComImport, Guid("9C8D704D-4185-4BDA-A90C-5E34E906252A"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISyromexID
    {
        QPI Fetch(bool force, object state);
    }

    [ComImport, Guid("C3C84844-05F2-495A-947F-9CC2B30A551A"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IProductionTrial
    {
        YFI Fetch(bool force, object state);
    }

    /// <summary>
    /// Holds Production item information.
    /// </summary>
    [ComImport, Guid("2BF513E4-DCA4-4EEF-8451-3B1FA3EBF9FE"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IProductionItem : IProductionTrial
    {
        /// <summary>
        /// Property order fixes the dual-interface layout, and each get or set takes its own slot.
        /// </summary>
        ILicenseInfoCollection licenses { get; }
        bool is_need_update { get; }
        string last_version { get; }
        /// <summary>
        /// This is the only writable member here, so it adds both a getter slot and a setter slot.
        /// </summary>
        bool is_trial_mode { get; set; }
        string name { get; }
        long build { get; }
        System.DateTime last_update_time { get; }
        string install_path { get; }
    }

    /// <summary>
    /// The handle is passed raw, and the handler must not keep it beyond the call.
    /// </summary>
    public delegate void FeatureShowingDelegate(IntPtr handle, string name, PPI item);

    [ComImport]
    [Guid("D9B43795-1EEB-4C68-97BD-DF3569E9DDF4"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComEventInterface(typeof(Syromex.AppFramework.Services.IProductionEventsHandler), typeof(WCI))]
    public interface ProductionEvents
    {
        event OPI Updating;
        // Occurs when the item installing finishes.
        event EventHandler Install;
        // Occurs when the item removing finishes.
        event EventHandler Remove;
        // Occurs when the item-checking finishes.
        event EventHandler CheckUpdated;
        // Occurs when this item executes.
        event EventHandler Execution;
        // Occurs when the item starts to show sth. feature.
        event FeatureShowingDelegate FeatureShowing;
    }
}
