/*
 * Declares the imported COM interfaces for the product side: registration and licensing, the
 * application service that aggregates host, registration, update and window interfaces, editions
 * with their prices, packages, modules, languages, a key-value setting store and grouped messages.
 * Collections derive from the non-generic ICollection, so Count and CopyTo come from there, while
 * each adds a typed int indexer and lookups by id, name, code or currency. All are dual interfaces
 * whose members bind by declared position, so edits must keep their order.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Syromex.AppFramework.Interop
{
    /// <summary>
    /// Register has three overloads, taking a type alone, a type with a code, or full user details;
    /// each reports success as bool, while the dialog call returns an ActionResult and takes its
    /// owner window as a native-sized integer.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("301CCCAC-7B0D-4258-82AD-702BF30D1693")]
    public interface IRegistration
    {
        string RegisteredName { get; }
        string RegistrationCode { get; set; }
        ActionResult ShowRegisterDialog([MarshalAs(UnmanagedType.SysInt)] IntPtr owner, RegisterDialogOptions options);
        bool Register(int type, string code);
        bool Register(int type);
        bool Register(string userName, string email, string code, int type, string edition, string extra);
        bool Unregister();
        bool IsRegistered { get; }
    }

    /// <summary>
    /// Combines five inherited interfaces with product-wide entry points; Language, Arguments and
    /// Channel are settable, GetIcon returns raw bytes for the requested Size, and OpenUrl needs an
    /// owner window from the caller.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("FEDB248B-D55B-4584-898B-C823D7462E59")]
    public interface IApplicationService : IHostInfo, IRegistration, IHostEnvironment, IHostWindow, IUpdateSupport
    {
        int ProductId { get; }
        IProductBase Product { get; }
        byte[] GetIcon(Size size);
        ActionResult ShowDialog(DialogType type, object state);
        ILanguageCollection Languages { get; }
        INotificationCenter Notifications { get; }
        IModuleCollection Modules { get; }
        string GetUrl(UrlType type);
        string Language { get; set; }
        string[] Arguments { get; set; }
        void Exit();
        IMessageGroupCollection Messages { get; }
        string Channel { get; set; }
        bool OpenUrl(IntPtr owner, string url);
        IStatistics Statistics { get; }
    }

    /// <summary>
    /// Expiry is exposed both as ExpireDate and as IsExpired, and trial state as TrialDays,
    /// RemainingDays and launch counts; Activate takes a license code and returns an ActionResult.
    /// </summary>
    [ComImport]
    [Guid("1AD15C28-56E7-44E6-8BEB-FC75FD3CFD32")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IProductLicense
    {
        IProductInfo Product { get; }
        string LicenseCode { get; }
        ILicense License { get; }
        DateTime ExpireDate { get; }
        int TrialDays { get; }
        int RemainingDays { get; }
        int LaunchCount { get; }
        int MaxLaunchCount { get; }
        bool IsExpired { get; }
        string[] Features { get; }
        IFeature GetFeature(string name);
        ActionResult Activate(string code, object state);
        string UserName { get; set; }
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("37DE4867-BE7D-4A8F-91B7-6EC6D4287859")]
    public interface IIdentity
    {
        int Id { get; }
    }

    /// <summary>
    /// Extends IProductBase with edition data; Prices and DiscountPrices are both IPriceCollection,
    /// so a currency lookup must go to the one that is wanted.
    /// </summary>
    [ComImport]
    [Guid("DBC508E2-117A-4277-A344-2B5F80FEFCBA")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IProductEdition : IProductBase
    {
        ILicense License { get; }
        EditionType Edition { get; }
        int EditionId { get; }
        string Name { get; set; }
        IPriceCollection Prices { get; }
        IPriceCollection DiscountPrices { get; }
        string[] Features { get; }
        int MaxDevices { get; }
        int Duration { get; }
    }

    /// <summary>
    /// Add and Subtract take and return IPrice; Format has a variant with an explicit number of
    /// decimals.
    /// </summary>
    [ComImport]
    [Guid("22446F81-66FE-44E1-B7D9-5ADF1022B327")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPrice
    {
        decimal Amount { get; }
        string Currency { get; }
        string Symbol { get; }
        bool IsDiscounted { get; }
        string Format();
        string Format(int decimals);
        IPrice Add(IPrice other);
        IPrice Subtract(IPrice other);
    }

    /// <summary>
    /// Find has a currency-only overload and one that also takes an int type.
    /// </summary>
    [ComImport]
    [Guid("E1C4ABF9-39F2-466A-A066-A6EF2D085FAB")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPriceCollection : ICollection
    {
        IPrice Find(string currency, int type);
        IPrice Find(string currency);
        IPrice this[int index] { get; }
    }

    [ComImport]
    [Guid("53D474FB-7C6D-4A2E-A86F-3A6C12C6E587")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IProductPackage : IProductInfo
    {
        IPurchaseInfo Purchase { get; }
    }

    /// <summary>
    /// Adds the owning package and product info to an edition, so it also carries everything in
    /// IProductEdition and IProductBase.
    /// </summary>
    [ComImport]
    [Guid("62CB22BD-9933-4DE2-9C6E-3DE4A509FBC2")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IProductDetail : IProductEdition
    {
        IProductPackage Package { get; }
        IProductInfo Info { get; }
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("0D014D5C-72C1-4AE6-B98E-F05FBEA060B6")]
    public interface IProductEditionCollection : ICollection, IRefreshable
    {
        IProductEdition GetById(int id);
        IProductEdition this[int index] { get; }
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("853A864A-7C42-4B11-95E4-7760D90D70B3")]
    public interface IProductPackageCollection : ICollection, IRefreshable
    {
        IProductPackage Find(string id);
        IProductPackage this[int index] { get; }
    }

    /// <summary>
    /// Find looks up a module by name alone or narrowed by version.
    /// </summary>
    [ComImport]
    [Guid("9A325916-BECC-4594-81CE-4B3A335A5787")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IModuleCollection : ICollection
    {
        IModule Find(string name);
        IModule Find(string name, string version);
        IModule this[int index] { get; }
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("2BAA3E38-5C26-4E90-A329-0B950A14FE41")]
    public interface ILanguageCollection : ICollection, IRefreshable
    {
        ILanguage FindByCode(string code);
        ILanguage FindByName(string name);
        ILanguage this[int index] { get; }
    }

    /// <summary>
    /// CoClass lets new ISettingStore() create SettingStoreClass; SetValue, AddValue and
    /// RemoveValue report success as bool while WriteValue and Delete return nothing, and GetNumber
    /// reads by int id rather than string key.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [CoClass(typeof(SettingStoreClass))]
    [Guid("E39F9C59-6D4B-4599-9756-2F9C18AC8769")]
    public interface ISettingStore : IComService
    {
        string GetValue(string key);
        bool SetValue(string key, string value);
        bool AddValue(string key, string value);
        bool RemoveValue(string key, string value);
        void WriteValue(string key, string value);
        void Delete(string key);
        long GetNumber(int id);
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("45F0835C-8063-43d2-BAD1-8C5419E776AD")]
    public interface IMessageItem
    {
        int Id { get; }
        string Title { get; }
        string Content { get; }
        string Url { get; }
    }

    [ComImport]
    [Guid("BC93A109-A81D-4c43-938C-EE00FB2167BB")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMessageItemCollection : ICollection
    {
        IMessageItem this[int index] { get; }
    }

    /// <summary>
    /// Holds the items of one MessageKind; IMessageGroupCollection.GetGroup selects a group by kind
    /// and Reload refreshes the groups for a kind.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("EEF88657-83C6-41e9-B076-11AE8D69212E")]
    public interface IMessageGroup
    {
        MessageKind Kind { get; }
        IMessageItemCollection Items { get; }
    }

    [ComImport]
    [Guid("D9C415EC-5FF0-4a99-A17E-E62400BCC8CF")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMessageGroupCollection : ICollection, IRefreshable
    {
        IMessageGroup GetGroup(MessageKind kind);
        ActionResult Reload(MessageKind kind);
        IMessageGroup this[int index] { get; }
    }
}
