/*
 * Shares one set of settings between processes that use the same app name, instance id and
 * instance name. Init builds a named shared-memory section name and a named manual-reset event
 * name from those three values. LoadSettings then waits on the event and reads UTF-8 JSON from the
 * section, or asks for the settings itself. When that request completes, the settings are saved to
 * a file and written to the section, or loaded back from the file if the request failed, and then
 * the event is set. ApplySettings is where JSON values become the fields exposed by the
 * properties, and Dispose releases the event, the view and the mapping handle.
 */
using System;
using System.IO;
using System.Threading;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WsAppCommon;
using System.Text;

namespace MinoVo.collector
{
    /// <summary>
    /// Implements IDisposable because it holds a kernel mapping handle and a view pointer that the
    /// garbage collector does not release on its own.
    /// </summary>
    internal class LogCollectorManager : IDisposable
    {
        #region Native implemented method
        /// <summary>
        /// Passing INVALID_HANDLE_VALUE as hFile creates a section backed by the paging file
        /// instead of a disk file; if a section with the same name already exists, Windows opens
        /// that one.
        /// </summary>
        [DllImport("Kernel32.dll", SetLastError = true)] static extern IntPtr CreateFileMapping(IntPtr hFile, SecurityAttributes lpFileMappingAttributes, uint flProtect, uint dwMaximumSizeHigh, uint dwMaximumSizeLow, string lpName);
        /// <summary>
        /// Returns a null handle when no section with the name exists, and ReadSharedMemory treats
        /// that as "no other instance has written settings".
        /// </summary>
        [DllImport("Kernel32.dll", SetLastError = true)] static extern IntPtr OpenFileMapping(uint dwDesiredAccess, int bInheritHandle, string lpName);
        /// <summary>
        /// A byte count of 0 maps the whole section starting at offset zero.
        /// </summary>
        [DllImport("Kernel32.dll", SetLastError = true)] static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject, uint dwDesiredAccess, uint dwFileOffsetHigh, uint dwFileOffsetLow, uint dwNumberOfBytesToMap);
        [DllImport("Kernel32.dll", SetLastError = true)] static extern int UnmapViewOfFile(IntPtr lpBaseAddress);
        [DllImport("Kernel32.dll")] static extern int CloseHandle(IntPtr hObject);
        #endregion

        #region Class Members Declaraion
        private const int INVALID_HANDLE_VALUE         = -1;
        private const uint PAGE_READWRITE              = 0x04;
        /// <summary>
        /// SEC_COMMIT commits the whole section when it is created, so a view can be copied into at
        /// once.
        /// </summary>
        private const uint SEC_COMMIT                  = 0x08000000;
        private const uint FILE_MAP_WRITE              = 0x00000002;
        private const uint FILE_MAP_READ               = 0x00000004;

        // Names of the shared memory and of the named event
        private string mSharedMemoryName;
        /// <summary>
        /// Differs from mSharedMemoryName only by its "_Event" suffix, so both names stay null
        /// until Init runs.
        /// </summary>
        private string mEventName;
        /// <summary>
        /// Manual reset, so once Set is called it stays signaled and every waiter passes, including
        /// waiters that begin after the Set.
        /// </summary>
        private EventWaitHandle mESignal;  //~ named event
        /// <summary>
        /// Kept so StopListener can stop the task that Init added to the pool.
        /// </summary>
        private SettingsListenerTask mListenerTask;

        /// <summary>
        /// These four values hold their defaults until ApplySettings replaces them.
        /// </summary>
        private WLMFlowRoot mAccessFlowRoot            = WLMFlowRoot.default_value;
        private WLMFlowRoot mAccessDelayStatus         = WLMFlowRoot.default_value;
        private AskingDelay mAccessAskingDelay         = AskingDelay.default_value;
        /// <summary>
        /// Kept at 8192 when the settings hold no positive log_buffer_size.
        /// </summary>
        private int mLogBufferSize                     = 8192;

        // Mapping memory shared with other instances
        private IntPtr mFileMapping                    = IntPtr.Zero;
        private IntPtr mMapViewOfFile                  = IntPtr.Zero;
        /// <summary>
        /// One size serves as the section size, the read buffer length and the write limit, so
        /// settings JSON must encode to at most 1023 bytes to be shared.
        /// </summary>
        private uint mSharedMemorySize                 = 1024;
        #endregion

        #region Constructor - Destructor

        /// <summary>
        /// Nothing is set up here, so Init must be called before LoadSettings; without it, both
        /// names are null.
        /// </summary>
        public LogCollectorManager()
        {
        }

        ~LogCollectorManager()
        {
            // false releases only the native view and mapping handle; the managed EventWaitHandle
            // is not touched from the finalizer.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Called after cleanup so the finalizer does not run the release a second time.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Class Methods
        
        /// <summary>
        /// Dispose unsmanaged resources variable
        /// </summary>
        /// <param name="IsDisposing">True, if code called this Dispose Method, it not because GC call</param>
        protected virtual void Dispose(bool IsDisposing)
        {
            // Exceptions are swallowed so that disposing never throws.
            try
            {
                if (IsDisposing)
                {
                    if (mESignal != null)
                    {
                        mESignal.Close();
                        mESignal = null;
                    }
                }
                // The view is unmapped before the mapping handle is closed, and each field is
                // zeroed so a second Dispose does nothing.
                if (mMapViewOfFile != IntPtr.Zero)
                {
                    UnmapViewOfFile(mMapViewOfFile);
                    mMapViewOfFile = IntPtr.Zero;
                }
                if (mFileMapping != IntPtr.Zero)
                {
                    CloseHandle(mFileMapping);
                    mFileMapping = IntPtr.Zero;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Build the names of the shared memory and of the named event,
        /// then start the listener task.
        /// </summary>
        public void Init(int instanceId, string instanceName, string appName)
        {
            // For instanceId 3, instanceName "Main" and appName "Col", this gives
            // "WsApp_Col_3_Main_Memory". Every process built with the same three values gets the
            // same names, which is how they find each other.
            mSharedMemoryName = string.Concat(new string[] { "WsApp_", appName, "_", instanceId.ToString(), "_", instanceName, "_Memory" });
            mEventName        = string.Concat(new string[] { "WsApp_", appName, "_", instanceId.ToString(), "_", instanceName, "_Event" });

            mListenerTask = new SettingsListenerTask(this);
            ThreadItemSender.TaskPool.Add(mListenerTask);
        }

        /// <summary>
        /// Take the settings from the shared memory when another instance provides them,
        /// otherwise request them.
        /// </summary>
        public void LoadSettings()
        {
            SettingsRequestTask lRequestTask;

            // The section is read only after the event reports Ready, because of short-circuit
            // evaluation. If either step fails, this instance requests the settings itself.
            if (WaitForListener() == ListenerState.Ready && ReadSharedMemory())
                return;

            lRequestTask = new SettingsRequestTask();
            // The handler is attached before Start so the completion cannot be missed.
            lRequestTask.Completed += OnSettingsRequestCompleted;
            lRequestTask.Start(true);
        }

        /// <summary>
        /// Stop the listener task.
        /// </summary>
        public void StopListener()
        {
            if (mListenerTask != null)
                mListenerTask.Stop();
        }

        /// <summary>
        /// Open or create the named event and wait until another instance signals it.
        /// </summary>
        /// <returns></returns>
        private ListenerState WaitForListener()
        {
            // Stays false if creating the event throws; the code then goes on with mESignal
            // possibly null.
            bool lCreatedNew = false;

            try
            {
                EventWaitHandleSecurity lEventSecurity = new EventWaitHandleSecurity();
                SecurityIdentifier lSecuid             = WindowsIdentity.GetCurrent().User; // current user
                // The rule grants the current user full control. The security object is applied
                // only when this call creates the event.
                EventWaitHandleAccessRule lAccessRule  = new EventWaitHandleAccessRule(lSecuid, EventWaitHandleRights.FullControl, AccessControlType.Allow); // ACCESS ALL
                lEventSecurity.AddAccessRule(lAccessRule);
                // Starts nonsignaled. lCreatedNew is true only if no process had created this name
                // yet.
                mESignal                               = new EventWaitHandle(false, EventResetMode.ManualReset, mEventName, out lCreatedNew, lEventSecurity);
            }
            catch (WaitHandleCannotBeOpenedException nEx)
            {
                WLMAppLog.log(string.Concat("EventWaitHandle: ", nEx.Message), WLMLogType.ERROR);
            }
            catch (UnauthorizedAccessException wEx)
            {
                WLMAppLog.log(string.Concat("EventWaitHandle: ", wEx.Message), WLMLogType.ERROR);
            }

            try
            {
                // The instance that creates the event has no one to wait for. Returning
                // Unavailable makes LoadSettings send the request, and OnSettingsRequestCompleted
                // later sets this same event.
                if (lCreatedNew)
                {
                    WLMAppLog.log("Event lock signal was not created by another instance.", WLMLogType.ERROR);
                    return ListenerState.Unavailable;
                }

                // Waits at most 20000 ms (20 s). A timeout returns Unavailable, so this instance
                // also requests settings.
                if (mESignal != null && mESignal.WaitOne(20000, false))
                    return ListenerState.Ready;
            }
            catch (UnauthorizedAccessException vEx)
            {
                WLMAppLog.log(string.Concat("EventWaitHandle: ", vEx.Message), WLMLogType.ERROR);
            }

            // Reached on timeout, when the event could not be created, or after an exception.
            return ListenerState.Unavailable;
        }

        /// <summary>
        /// Read the settings from the shared memory and apply them.
        /// </summary>
        /// <returns>true, if settings were read</returns>
        private bool ReadSharedMemory()
        {
            byte[] lBuffer;
            string lSettingsJson;
            JObject lSettings;

            // Reuses a handle that is already open, such as one created earlier in this process by
            // WriteSharedMemory.
            if (mFileMapping == IntPtr.Zero)
                mFileMapping = OpenFileMapping(FILE_MAP_READ, 0, mSharedMemoryName);
            if (mFileMapping == IntPtr.Zero)
                return false;

            // The view is mapped only for the copy and unmapped right after, so mMapViewOfFile is
            // nonzero only during a read or a write.
            mMapViewOfFile = MapViewOfFile(mFileMapping, FILE_MAP_READ, 0, 0, 0);
            if (mMapViewOfFile == IntPtr.Zero)
                return false;

            lBuffer = new byte[mSharedMemorySize];
            // The full 1024 bytes are copied whatever the JSON length, because no length is stored
            // in the section.
            Marshal.Copy(mMapViewOfFile, lBuffer, 0, (int)mSharedMemorySize);
            lSettingsJson = Encoding.UTF8.GetString(lBuffer);
            UnmapViewOfFile(mMapViewOfFile);
            mMapViewOfFile = IntPtr.Zero;

            // DateParseHandling.None keeps date-like strings as plain strings; the same settings
            // are used by every serialize and deserialize in this class.
            JsonSerializerSettings JsonSettings = new JsonSerializerSettings
            {
                DateTimeZoneHandling            = DateTimeZoneHandling.Utc,
                DateFormatHandling              = DateFormatHandling.IsoDateFormat,
                DateParseHandling               = DateParseHandling.None
            };
            lSettings = (JObject)JsonConvert.DeserializeObject(lSettingsJson, JsonSettings);
            // A null result returns false, so LoadSettings falls back to a request.
            if (lSettings == null)
                return false;

            ApplySettings(lSettings);
            return true;
        }

        /// <summary>
        /// Called when the settings request is done.
        /// Keeps the received settings, or falls back to the saved file, then signals other instances.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSettingsRequestCompleted(object sender, TaskCompletedEventArgs e)
        {
            SettingsRequestTask lRequestTask;

            // Refreshes the shared app setting before SaveSettingsToFile and WriteSharedMemory
            // read its file path, DeviceId and AppGenSite.
            WLMAppSetting.Instance().Refresh();
            if (e.Status == TaskResult.Succeeded)
            {
                lRequestTask = e.Task as SettingsRequestTask;
                if (lRequestTask != null && lRequestTask.Settings != null)
                {
                    // Must come before WriteSharedMemory: it runs ApplySettings, which can update
                    // DeviceId and AppGenSite, and those are the values added to the shared copy.
                    SaveSettingsToFile(lRequestTask.Settings);
                    WriteSharedMemory(lRequestTask.Settings);
                }
            }
            else
            {
                // Nothing is written to shared memory in this branch.
                LoadSettingsFromFile();
            }

            // Set on both success and failure, so waiting instances are released within their 20 s
            // wait; they then try ReadSharedMemory.
            if (mESignal != null)
                mESignal.Set();
        }

        /// <summary>
        /// Write the settings to the shared memory for other instances.
        /// </summary>
        /// <param name="settings"></param>
        private void WriteSharedMemory(JObject settings)
        {
            SecurityAttributes lMapSecurityAttribute;
            JObject lSharedJson;
            string lSharedText;
            byte[] lSharedUTF8;

            // Created only once per manager; later calls reuse the handle.
            if (mFileMapping == IntPtr.Zero)
            {
                lMapSecurityAttribute = new SecurityAttributes();
                mFileMapping          = CreateFileMapping(new IntPtr(INVALID_HANDLE_VALUE), lMapSecurityAttribute,
                    SEC_COMMIT | PAGE_READWRITE, 0, mSharedMemorySize, mSharedMemoryName);
            }
            if (mFileMapping == IntPtr.Zero)
                return;

            mMapViewOfFile = MapViewOfFile(mFileMapping, FILE_MAP_WRITE, 0, 0, 0);
            if (mMapViewOfFile == IntPtr.Zero)
                return;

            // Works on a copy, so the two added properties reach only the shared JSON, not the
            // settings file or the caller's object.
            lSharedJson = new JObject(settings);
            lSharedJson.Add(new JProperty("device_id", WLMAppSetting.Instance().DeviceId));
            lSharedJson.Add(new JProperty("appgen_site", WLMAppSetting.Instance().AppGenSite));

            JsonSerializerSettings JsonSettings = new JsonSerializerSettings
            {
                DateTimeZoneHandling            = DateTimeZoneHandling.Utc,
                DateFormatHandling              = DateFormatHandling.IsoDateFormat,
                DateParseHandling               = DateParseHandling.None
            };
            lSharedText = JsonConvert.SerializeObject(lSharedJson, JsonSettings);
            lSharedUTF8 = Encoding.UTF8.GetBytes(lSharedText);

            // The copy is skipped when the encoding reaches the section size. For example, 900
            // bytes are written, but 1024 or 1100 bytes are not, and readers then see whatever the
            // section already held.
            if (lSharedUTF8.Length < mSharedMemorySize)
                Marshal.Copy(lSharedUTF8, 0, mMapViewOfFile, lSharedUTF8.Length);

            // Only the view is released. The mapping handle stays open, which keeps the named
            // section alive for other instances to open.
            UnmapViewOfFile(mMapViewOfFile);
            mMapViewOfFile = IntPtr.Zero;
        }

        /// <summary>
        /// Apply the settings and save them to the settings file.
        /// </summary>
        /// <param name="settings"></param>
        private void SaveSettingsToFile(JObject settings)
        {
            string lSettingsJson;
            byte[] lSettingsUTF8;

            // Applied first, so this process takes the new values even if writing the file throws.
            ApplySettings(settings);

            JsonSerializerSettings JsonSettings = new JsonSerializerSettings
            {
                DateTimeZoneHandling            = DateTimeZoneHandling.Utc,
                DateFormatHandling              = DateFormatHandling.IsoDateFormat,
                DateParseHandling               = DateParseHandling.None
            };
            lSettingsJson = JsonConvert.SerializeObject(settings, JsonSettings);

            // FileMode.Create replaces any existing file, and FileShare.Read lets other processes
            // read while it is being written.
            using (FileStream lStream = new FileStream(WLMAppSetting.Instance().GetSettingsFilePath(), FileMode.Create, FileAccess.Write, FileShare.Read))
            {
                lStream.Seek(0, SeekOrigin.Begin);
                lSettingsUTF8 = Encoding.UTF8.GetBytes(lSettingsJson);
                lStream.Write(lSettingsUTF8, 0, lSettingsUTF8.Length);
            }
        }

        /// <summary>
        /// Read the saved settings file and apply it.
        /// </summary>
        private void LoadSettingsFromFile()
        {
            byte[] lBuffer;
            string lSettingsJson;
            JObject lSettings;

            // Any failure here leaves the current values unchanged, because all exceptions are
            // caught.
            try
            {
                // Without a saved file, the values keep their defaults or whatever was applied
                // before.
                if (!File.Exists(WLMAppSetting.Instance().GetSettingsFilePath()))
                    return;

                // FileShare.ReadWrite allows opening while another process still holds the file
                // for writing.
                using (FileStream lStream = new FileStream(WLMAppSetting.Instance().GetSettingsFilePath(), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    lStream.Seek(0, SeekOrigin.Begin);
                    lBuffer = new byte[lStream.Length];
                    lStream.Read(lBuffer, 0, lBuffer.Length);
                    lSettingsJson = Encoding.UTF8.GetString(lBuffer);

                    JsonSerializerSettings JsonSettings = new JsonSerializerSettings
                    {
                        DateTimeZoneHandling            = DateTimeZoneHandling.Utc,
                        DateFormatHandling              = DateFormatHandling.IsoDateFormat,
                        DateParseHandling               = DateParseHandling.None
                    };
                    lSettings = (JObject)JsonConvert.DeserializeObject(lSettingsJson, JsonSettings);
                    if (lSettings != null)
                        ApplySettings(lSettings);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Take the values of the settings.
        /// </summary>
        /// <param name="settings"></param>
        private void ApplySettings(JObject settings)
        {
            string lFlowRoot;
            string lAskingDelay;
            string lDelayStatus;
            string lDeviceId;
            int lLogBufferSize;
            int lAppGenSite;

            // A missing key converts to an empty string. Only the exact, case-sensitive "used"
            // gives used; anything else gives not_used.
            lFlowRoot = Convert.ToString(settings["flow_root"]);
            if (lFlowRoot.Equals("used"))
                mAccessFlowRoot = WLMFlowRoot.used;
            else
                mAccessFlowRoot = WLMFlowRoot.not_used;

            lAskingDelay = Convert.ToString(settings["asking_delay"]);
            // Compared ignoring case, so "True" and "TRUE" both give asked; a missing key gives
            // the default.
            if (lAskingDelay.ToLower().Equals("true"))
                mAccessAskingDelay = AskingDelay.asked;
            else
                mAccessAskingDelay = AskingDelay.default_value;

            lDelayStatus = Convert.ToString(settings["delay_status"]);
            // The reverse of flow_root: only the exact "not_used" gives not_used, and a missing or
            // other value gives used.
            if (lDelayStatus.Equals("not_used"))
                mAccessDelayStatus = WLMFlowRoot.not_used;
            else
                mAccessDelayStatus = WLMFlowRoot.used;

            // A missing key converts to 0. Only positive values replace the size: 4096 replaces
            // 8192, while 0 or -1 keep the current size.
            lLogBufferSize = Convert.ToInt32(settings["log_buffer_size"]);
            if (lLogBufferSize > 0)
                mLogBufferSize = lLogBufferSize;

            lDeviceId = Convert.ToString(settings["device_id"]);
            // A missing or empty device_id keeps the DeviceId already held by the app setting.
            if (!string.IsNullOrEmpty(lDeviceId))
                WLMAppSetting.Instance().DeviceId = lDeviceId;

            lAppGenSite = Convert.ToInt32(settings["appgen_site"]);
            // Only a positive site replaces the app setting's AppGenSite, in the same way as
            // log_buffer_size.
            if (lAppGenSite > 0)
                WLMAppSetting.Instance().AppGenSite = lAppGenSite;
        }
        #endregion

        #region Class Properties

        /// <summary>
        /// Returns the default until ApplySettings has run through shared memory, a completed
        /// request or the saved file.
        /// </summary>
        public WLMFlowRoot AccessFlowRoot
        {
            get { return mAccessFlowRoot; }
        }

        public AskingDelay AccessAskingDelay
        {
            get { return mAccessAskingDelay; }
        }

        public WLMFlowRoot AccessDelayStatus
        {
            get { return mAccessDelayStatus; }
        }

        public int LogBufferSize
        {
            get { return mLogBufferSize; }
        }
        #endregion
    }
}
