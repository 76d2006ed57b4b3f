/*
 * Declares shared types for namespace A: one-line static helpers, static holder fields,
 * integer-backed enums and COM interop interface declarations. The helpers each wrap one operation
 * (allocating an object array, a checked cast, an as-cast, a pointer comparison, fetching a type
 * handle) so callers can invoke it as a plain static method. Each Store class keeps one static
 * field that any code in the assembly can read or replace, so every user sees the same instance
 * until it is reassigned. Most interfaces are ComImport with fixed GUIDs, so their member order
 * and the numeric values of enums they pass form the contract with the native objects.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace A
{
	/// <summary>
	/// Allocates an object array of the requested length; every slot starts as null.
	/// </summary>
	internal sealed class ArrayAllocator
	{
		/// <summary>
		/// A length of 0 returns an empty array, and a negative length throws OverflowException
		/// from the array creation.
		/// </summary>
		internal static object[] Create(int length)
		{
			return new object[length];
		}
	}
	/// <summary>
	/// Performs a checked cast, unlike DisposableConverter, which uses an as-cast.
	/// </summary>
	internal sealed class RfiConverter
	{
		/// <summary>
		/// An argument whose runtime type cannot convert to RFI throws InvalidCastException here
		/// instead of returning a default.
		/// </summary>
		internal static RFI Convert(object value)
		{
			return (RFI)value;
		}
	}
	/// <summary>
	/// Returns the runtime handle for XUI; Type.GetTypeFromHandle turns it back into the Type when
	/// a System.Type is needed.
	/// </summary>
	internal sealed class XuiType
	{
		internal static RuntimeTypeHandle GetHandle()
		{
			return typeof(XUI).TypeHandle;
		}
	}
	internal sealed class DisposableConverter
	{
		/// <summary>
		/// Returns null when the object does not implement IDisposable, so callers must null-check
		/// before calling Dispose.
		/// </summary>
		internal static IDisposable Convert(object value)
		{
			return value as IDisposable;
		}
	}
	/// <summary>
	/// Compares the two pointer values themselves, not the memory they point to; two IntPtr.Zero
	/// arguments count as equal and give false.
	/// </summary>
	internal sealed class HandleComparer
	{
		internal static bool AreDifferent(IntPtr left, IntPtr right)
		{
			return left != right;
		}
	}
	/// <summary>
	/// Returns the runtime handle for XFI, the same way XuiType does for XUI.
	/// </summary>
	internal sealed class XfiType
	{
		internal static RuntimeTypeHandle GetHandle()
		{
			return typeof(XFI).TypeHandle;
		}
	}
	/// <summary>
	/// This and the following Store classes each hold one process-wide static Value with no
	/// locking; it keeps its type's default value until assigned, and a later assignment replaces
	/// it for every reader.
	/// </summary>
	internal sealed class IpiStore
	{
		internal static IPI Value;
	}
	internal sealed class SeiStore
	{
		internal static SEI Value;
	}
	internal sealed class TkiStore
	{
		internal static TKI Value;
	}
	/// <summary>
	/// A reader that runs before any assignment gets null.
	/// </summary>
	internal sealed class TextStore
	{
		internal static string Value;
	}
	internal sealed class WfiStore
	{
		internal static WFI Value;
	}
	internal sealed class RfiStore
	{
		internal static RFI Value;
	}
	internal sealed class UdrStore
	{
		internal static UDR Value;
	}
	internal sealed class RequestSenderStore
	{
		internal static IRequestSender Value;
	}
	internal sealed class UfiStore
	{
		internal static UFI Value;
	}

	/// <summary>
	/// Off is 0, so a freshly zeroed SwitchState field already reads as Off.
	/// </summary>
	internal enum SwitchState : int
	{
		Off = 0,
		On = 1,
	}
	/// <summary>
	/// No member is 0, so default(Priority) has no name; an unassigned Priority field holds 0 and
	/// ToString returns "0" rather than a name.
	/// </summary>
	internal enum Priority : int
	{
		Low = 1,
		Normal = 2,
		High = 3,
	}
	/// <summary>
	/// Values are consecutive from 0, and None is also what an unassigned field holds.
	/// </summary>
	public enum FeatureKind : int
	{
		None = 0,
		First = 1,
		Second = 2,
		Third = 3,
		Fourth = 4,
		Fifth = 5,
		Sixth = 6,
		Seventh = 7,
		Eighth = 8,
		Ninth = 9,
	}
	public enum AccountStatus : int
	{
		None = 0,
		First = 1,
		Second = 2,
		Third = 3,
	}
	/// <summary>
	/// Values start at 1 and are passed as integers through IInternetProtocolInfo.QueryInfo, so
	/// renumbering a member changes the request the native side receives.
	/// </summary>
	public enum QueryOption : int
	{
		ExpirationDate = 1,
		TimeOfLastChange = 2,
		ContentEncoding = 3,
		ContentType = 4,
		Refresh = 5,
		Recombine = 6,
		CanNavigate = 7,
		UsesNetwork = 8,
		IsCached = 9,
		IsInstalledEntry = 10,
		IsCachedOrMapped = 11,
		UsesCache = 12,
		IsSecure = 13,
		IsSafe = 14,
	}
	/// <summary>
	/// This enum is not marked Flags, but its values are distinct bits as the native side reads
	/// them, so they may be combined.
	/// </summary>
	public enum DataReportFlags : uint
	{
		None = 0u,
		/// <summary>
		/// Without a Flags attribute, ToString of a combined value such as First | Last (1 + 4 = 5)
		/// prints "5" instead of member names.
		/// </summary>
		First = 1u,
		Intermediate = 2u,
		Last = 4u,
		Available = 8u,
	}
	public enum ConnectionState : int
	{
		None = 0,
		First = 1,
		Second = 2,
		Third = 3,
		Fourth = 4,
	}
	/// <summary>
	/// ComVisible(true) exposes this enum to COM, and it is passed as the mode argument of
	/// IProductionUnit.Install.
	/// </summary>
	[ComVisible(true)]
	public enum InstallMode : int
	{
		Normal = 0,
		Silent = 1,
		Forced = 2,
	}
	/// <summary>
	/// These values are sent unchanged as the action argument of IInternetProtocolInfo.ParseUrl, so
	/// the numbers, not the names, carry the meaning.
	/// </summary>
	public enum ParseAction : int
	{
		Canonicalize = 1,
		Friendly = 2,
		SecurityUrl = 3,
		RootDocument = 4,
		Document = 5,
		Anchor = 6,
		EncodeIsUnescape = 7,
		DecodeIsEscape = 8,
		PathFromUrl = 9,
		UrlFromPath = 10,
		Mime = 11,
		Server = 12,
		Schema = 13,
		Site = 14,
		Domain = 15,
		Location = 16,
		SecurityDomain = 17,
		Escape = 18,
		Unescape = 19,
	}
	internal enum StepState : int
	{
		None = 0,
		First = 1,
		Second = 2,
		Third = 3,
		Fourth = 4,
	}
	public enum ItemState : int
	{
		None = 0,
		Pending = 1,
		Running = 2,
		Completed = 3,
		Failed = 4,
	}
	internal enum LoadState : int
	{
		None = 0,
		Loading = 1,
		Loaded = 2,
	}
	internal enum AccessKind : int
	{
		Read = 1,
		Write = 2,
	}
	public enum ResultKind : int
	{
		None = 0,
		First = 1,
		Second = 2,
		Third = 3,
		Fourth = 4,
		Fifth = 5,
	}
	/// <summary>
	/// The values have gaps (no 6) and start at 3, so casting an arbitrary integer such as 6 yields
	/// a value with no name.
	/// </summary>
	public enum LevelKind : int
	{
		Third = 3,
		Fourth = 4,
		Fifth = 5,
		Seventh = 7,
		Eighth = 8,
		Ninth = 9,
		Tenth = 10,
		Eleventh = 11,
		Twelfth = 12,
		/// <summary>
		/// Latest shares the value 12 with Twelfth, so LevelKind.Latest == LevelKind.Twelfth is
		/// true and ToString of 12 may print either name.
		/// </summary>
		Latest = 12,
	}
	/// <summary>
	/// Flags makes combined values print as names: First | Third equals 5 and ToString gives
	/// "First, Third".
	/// </summary>
	[Flags]
	internal enum OptionFlags : uint
	{
		None = 0u,
		First = 1u,
		Second = 2u,
		Third = 4u,
		Fourth = 8u,
	}
	internal enum Direction : int
	{
		Inbound = 1,
		Outbound = 2,
	}

	/// <summary>
	/// Dual interfaces are called through both the vtable and IDispatch; for a ComImport interface
	/// the declaration order of members sets the vtable slots, so reordering or inserting members
	/// here misroutes calls.
	/// </summary>
	[ComImport, Guid("5353E0D7-0725-4A9B-BEF6-CE09C72D6780"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ITextItemCollection : ICollection
	{
		ITextItem this[int index]
		{
			get;
		}
	}
	[ComImport, Guid("0DA37AB1-D582-47F1-A18D-35D687EF7520"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IExecutable
	{
		QPI Execute(ZYI options, object state);

		ItemState State
		{
			get;
		}

		int Identifier
		{
			get;
		}
	}
	[ComImport, Guid("45F0835C-8063-43d2-BAD1-8C5419E776AD"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IResultInfo
	{
		[SpecialName]
		int GetCode();

		[SpecialName]
		string GetMessage();

		[SpecialName]
		string GetDetail();

		[SpecialName]
		string GetSource();
	}
	[ComImport, Guid("E1C4ABF9-39F2-466A-A066-A6EF2D085FAB"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface INamedEntryCollection : ICollection
	{
		QKI Find(string name, int kind);

		QKI Find(string name);

		QKI this[int index]
		{
			get;
		}
	}
	[ComImport, Guid("5CCC6E79-1BAD-46FF-8F6F-F63BB9317B61"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IUserAccount
	{
		[SpecialName]
		string GetGuid();

		[SpecialName]
		int GetId();

		QPI Query(object state);

		[SpecialName]
		string DisplayName();

		[SpecialName]
		string FullName();

		[SpecialName]
		string GetEmail();

		[SpecialName]
		string GetAvatarUrl();

		[SpecialName]
		string GetFirstName();

		[SpecialName]
		void SetFirstName(string value);

		[SpecialName]
		string GetLastName();

		[SpecialName]
		void SetLastName(string value);

		[SpecialName]
		string GetPhone();

		[SpecialName]
		void SetPhone(string value);

		[SpecialName]
		string GetCompany();

		[SpecialName]
		void SetCompany(string value);

		[SpecialName]
		string GetCountry();

		[SpecialName]
		void SetCountry(string value);

		[SpecialName]
		string GetAddress();

		[SpecialName]
		void SetAddress(string value);

		[SpecialName]
		ISubscription[] GetSubscriptions();

		[SpecialName]
		void SetSubscriptions(ISubscription[] value);
	}
	[ComImport, Guid("D336996F-1530-46EB-86FD-FDC269C7CF0C"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ISessionControl
	{
		void Report(string name, string value, int code);

		QPI Fetch(bool force, object state);

		[SpecialName]
		bool IsReady();

		[SpecialName]
		bool IsBusy();
	}
	[ComImport, Guid("7C1C17E1-8095-4541-9B2D-8E2F0860AE53"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ILicenseInfo
	{
		string Key
		{
			get;
		}

		string Type
		{
			get;
		}

		WEI Status
		{
			get;
		}

		ILicenseEntryCollection Entries
		{
			get;
		}
	}
	[ComImport, Guid("37DE4867-BE7D-4A8F-91B7-6EC6D4287859"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICounter
	{
		[SpecialName]
		int GetCount();
	}
	[ComImport, Guid("3994C543-FCDD-4FCA-9F5C-C84B66450595"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IPackageInfo
	{
		[SpecialName]
		bool IsValid();

		[SpecialName]
		string GetName();

		[SpecialName]
		string GetVersion();

		[SpecialName]
		string GetPublisher();

		[SpecialName]
		string GetTitle();

		[SpecialName]
		void SetTitle(string value);

		[SpecialName]
		string GetDescription();

		[SpecialName]
		void SetDescription(string value);

		[SpecialName]
		string GetCategory();

		[SpecialName]
		void SetCategory(string value);

		[SpecialName]
		string GetPath();

		[SpecialName]
		DateTime GetCreationTime();

		[SpecialName]
		string GetLanguage();

		[SpecialName]
		string GetChecksum();
	}
	[ComImport, Guid("0374B20B-BA71-49D6-AD66-FA86EF1C83B4"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IProductIdentity
	{
		[SpecialName]
		string GetName();

		[SpecialName]
		int GetId();

		[SpecialName]
		string GetVersion();

		[SpecialName]
		string GetLanguage();

		[SpecialName]
		void SetLanguage(string value);

		[SpecialName]
		string GetEdition();

		[SpecialName]
		string GetChannel();
	}
	[ComImport, Guid("5AE4F2E2-B092-4A1A-99A1-67B2976A9DE1"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IStatusCode
	{
		[SpecialName]
		int GetValue();
	}
	/// <summary>
	/// Uses IUnknown layout, so calls go through the vtable in declaration order with no IDispatch
	/// support.
	/// </summary>
	[ComImport, Guid("79EAC9E5-BAF9-11CE-8C82-00AA004BA90B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IInternetProtocolSink
	{
		void Switch(IntPtr protocolData);

		/// <summary>
		/// The status text is marshaled as a null-terminated UTF-16 string.
		/// </summary>
		void ReportProgress(int statusCode, [MarshalAs(UnmanagedType.LPWStr)] string statusText);

		/// <summary>
		/// flags may combine several DataReportFlags bits, and progress is reported against
		/// progressMax.
		/// </summary>
		void ReportData(DataReportFlags flags, int progress, int progressMax);

		void ReportResult(int result, int error, [MarshalAs(UnmanagedType.LPWStr)] string resultText);
	}
	[ComImport, Guid("301CCCAC-7B0D-4258-82AD-702BF30D1693"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IRegistration
	{
		[SpecialName]
		string GetIdentifier();

		[SpecialName]
		string GetCode();

		[SpecialName]
		void SetCode(string value);

		QPI Show([MarshalAs(UnmanagedType.SysInt)] IntPtr owner, YNI mode);

		bool Check(int id, string code);

		bool Check(int id);

		bool Register(string user, string code, string name, int id, string product, string version);

		bool Unregister();

		[SpecialName]
		bool IsRegistered();
	}
	[ComImport, Guid("27225CDA-6B00-4492-9B58-33584C68C92E"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IServerResponse
	{
		[SpecialName]
		int GetStatus();

		[SpecialName]
		string GetMessage();

		[SpecialName]
		string GetData();

		[SpecialName]
		string GetToken();

		[SpecialName]
		string GetUrl();

		[SpecialName]
		int GetCount();

		[SpecialName]
		int GetTotal();
	}
	/// <summary>
	/// With ComImport plus CoClass, C# lets code write new ICommandRunner(), which creates a ZEI
	/// instance and returns it as this interface.
	/// </summary>
	[ComImport, Guid("DFAA2979-8E10-4B35-A802-1E2E9AAF4B95"), InterfaceType(ComInterfaceType.InterfaceIsDual), CoClass(typeof(ZEI))]
	public interface ICommandRunner : global::b3, IDisposable
	{
		/// <summary>
		/// exitCode and handle are out parameters; handle is marshaled as a pointer-sized integer.
		/// </summary>
		bool Run(int id, string path, string arguments, string directory, int timeout, bool wait, out int exitCode, [MarshalAs(UnmanagedType.SysInt)] out IntPtr handle);
	}
	[ComImport, Guid("68A83C21-D330-4FF7-9CB4-1A7B89457B9D"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ITrialRegistration : IProductBase
	{
		bool Register(string user, string code, string name, int id, string product, string version);

		bool Register(string code);

		bool Unregister();

		[SpecialName]
		string GetCode();

		[SpecialName]
		DateTime GetExpiryDate();

		[SpecialName]
		bool IsExpired();

		[SpecialName]
		string GetUser();

		[SpecialName]
		void SetUser(string value);

		[SpecialName]
		string[] GetProducts();

		[SpecialName]
		bool IsValid();
	}
	/// <summary>
	/// Uses IUnknown layout like IInternetProtocolSink; Start receives that sink as an interface
	/// pointer.
	/// </summary>
	[ComImport, Guid("79EAC9E3-BAF9-11CE-8C82-00AA004BA90B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IInternetProtocolRoot
	{
		/// <summary>
		/// bindInfo and reserved are passed as raw pointers with no marshaling, so the caller owns
		/// whatever memory they refer to.
		/// </summary>
		void Start([MarshalAs(UnmanagedType.LPWStr)] string url, [MarshalAs(UnmanagedType.Interface)] IInternetProtocolSink sink, IntPtr bindInfo, UUI flags, IntPtr reserved);

		void Continue(IntPtr protocolData);

		void Abort(int reason, int options);

		void Terminate(int options);

		void Suspend();

		void Resume();
	}
	[ComImport, Guid("724C14E3-297A-4F2B-8D15-0E8A0BE4CCA2"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IProductBase : YYI
	{
		string Name
		{
			get;
		}

		string Version
		{
			get;
		}

		int Build
		{
			get;
		}

		int Check(string key, int option);
	}
	[ComImport, Guid("3272895D-8DDD-45AA-9DDE-BB9BE20EB8A1"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ILicenseEntryCollection : ICollection
	{
		TCI this[int index]
		{
			get;
		}

		TCI GetItem(int id);

		void Add(TCI item);
	}
	[ComImport, Guid("13764951-A8FD-4AFE-A16C-746733855907"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IProductionSource
	{
		[SpecialName]
		UFI GetProduction();
	}
	/// <summary>
	/// PreserveSig on both methods returns the native HRESULT as an int instead of throwing, so
	/// callers must test the result for failure themselves.
	/// </summary>
	[ComImport, Guid("00000001-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(false)]
	public interface IClassFactory
	{
		/// <summary>
		/// The Guid is marshaled as a pointer to a GUID because of LPStruct, and the created object
		/// comes back as a raw IntPtr.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int CreateInstance([MarshalAs(UnmanagedType.Interface)] object outer, [MarshalAs(UnmanagedType.LPStruct)] Guid iid, out IntPtr instance);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		int LockServer(bool lockServer);
	}
	/// <summary>
	/// Unlike the ComImport interfaces, this one is defined in managed code and made visible to
	/// COM.
	/// </summary>
	[Guid("CD6B9FE1-D281-41CE-B54E-47811E4F78B9"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IInterfaceProvider
	{
		global::f0 GetInterface([In] ref Guid iid, out IntPtr instance);
	}
	[ComImport, Guid("06687FEB-D2F9-47BF-8C21-C14117E02039"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IProgressInfo
	{
		[SpecialName]
		int GetValue();

		[SpecialName]
		int GetMaximum();

		void Reset(bool notify);
	}
	[ComImport, Guid("A1B69EA3-AB60-4764-A78C-12B686E8ADF4"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IEntryCollection : ICollection
	{
		OKI Find(string name);

		OKI this[int index]
		{
			get;
		}
	}
	/// <summary>
	/// As with ICommandRunner, CoClass lets C# code write new IRequestSender() to create an RUI
	/// instance.
	/// </summary>
	[ComImport, Guid("3F9FD13A-4C89-49FD-843E-BBCEF1CC3BB2"), InterfaceType(ComInterfaceType.InterfaceIsDual), CoClass(typeof(RUI))]
	public interface IRequestSender : global::b3
	{
		/// <summary>
		/// The two Send overloads differ only in the fifth argument: a content type string or an
		/// integer timeout.
		/// </summary>
		QPI Send(UFI target, string url, string method, string body, string contentType, object state);

		QPI Send(UFI target, string url, string method, string body, int timeout, object state);
	}
	[ComImport, Guid("6F574820-C069-492A-9569-3FBDFA7EEE43"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ITextItem
	{
		[SpecialName]
		string GetText();
	}
	[ComImport, Guid("316F1864-332A-42D3-AD6D-074BC01B5A41"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IProductionCollection : ICollection, IExecutable, IUpdateNotifier
	{
		UFI Find(string name);

		void Add(UFI item);

		UFI this[int index]
		{
			get;
		}
	}
	[ComImport, Guid("377E2A74-421F-4A5F-9B39-9CD082ABCFD1"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IProductionUnit : YYI, IProductIdentity
	{
		[SpecialName]
		UFI GetOwner();

		[SpecialName]
		XKI GetUpdater();

		[SpecialName]
		IModuleCollection GetModules();

		[SpecialName]
		string[] GetFiles();

		[SpecialName]
		bool IsInstalled();

		[SpecialName]
		bool IsRunning();

		[SpecialName]
		int GetStatus();

		QPI Install(WKI package, string path, int option, InstallMode mode, object state);

		QPI Install(OKI[] packages, string path, int[] options, InstallMode mode, object state);
	}
	[ComImport, Guid("9DAD180B-E9EF-47FE-B214-49BDA3756B50"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ILoginSettings
	{
		[SpecialName]
		string GetUserName();

		[SpecialName]
		void SetUserName(string value);

		[SpecialName]
		string GetToken();

		[SpecialName]
		void SetToken(string value);

		[SpecialName]
		string GetServer();

		[SpecialName]
		void SetServer(string value);

		[SpecialName]
		bool GetRememberMe();

		[SpecialName]
		void SetRememberMe(bool value);

		[SpecialName]
		bool GetAutoLogin();

		[SpecialName]
		void SetAutoLogin(bool value);
	}
	[ComImport, Guid("79eac9ec-baf9-11ce-8c82-00aa004ba90b"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IInternetProtocolInfo
	{
		/// <summary>
		/// SizeParamIndex = 4 names resultSize (counting from url at 0), so the marshaler copies
		/// back up to resultSize chars; for example, a 260-char buffer passes 260, and resultLength
		/// reports how many chars were written.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int ParseUrl([MarshalAs(UnmanagedType.LPWStr)] string url, ParseAction action, int flags, [Out] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U2, SizeParamIndex = 4)] char[] result, int resultSize, out int resultLength, int reserved);

		/// <summary>
		/// The result buffer follows the same rule as ParseUrl: resultSize, at index 4, bounds the
		/// chars copied back into result.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int CombineUrl([MarshalAs(UnmanagedType.LPWStr)] string baseUrl, [MarshalAs(UnmanagedType.LPWStr)] string relativeUrl, int flags, [Out] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U2, SizeParamIndex = 4)] char[] result, int resultSize, out int resultLength, int reserved);

		/// <summary>
		/// With PreserveSig the comparison outcome is the raw int return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int CompareUrl([MarshalAs(UnmanagedType.LPWStr)] string firstUrl, [MarshalAs(UnmanagedType.LPWStr)] string secondUrl, int flags);

		/// <summary>
		/// The buffer is a raw pointer, so the caller must supply at least bufferSize bytes and
		/// read bufferLength to learn how many were filled.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int QueryInfo([MarshalAs(UnmanagedType.LPWStr)] string url, QueryOption option, int flags, IntPtr buffer, int bufferSize, out int bufferLength, int reserved);
	}
	[ComImport, Guid("7351697B-C765-42A6-8377-72B855C4C6FB"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ILicenseInfoCollection : ICollection
	{
		ILicenseInfo this[int index]
		{
			get;
		}
	}
	[ComImport, Guid("5B1A7C11-6A83-4353-9B4E-F2F8A9E60B2E"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IPackage : IPackageInfo, IExecutable, ZKI, QEI
	{
		[SpecialName]
		RKI GetSettings();

		QPI Open(object state);

		QPI Load(System.Runtime.InteropServices.ComTypes.IStream stream, string name, object state);

		QPI Load(string path, string name, object state);

		QPI Save(System.Runtime.InteropServices.ComTypes.IStream stream, string name, object state);

		BPI CreateReader(object state);
	}
	/// <summary>
	/// Builds a T from a native handle plus caller-supplied state.
	/// </summary>
	public delegate T ComObjectCreator<T>(IntPtr handle, object state);
	/// <summary>
	/// ComEventInterface names AFI as the provider type that implements adding and removing
	/// handlers for Updated.
	/// </summary>
	[Guid("20E1A857-713E-4192-9C94-DFCE38B0C6DB"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(false)]
	[ComEventInterface(typeof(global::hb), typeof(AFI))]
	public interface IUpdateNotifier
	{
		event TFI Updated;
	}
	[ComImport, Guid("C1112D5F-1E97-4C8A-8115-CA6343DF11DB"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ISubscription : YEI
	{
		[SpecialName]
		string GetPlan();

		[SpecialName]
		string GetStartDate();

		[SpecialName]
		string GetEndDate();
	}
	[ComImport, Guid("4633ADC4-CF96-4F85-B10D-C980348A62E1"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDownloadInfo
	{
		string Url
		{
			get;
		}

		string FileName
		{
			get;
		}

		string Checksum
		{
			get;
		}
	}
	[ComImport, Guid("853A864A-7C42-4B11-95E4-7760D90D70B3"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IModuleCollection : ICollection, IExecutable
	{
		VKI Find(string name);

		VKI this[int index]
		{
			get;
		}
	}
	/// <summary>
	/// Holds a single IntPtr, so the struct is pointer-sized and its default Value is IntPtr.Zero.
	/// </summary>
	internal struct NativeHandle
	{
		public IntPtr Value;
	}
}
