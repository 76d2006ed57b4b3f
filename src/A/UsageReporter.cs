/*
 * Collects session and environment details when it is constructed, then queues usage reports as
 * signed StatsRequests. The constructor creates a new GUID session id and reads the install id,
 * framework name and version, and product version from machine-wide registry keys. It chooses
 * between two key paths depending on the native processor architecture. Each report method passes
 * a kind and code to Send, which combines nine fixed fields with kind-specific ones and enqueues
 * the request. The start report goes out at most once, while startPending is true; crash and
 * handled reports are dropped until it has gone out. Fatal reports are sent at any time.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace A
{
  internal class UsageReporter
  {
    internal const string WafCxKey = "Software\\WafCX";
    /// <summary>
    /// The Wow6432Node forms are the registry view that 32-bit software uses on 64-bit Windows.
    /// </summary>
    internal const string WafCxKey64 = "Software\\Wow6432Node\\WafCX";
    internal const string WafKey = "Software\\Syromex\\WAF";
    internal const string WafKey64 = "Software\\Wow6432Node\\Syromex\\WAF";
    internal const string VendorKey = "Software\\Syromex";
    internal const string VendorKey64 = "Software\\Wow6432Node\\Syromex";
    /// <summary>
    /// These are values of the native architecture field; Is64BitSystem treats only Ia64 and Amd64
    /// as 64-bit, so Intel and unknown count as 32-bit.
    /// </summary>
    private const short ProcessorArchitectureIntel = 0;
    private const short ProcessorArchitectureIa64 = 6;
    private const short ProcessorArchitectureAmd64 = 9;
    private const int ProcessorArchitectureUnknown = 65535;
    private string sessionId;
    private string productName;
    private string productVersion;
    private string productLabel;
    private string installId;
    private string frameworkName;
    private string frameworkVersion;
    /// <summary>
    /// Counts every ReportHandled call after the start report, including the ones it skips; only
    /// the first three are sent.
    /// </summary>
    private int handledErrorCount;

    /// <summary>
    /// Unlike GetSystemInfo, this reports the real hardware architecture even when a 32-bit process
    /// runs under WOW64.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetNativeSystemInfo")]
    internal static extern void GetNativeSystemInfo(ref UsageReporter.SystemInfo info);

    /// <summary>
    /// Starts as true; ReportStart clears it after sending, and that unblocks crash and handled
    /// reports.
    /// </summary>
    private bool startPending;

    public enum ReportKind
    {
      Start,
      Error,
    }

    public enum ErrorKind
    {
      /// <summary>
      /// These values match the int codes the report methods pass to Send: 1 for crash, 2 for
      /// handled, 3 for fatal.
      /// </summary>
      Crash = 1,
      Handled,
      Fatal,
    }

    /// <summary>
    /// Field order and sizes follow the Win32 SYSTEM_INFO layout, so the native call can fill the
    /// struct only if that layout stays unchanged.
    /// </summary>
    public struct SystemInfo
    {
      public short ProcessorArchitecture;
      public short Reserved;
      public int PageSize;
      public IntPtr MinimumApplicationAddress;
      public IntPtr MaximumApplicationAddress;
      public IntPtr ActiveProcessorMask;
      public int NumberOfProcessors;
      public int ProcessorType;
      public int AllocationGranularity;
      public short ProcessorLevel;
      public short ProcessorRevision;
    }

    /// <summary>
    /// The order matters: LoadProductVersion searches using productName, and it searches only when
    /// the version passed in is null or empty.
    /// </summary>
    public UsageReporter(string productName, string productVersion, string productLabel)
    {
      this.startPending = true;
      this.productName = productName;
      this.productVersion = productVersion;
      this.productLabel = productLabel;
      this.sessionId = Guid.NewGuid().ToString();
      this.LoadInstallId();
      this.LoadFrameworkInfo();
      this.LoadProductVersion();
    }

    public bool StartPending
    {
      get
      {
        return this.startPending;
      }
      // Setting this back to true lets ReportStart send another start report and blocks crash and
      // handled reports again.
      set
      {
        this.startPending = value;
      }
    }

    /// <summary>
    /// A success maps to code 0 and a failure to code 1; Send includes detail and extra only for a
    /// failed start.
    /// </summary>
    public void ReportStart(bool succeeded, string detail, string extra)
    {
      if (!this.startPending)
        return;
      this.Send(UsageReporter.ReportKind.Start, succeeded ? 0 : 1, detail, extra);
      this.startPending = false;
    }

    /// <summary>
    /// Both exceptions are turned into text with ToString; the inner one goes into the second text
    /// field.
    /// </summary>
    public void ReportCrash(Exception exception, Exception innerException)
    {
      if (this.startPending)
        return;
      string detail = string.Empty;
      if (exception != null)
        detail = exception.ToString();
      string extra = string.Empty;
      if (innerException != null)
        extra = innerException.ToString();
      this.Send(UsageReporter.ReportKind.Error, 1, detail, extra);
    }

    /// <summary>
    /// This is not gated by startPending, so a fatal report can be sent before the start report.
    /// </summary>
    public void ReportFatal(Exception exception)
    {
      string detail = string.Empty;
      if (exception != null)
        detail = exception.ToString();
      this.Send(UsageReporter.ReportKind.Error, 3, detail, string.Empty);
    }

    /// <summary>
    /// Overload resolution picks this for Win32Exception arguments; it sends the same code 3 report
    /// as the general overload.
    /// </summary>
    public void ReportFatal(Win32Exception exception)
    {
      string detail = string.Empty;
      if (exception != null)
        detail = exception.ToString();
      this.Send(UsageReporter.ReportKind.Error, 3, detail, string.Empty);
    }

    public void ReportHandled(Exception exception)
    {
      if (this.startPending)
        return;
      // The counter is incremented before the check. Calls one to three see 0, 1 and 2 and send;
      // call four sees 3 and returns.
      int count = this.handledErrorCount;
      this.handledErrorCount = count + 1;
      if (count >= 3)
        return;
      string detail = string.Empty;
      if (exception != null)
        detail = exception.ToString();
      this.Send(UsageReporter.ReportKind.Error, 2, detail, string.Empty);
    }

    /// <summary>
    /// Each request carries the nine common fields, including a send-time Unix timestamp. Start
    /// reports add a status field, and failed starts also add detail and extra. Error reports add
    /// the numeric code, detail and extra. Every request ends with a field whose value tells start
    /// from error.
    /// </summary>
    private void Send(UsageReporter.ReportKind kind, int code, string detail, string extra)
    {
      OUL[] fields = new OUL[9];
      fields[0] = new OUL(YLM.I(3951), this.sessionId);
      fields[1] = new OUL(YLM.I(3964), this.frameworkName);
      fields[2] = new OUL(YLM.I(3987), this.productName);
      fields[3] = new OUL(YLM.I(3998), this.productVersion);
      fields[4] = new OUL(YLM.I(4005), this.productLabel);
      fields[5] = new OUL(YLM.I(4022), this.GetUtcOffsetHours().ToString());
      fields[6] = new OUL(YLM.I(4039), this.installId);
      fields[7] = new OUL(YLM.I(4052), this.frameworkVersion);
      fields[8] = new OUL(YLM.I(4065), UnixTime.ToUnixSeconds(DateTime.Now.ToUniversalTime()).ToString());
      StatsRequest request = new StatsRequest(fields);
      switch (kind)
      {
        case UsageReporter.ReportKind.Start:
          if (code != 0)
          {
            request.Add(new OUL(YLM.I(4112), YLM.I(3346)));
            if (!string.IsNullOrEmpty(detail))
            {
              // Long texts are cut to their first 2048 characters; for example, a 5000-character
              // stack trace is sent as its first 2048 characters.
              if (detail.Length > 2048)
                detail = detail.Substring(0, 2048);
              request.Add(new OUL(YLM.I(4141), detail));
            }
            if (!string.IsNullOrEmpty(extra))
            {
              if (extra.Length > 2048)
                extra = extra.Substring(0, 2048);
              request.Add(new OUL(YLM.I(4160), extra));
            }
          }
          else
            request.Add(new OUL(YLM.I(4112), YLM.I(3417)));
          request.Add(new OUL(YLM.I(4086), YLM.I(4097)));
          break;
        case UsageReporter.ReportKind.Error:
          request.Add(new OUL(YLM.I(4196), code.ToString()));
          if (!string.IsNullOrEmpty(detail))
          {
            if (detail.Length > 2048)
              detail = detail.Substring(0, 2048);
            request.Add(new OUL(YLM.I(4141), detail));
          }
          if (!string.IsNullOrEmpty(extra))
          {
            if (extra.Length > 2048)
              extra = extra.Substring(0, 2048);
            request.Add(new OUL(YLM.I(4160), extra));
          }
          request.Add(new OUL(YLM.I(4086), YLM.I(4181)));
          break;
      }
      // The request is only enqueued here; the queue sends it, and the response check runs there.
      StatsRequest.Queue.Z(request);
    }

    private int GetUtcOffsetHours()
    {
      // Hours drops the minutes, so a +5:30 offset gives 5 and a -3:30 offset gives -3.
      return TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now).Hours;
    }

    /// <summary>
    /// This reads the key's unnamed default value. If the key is missing, OpenSubKey returns null,
    /// the GetValue call throws, and the catch logs it, leaving installId null.
    /// </summary>
    private void LoadInstallId()
    {
      if (!string.IsNullOrEmpty(this.installId))
        return;
      string keyPath;
      if (!this.Is64BitSystem())
        keyPath = YLM.I(4242);
      else
        keyPath = YLM.I(4271);
      try
      {
        using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(keyPath, false))
          this.installId = LNM.I(registryKey.GetValue(string.Empty));
      }
      catch (Exception ex)
      {
        OSL.I(YLM.I(4215), ex);
      }
    }

    private void LoadFrameworkInfo()
    {
      // It skips the lookup only when both values are already set.
      if (!string.IsNullOrEmpty(this.frameworkName) && !string.IsNullOrEmpty(this.frameworkVersion))
        return;
      string keyPath;
      if (!this.Is64BitSystem())
        keyPath = YLM.I(3633);
      else
        keyPath = YLM.I(3560);
      try
      {
        using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(keyPath, false))
        {
          if (registryKey != null)
          {
            // A missing value yields the empty-string default instead of null.
            this.frameworkName = LNM.I(registryKey.GetValue(YLM.I(3433), string.Empty));
            this.frameworkVersion = LNM.I(registryKey.GetValue(YLM.I(3454), string.Empty));
          }
        }
      }
      catch (Exception ex)
      {
        OSL.I(YLM.I(4324), ex);
      }
    }

    /// <summary>
    /// Goes through every installed-program subkey and compares its display name with productName,
    /// both lowercased, through EMM.I. The first match supplies the version, and a null productName
    /// throws into the catch.
    /// </summary>
    private void LoadProductVersion()
    {
      if (!string.IsNullOrEmpty(this.productVersion))
        return;
      string keyPath;
      if (!this.Is64BitSystem())
        keyPath = YLM.I(3775);
      else
        keyPath = YLM.I(3816);
      try
      {
        using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(keyPath, false))
        {
          if (registryKey != null)
          {
            foreach (string name in registryKey.GetSubKeyNames())
            {
              using (RegistryKey subKey = registryKey.OpenSubKey(name, false))
              {
                // A subkey that can no longer be opened is skipped and the search continues.
                if (subKey == null)
                  continue;
                string displayName = Convert.ToString(subKey.GetValue(YLM.I(3682), string.Empty));
                if (!string.IsNullOrEmpty(displayName) && EMM.I(displayName.ToLower(), this.productName.ToLower()))
                {
                  this.productVersion = Convert.ToString(subKey.GetValue(YLM.I(3454), string.Empty));
                  break;
                }
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        OSL.I(YLM.I(4377), ex);
      }
    }

    /// <summary>
    /// Each Load method calls this, so construction makes three native calls, each returning the
    /// same answer.
    /// </summary>
    private bool Is64BitSystem()
    {
      UsageReporter.SystemInfo info = new UsageReporter.SystemInfo();
      UsageReporter.GetNativeSystemInfo(ref info);
      return info.ProcessorArchitecture == ProcessorArchitectureIa64 || info.ProcessorArchitecture == ProcessorArchitectureAmd64;
    }
  }
}
