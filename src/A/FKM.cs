/*
 * Configures the urlmon and wininet layer for this process and offers helpers around it.
 * Initialize reads a system file's version through GetInstalledVersion, writes an emulation value
 * and three feature flags under the current user's registry keyed by this executable's name, then
 * builds the session user agent. SetUserAgentSuffix caches the session's default agent in
 * defaultUserAgent and the result in currentUserAgent, which GetUserAgent returns. Other methods
 * look up cache files, register protocol handlers and MIME filters through two private class
 * factories, launch URLs in another process, and split query strings.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;
using System.Collections.Specialized;

namespace A
{
	public static class FKM
	{
		private const int URLMON_OPTION_USERAGENT = 0x10000001;
		private const int ERROR_NO_MORE_ITEMS = 259;
		private const int ERROR_INSUFFICIENT_BUFFER = 0x7A;

		private const int S_OK = 0;
		private const int E_NOINTERFACE = -2147467262;

		/// <summary>
		/// Set once by the static constructor; if the YLM string is not a valid URI, the
		/// UriFormatException surfaces as a TypeInitializationException on first use of any FKM
		/// member.
		/// </summary>
		public static readonly Uri gy;

		/// <summary>
		/// Read from urlmon on the first SetUserAgentSuffix call; each later call rebuilds from
		/// this text, so suffixes from earlier calls are not carried over.
		/// </summary>
		private static string defaultUserAgent;
		/// <summary>
		/// Null until SetUserAgentSuffix has run.
		/// </summary>
		private static string currentUserAgent;

		[DllImport("urlmon.dll", EntryPoint = "UrlMkSetSessionOption", CharSet = CharSet.Ansi)]
		private static extern int UrlMkSetSessionOption(int option, [MarshalAs(UnmanagedType.LPStr)] string buffer, int bufferLength, int reserved);

		[DllImport("urlmon.dll", EntryPoint = "UrlMkGetSessionOption", CharSet = CharSet.Ansi)]
		private static extern int UrlMkGetSessionOption(int option, [In][Out] StringBuilder buffer, int bufferLength, out int length, int reserved);

		[DllImport("urlmon.dll", EntryPoint = "CoInternetGetSession")]
		private static extern int CoInternetGetSession(int sessionMode, out IInternetSession session, int reserved);

		[DllImport("wininet.dll", EntryPoint = "GetUrlCacheEntryInfo", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern bool GetUrlCacheEntryInfo([MarshalAs(UnmanagedType.LPTStr)] string url, out RKM entryInfo, ref int size);

		/// <summary>
		/// The pointer overload lets GetCacheFilePath pass IntPtr.Zero to learn the required size,
		/// then pass a buffer of that size.
		/// </summary>
		[DllImport("wininet.dll", EntryPoint = "GetUrlCacheEntryInfo", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern bool GetUrlCacheEntryInfo([MarshalAs(UnmanagedType.LPTStr)] string url, IntPtr entryInfo, ref int size);

		[DllImport("wininet.dll", EntryPoint = "InternetSetOption", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern bool InternetSetOption(int handle, int option, IntPtr buffer, int length);

		static FKM()
		{
			gy = new Uri(YLM.I(0x1A38));
		}

		public static void Initialize()
		{
			Version version = GetInstalledVersion();
			int num = version.Major;

			// Caps the request at 11: a major version of 9 requests 9, while 12 requests 11.
			EmulationVersion value = (EmulationVersion)Math.Min(11, num);
			SetEmulationLevel(value);

			I(true);
			Z(true);
			BB(true);
			SetUserAgentSuffix(YLM.I(0x18));
		}

		/// <summary>
		/// Two-call pattern: the first call only reports the needed size in num and fails with
		/// ERROR_INSUFFICIENT_BUFFER; any other error leaves intPtr zero and the method returns an
		/// empty string.
		/// </summary>
		public static string GetCacheFilePath(string url)
		{
			RKM rkm = default(RKM);
			MPM.I(ref rkm);

			int num = Marshal.SizeOf(rkm);
			rkm.I = num;

			num = 0;
			IntPtr intPtr = IntPtr.Zero;

			GetUrlCacheEntryInfo(url, IntPtr.Zero, ref num);
			if (Marshal.GetLastWin32Error() == ERROR_INSUFFICIENT_BUFFER)
			{
				intPtr = Marshal.AllocCoTaskMem(num);
			}
			if (intPtr != IntPtr.Zero)
			{
				GetUrlCacheEntryInfo(url, intPtr, ref num);
				rkm = (RKM)Marshal.PtrToStructure(intPtr, typeof(RKM));

				Marshal.FreeCoTaskMem(intPtr);
				return rkm.Z;
			}
			return string.Empty;
		}

		/// <summary>
		/// Registers on the current urlmon session with LPM's GUID as class id; every instance the
		/// factory hands out is this same handler object, so its state is shared across requests. A
		/// failed session lookup registers nothing and reports nothing.
		/// </summary>
		public static void RegisterProtocol(string protocol, IKM handler)
		{
			IInternetSession session = default(IInternetSession);
			string empty;

			if (CoInternetGetSession(0, out session, 0) == 0) {
				session.RegisterNameSpace(new HandlerClassFactory(handler), typeof(LPM).GUID, protocol, 1, out empty, 0);
			}
		}

		/// <summary>
		/// Any filter already registered under name is unregistered first; as with protocols, a
		/// failed session lookup skips both steps silently.
		/// </summary>
		public static void RegisterMimeFilter(string name, Guid clsid, IInternetProtocol filter)
		{
			IInternetSession session = default(IInternetSession);
			if (CoInternetGetSession(0, out session, 0) == 0)
			{
				session.UnregisterMimeFilter(null, name);
				FilterClassFactory gc = new FilterClassFactory(filter);
				session.RegisterMimeFilter(gc, typeof(LPM).GUID, name);
			}
		}

		/// <summary>
		/// The builder starts with the cached default agent, or empty on the first call, when
		/// urlmon fills it up to 0x400 characters.
		/// </summary>
		public static void SetUserAgentSuffix(string suffix)
		{
			StringBuilder stringBuilder = new StringBuilder(defaultUserAgent, 0x400);

			if (string.IsNullOrEmpty(defaultUserAgent))
			{
				UrlMkGetSessionOption(URLMON_OPTION_USERAGENT, stringBuilder, stringBuilder.Capacity, out int _, 0);

				defaultUserAgent = stringBuilder.ToString();
			}

			int major = GetInstalledVersion().Major;
			if (major >= 8)
			{
				// From major version 8 on, two fixed substrings are replaced, the first with text
				// formatted from the major version number.
				stringBuilder.Replace(YLM.I(0x145A), string.Format(YLM.I(0x146B), major));
				stringBuilder.Replace(YLM.I(0x1480), YLM.I(0x1497));
			}

			stringBuilder.Append(YLM.I(0x14AE));
			stringBuilder.Append(suffix);

			// currentUserAgent is stored before the session call, so GetUserAgent reports it even
			// if urlmon rejects it.
			currentUserAgent = stringBuilder.ToString();
			SetUserAgent(currentUserAgent);
		}

		public static void SetUserAgent(string userAgent)
		{
			// The length is the character count of userAgent; a null argument throws before urlmon
			// is called.
			UrlMkSetSessionOption(URLMON_OPTION_USERAGENT, userAgent, userAgent.Length, 0);
		}

		public static void SetEmulationLevel(EmulationVersion version)
		{
			// Does nothing when the installed major version is below the integer value of version.
			if (GetInstalledVersion().Major < (int)version)
				return;

			int num = 0;
			// Named levels map to 0x1B58 through 0x2AF8 (7000 to 11000 in steps of 1000); unlisted
			// values above 12 get the V11 value, and any other unlisted value leaves num at 0,
			// which deletes this process's entry instead.
			switch (version)
			{
				case EmulationVersion.V7:
					num = 0x1B58;
					break;
				case EmulationVersion.V8:
					num = 0x1F40;
					break;
				case EmulationVersion.V9:
					num = 0x2328;
					break;
				case EmulationVersion.V10:
					num = 0x2710;
					break;
				case EmulationVersion.V11:
					num = 0x2AF8;
					break;
				default:
					if ((int)version > 12)
						num = 0x2AF8;
					break;
			}
			string text = YLM.I(0x14E8);

			try
			{
				using RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(text);

				// Keyed by the executable's module name, so all instances of this program share
				// one entry per key.
				String processModule = Process.GetCurrentProcess().MainModule.ModuleName;
				if (num != 0)
					registryKey.SetValue(processModule, num);
				else
					registryKey.DeleteValue(processModule, false);
			}
			catch (Exception e)
			{
				// Failures in key creation, module lookup or the write are logged through OSL, not
				// thrown.
				OSL.I(YLM.I(0x14B1), e);
			}
		}

		/// <summary>
		/// Writes 1 when enabled and deletes the value when disabled; exceptions are logged as in
		/// SetEmulationLevel.
		/// </summary>
		public static void I(bool enabled)
		{
			string text = YLM.I(0x158E);
			try
			{
				using RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(text);

				string processModule = Process.GetCurrentProcess().MainModule.ModuleName;
				if (enabled)
					registryKey.SetValue(processModule, 1);
				else
					registryKey.DeleteValue(processModule, false);
			}
			catch (Exception e)
			{
				OSL.I(YLM.I(0x162C), e);
			}
		}

		/// <summary>
		/// Same write and delete pattern as I, but registry exceptions reach the caller.
		/// </summary>
		public static void Z(bool enabled)
		{
			string text = YLM.I(0x1669);
			using RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(text);

			string processModule = Process.GetCurrentProcess().MainModule.ModuleName;

			if (enabled)
				registryKey.SetValue(processModule, 1);
			else
				registryKey.DeleteValue(processModule, false);
		}

		/// <summary>
		/// Disabling writes 0 instead of deleting the value, and exceptions propagate; BB, CB and
		/// DB follow this pattern with their own keys.
		/// </summary>
		public static void AB(bool enabled)
		{
			string text = YLM.I(0x1715);
			using RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(text);

			string processModule = Process.GetCurrentProcess().MainModule.ModuleName;

			if (enabled)
				registryKey.SetValue(processModule, 1);
			else
				registryKey.SetValue(processModule, 0);
		}

		public static void BB(bool enabled)
		{
			string text = YLM.I(0x17D9);
			using RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(text);

			string processModule = Process.GetCurrentProcess().MainModule.ModuleName;

			if (enabled)
				registryKey.SetValue(processModule, 1);
			else
				registryKey.SetValue(processModule, 0);
		}

		public static void CB(bool enabled)
		{
			string text = YLM.I(0x1899);
			using RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(text);

			string processModule = Process.GetCurrentProcess().MainModule.ModuleName;

			if (enabled)
				registryKey.SetValue(processModule, 1);
			else
				registryKey.SetValue(processModule, 0);
		}

		public static void DB(bool enabled)
		{
			string text = YLM.I(0x193F);
			using RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(text);

			string processModule = Process.GetCurrentProcess().MainModule.ModuleName;

			if (enabled)
				registryKey.SetValue(processModule, 1);
			else
				registryKey.SetValue(processModule, 0);
		}

		/// <summary>
		/// Asks the shell to open url; on any exception the result of OpenUrlWithProgram is
		/// returned instead, the only place addPrefix is used.
		/// </summary>
		public static bool OpenUrl(string url, bool addPrefix)
		{
			bool result = false;
			try
			{
				ProcessStartInfo startInfo = new ProcessStartInfo(url);
				startInfo.UseShellExecute = true;
				Process.Start(startInfo);

				result = true;
			}
			catch (Exception)
			{
				result = OpenUrlWithProgram(url, addPrefix);
			}

			return result;
		}

		/// <summary>
		/// Starts a fixed program with url, optionally preceded by a YLM prefix, as its argument; a
		/// failed start returns false rather than throwing.
		/// </summary>
		public static bool OpenUrlWithProgram(string url, bool addPrefix)
		{
			string str;
			if (addPrefix)
			{
				str = YLM.I(0x19E3) + url;
			}
			else
			{
				str = url;
			}

			try
			{
				ProcessStartInfo startInfo = new ProcessStartInfo(YLM.I(0x19EE), str);
				Process.Start(startInfo);

				return true;
			}
			catch
			{
				return false;
			}
		}

		public static NameValueCollection I(string query, Encoding encoding)
		{
			if (query == null)
			{
				throw new ArgumentNullException(YLM.I(0x1A18));
			}

			if (encoding == null)
			{
				throw new ArgumentNullException(YLM.I(0x1A07));
			}

			// Strips one leading '?': "?a=1&b=2" becomes "a=1&b=2", "??a" keeps its second '?',
			// and an empty query passes through unchanged to g3.
			if (query.Length > 0 && query[0] == '?')
			{
				query = query.Substring(1);
			}

			return new g3(query, false, true, encoding);
		}

		public static Version GetInstalledVersion()
		{
			// FileVersionInfo throws FileNotFoundException if this file is missing; Initialize,
			// SetEmulationLevel and SetUserAgentSuffix all call this.
			FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), YLM.I(0x1A23)));

			return new Version(versionInfo.FileMajorPart, versionInfo.FileMinorPart, versionInfo.FileBuildPart, versionInfo.FilePrivatePart);
		}

		public static string GetUserAgent()
		{
			return currentUserAgent;
		}

		/// <summary>
		/// Creates no new objects; it returns interface pointers on the one handler it was given.
		/// </summary>
		private class HandlerClassFactory : GKM
		{
			private IKM handler;

			public HandlerClassFactory(IKM handler)
			{
				this.handler = handler;
			}

			public int CreateInstance(object outer, Guid iid, out IntPtr instance)
			{
				// PPM, LPM, OPM and the GUID from YLM.I(0x12ED), which yields the IUnknown
				// pointer, are served; any other IID gets a null pointer and E_NOINTERFACE, and
				// outer is ignored.
				if (iid.Equals(typeof(PPM).GUID))
				{
					instance = Marshal.GetComInterfaceForObject(handler, typeof(PPM));
					return S_OK;
				}
				if (iid.Equals(typeof(LPM).GUID))
				{
					instance = Marshal.GetComInterfaceForObject(handler, typeof(LPM));
					return S_OK;
				}
				if (iid.Equals(new Guid(YLM.I(0x12ED))))
				{
					instance = Marshal.GetIUnknownForObject(handler);
					return S_OK;
				}
				if (iid.Equals(typeof(OPM).GUID))
				{
					instance = Marshal.GetComInterfaceForObject(handler, typeof(OPM));
					return S_OK;
				}
				instance = IntPtr.Zero;
				return E_NOINTERFACE;
			}

			public int LockServer(bool locked)
			{
				// Reports success without keeping any lock count.
				return S_OK;
			}
		}

		/// <summary>
		/// Same interface dispatch as HandlerClassFactory, over the object registered as a MIME
		/// filter.
		/// </summary>
		private class FilterClassFactory : GKM
		{
			private IInternetProtocol filter;

			public FilterClassFactory(IInternetProtocol filter)
			{
				this.filter = filter;
			}

			public int CreateInstance(object outer, Guid iid, out IntPtr instance)
			{
				if (iid.Equals(typeof(PPM).GUID))
				{
					instance = Marshal.GetComInterfaceForObject(filter, typeof(PPM));
					return S_OK;
				}
				if (iid.Equals(typeof(LPM).GUID))
				{
					instance = Marshal.GetComInterfaceForObject(filter, typeof(LPM));
					return S_OK;
				}
				if (iid.Equals(new Guid(YLM.I(0x12ED))))
				{
					instance = Marshal.GetIUnknownForObject(filter);
					return S_OK;
				}
				if (iid.Equals(typeof(OPM).GUID))
				{
					instance = Marshal.GetComInterfaceForObject(filter, typeof(OPM));
					return S_OK;
				}
				instance = IntPtr.Zero;
				return E_NOINTERFACE;
			}

			public int LockServer(bool locked)
			{
				return S_OK;
			}
		}
	}
}
