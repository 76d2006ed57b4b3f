/*
 * Acts as a static gateway between a WinForms application and a set of separately created
 * component objects (updater, product, license manager, settings, registration and referral), each
 * built from a SKM.I call with a pair of type GUIDs. Initialize normalizes the language, creates
 * the reporter, obtains the product through the updater, runs the one-time update check and then
 * passes company, name, version and process data to the product. Each Ensure method probes its
 * cached field, resets it when the probe fails, waits on the shared install event and tries a
 * primary type before a second one. Load, cast and some COM errors lead to a single repair run,
 * and a set failed flag makes most later calls return false, null or None. The Show methods hand a
 * callback to PJM, and each callback uses the settings object when one can be created, otherwise a
 * local form or a browser URL.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;

namespace A
{
    public static partial class WAFGateway
    {
        /// <summary>
        /// CheckForUpdate goes on to install only when the updater module's DB value is below this.
        /// For example, DB 164 proceeds and DB 165 returns at once.
        /// </summary>
        private const int MinimumUpdaterVersion = 165;
        private const string DefaultProductId = "com.syromex.waf";
        private const string InstallingUpdateEventName = "InstallingWAFUpdate";
        private const string DefaultLanguage = "en-US";

        /// <summary>
        /// Set by Shutdown, so a second call returns early. The ProcessExit handler calls Shutdown
        /// again after an explicit call, and that second call does nothing. No code in this class
        /// clears it.
        /// </summary>
        private static bool isShutDown;
        /// <summary>
        /// Backing delegate for the FeatureShowing event. Whether it is null decides whether
        /// settings receives true or false for the current product id.
        /// </summary>
        private static VEM featureShowing;
        /// <summary>
        /// Product id last passed to Initialize or EnsureProduct. It is the id argument of most
        /// settings calls and of RegistrationUrl, and Reinitialize and EnsureProduct(bool) read it
        /// again.
        /// </summary>
        internal static string ak;
        /// <summary>
        /// Resolved language after alias lookup. The Language getter falls back to it when no
        /// product is available, and URLs and new settings objects use it.
        /// </summary>
        private static string language;
        /// <summary>
        /// updater, licenseManager, settings, registration and referral are each probed with i() by
        /// their Ensure method. The product is not probed this way; it is fetched from the updater
        /// with Z(0, id).
        /// </summary>
        private static YHM updater;
        private static MIM product;
        private static OLM licenseManager;
        private static HJM settings;
        private static UFM registration;
        private static AKM referral;
        /// <summary>
        /// TryRepair runs the repair helper only while this is 0 and increments it before starting.
        /// That allows one repair attempt per process, whichever Ensure method asks first.
        /// </summary>
        private static int repairAttempts;
        /// <summary>
        /// True while an update accepted through OnUpdating is shutting the application down. It is
        /// exposed read-only as IsExitingForUpdate.
        /// </summary>
        private static bool exitingForUpdate;
        /// <summary>
        /// Makes CheckForUpdate run at most once per process. This holds across the Initialize
        /// retry loop and across later Reinitialize calls.
        /// </summary>
        private static bool updateChecked;
        /// <summary>
        /// Set to true when settings are created. ReleaseAll and ShowMessages read it before
        /// calling into settings and PJM.
        /// </summary>
        private static bool settingsEnabled;
        /// <summary>
        /// arguments and accountName are kept here so that a product created later in EnsureProduct
        /// receives the values set before it existed.
        /// </summary>
        private static string[] arguments;
        private static string accountName;
        /// <summary>
        /// Refreshed from the license info when the license manager is created, and after every
        /// StatusChanged dispatch.
        /// </summary>
        private static bool activated;
        /// <summary>
        /// Once true, every Ensure method returns false immediately and the component getters
        /// return null. Nothing in this class resets it, so it lasts for the whole process.
        /// </summary>
        private static bool failed;
        private static string failureMessage;
        private static string repairFailureMessage;
        /// <summary>
        /// License used when no license manager can be created. ApplyLicense and Unregister write
        /// it, and IsRegistered, License and GetFeatureAccess read it in that case.
        /// </summary>
        private static SLM license;
        private static Color themeColor;
        private static bool started;
        /// <summary>
        /// Guards the creation of settings in EnsureSettings, so that two threads reaching a null
        /// field create the object only once.
        /// </summary>
        private static object settingsLock;
        /// <summary>
        /// Shared by all the creating Ensure methods. Once any of them falls back to the second
        /// type GUID, this becomes false and every later creation skips the primary type.
        /// </summary>
        private static bool usePrimaryServer;
        /// <summary>
        /// Created once, by the first Initialize call. Later calls keep its original product id,
        /// version and language.
        /// </summary>
        private static IHM reporter;
        /// <summary>
        /// Alias table keyed by lower-case names. Initialize and the Language setter look up
        /// value.ToLower() and replace the value on a hit.
        /// </summary>
        private static Dictionary<string, string> languageAliases;

        static WAFGateway()
        {
            isShutDown = false;
            settingsEnabled = true;
            activated = false;
            failed = false;
            settingsLock = new object();
            usePrimaryServer = true;
            // Two keys map to the same value as the fallback language in Initialize. The other
            // keys each map to their own value.
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add(YLM.I(2491), YLM.I(358));
            dictionary.Add(YLM.I(2498), YLM.I(358));
            dictionary.Add(YLM.I(2505), YLM.I(2512));
            dictionary.Add(YLM.I(2523), YLM.I(2530));
            dictionary.Add(YLM.I(2541), YLM.I(2548));
            dictionary.Add(YLM.I(2559), YLM.I(2566));
            dictionary.Add(YLM.I(2577), YLM.I(2584));
            dictionary.Add(YLM.I(2595), YLM.I(2602));
            dictionary.Add(YLM.I(2613), YLM.I(2620));
            dictionary.Add(YLM.I(2631), YLM.I(2638));
            dictionary.Add(YLM.I(2649), YLM.I(2656));
            dictionary.Add(YLM.I(2667), YLM.I(2674));
            languageAliases = dictionary;
            // This call runs once when the type is initialized, before any other member of this
            // class can run.
            SKM.I();
        }

        public static event EventHandler StatusChanged;

        public static event EventHandler InfoChanged;

        public static event EventHandler LicenseChanged;

        public static event CancelEventHandler Updating;

        public static event EventHandler Execution;

        /// <summary>
        /// Custom accessors kept under the type's lock. Adding any handler sends true to settings.
        /// Removing a handler sends false only when none remain, so two adds followed by one remove
        /// leaves true.
        /// </summary>
        public static event VEM FeatureShowing
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                featureShowing = (VEM)Delegate.Combine(featureShowing, value);
                // EnsureSettings(true) may create the settings object, so subscribing can trigger
                // the install-event wait and component creation.
                if (EnsureSettings(true))
                {
                    settings.I(ak, true);
                }
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                featureShowing = (VEM)Delegate.Remove(featureShowing, value);
                if (featureShowing == null && EnsureSettings(true))
                {
                    settings.I(ak, false);
                }
            }
        }

        /// <summary>
        /// Passes an empty version and build 0. When the product's RB() is false, that makes the
        /// full overload use Application.ProductVersion.
        /// </summary>
        public static bool Initialize(string productId, string language)
        {
            return Initialize(productId, language, string.Empty, 0);
        }

        /// <summary>
        /// The result is !failed. A product that cannot be obtained while failed stays false still
        /// returns true, because the loop just breaks. Only the update check, a second occurrence
        /// of the specific COM error, or another registration exception that reporter.I() accepts
        /// makes it return false.
        /// </summary>
        public static bool Initialize(string productId, string language, string version, int build)
        {
            try
            {
                string text;
                // The alias is replaced first and then validated. GetCultureInfo throws for an
                // unknown name, and the catch below stores the fallback language. For example, an
                // unrecognized tag falls to YLM.I(358), while null or empty gets the same value
                // without an exception.
                if (!string.IsNullOrEmpty(language) && languageAliases.TryGetValue(language.ToLower(), out text))
                {
                    language = text;
                }
                if (!string.IsNullOrEmpty(language))
                {
                    CultureInfo.GetCultureInfo(language);
                }
                if (string.IsNullOrEmpty(language))
                {
                    language = YLM.I(358);
                }
                WAFGateway.language = language;
            }
            catch
            {
                WAFGateway.language = YLM.I(358);
            }
            if (reporter == null)
            {
                reporter = new IHM(productId, version, WAFGateway.language);
            }
            // A second pass of the loop happens only through the continue after the specific COM
            // error. The loop body therefore runs at most twice.
            int retries = 0;
            while (true)
            {
                // ak is set before EnsureProduct so that Reinitialize and later
                // EnsureProduct(bool) calls use this id even if obtaining the product fails.
                ak = productId;
                if (!EnsureProduct(true, productId))
                {
                    break;
                }
                // Runs after the product exists because CheckForUpdate reads the product's SB()
                // and the updater's status. It does nothing on any call after the first.
                CheckForUpdate(IntPtr.Zero);
                // An update install that could not finish, or a cancelled launch, ends Initialize
                // here with a failure report, before any product registration.
                if (failed)
                {
                    reporter.Z(false, failureMessage, repairFailureMessage);
                    return false;
                }
                try
                {
                    // When RB() is true and SB() is false, the directory and executable arguments
                    // are empty strings and version stays as given. When RB() is false, an empty
                    // version becomes Application.ProductVersion and the executable's directory
                    // and full path are passed.
                    if (((GIM)product).RB())
                    {
                        if (!((KIM)product).SB())
                        {
                            // Product values take precedence. Application.CompanyName and
                            // ProductName fill in only when the product returns null or empty.
                            string company = product.BB;
                            if (string.IsNullOrEmpty(company))
                            {
                                company = Application.CompanyName;
                            }
                            string name = product.I;
                            if (string.IsNullOrEmpty(name))
                            {
                                name = Application.ProductName;
                            }
                            ((KIM)product).OB(company, name, version, build, string.Empty, string.Empty);
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(version))
                        {
                            version = Application.ProductVersion;
                        }
                        string company = product.BB;
                        if (string.IsNullOrEmpty(company))
                        {
                            company = Application.CompanyName;
                        }
                        string name = product.I;
                        if (string.IsNullOrEmpty(name))
                        {
                            name = Application.ProductName;
                        }
                        ((KIM)product).OB(company, name, version, build, Path.GetDirectoryName(Application.ExecutablePath), Application.ExecutablePath);
                    }
                    ((KIM)product).OB(Process.GetCurrentProcess().Id, WAFGateway.language);
                    // Subscribed on every successful pass, so a Reinitialize adds another handler.
                    // The isShutDown flag makes the extra Shutdown calls return early.
                    AppDomain.CurrentDomain.ProcessExit += new EventHandler(OnProcessExit);
                }
                catch (COMException ex)
                {
                    OSL.I(YLM.I(369), ex);
                    // The first time this code appears, retries goes from 0 to 1. The three fields
                    // are reset, the thread sleeps 2000 ms and the loop obtains the product again.
                    // A second occurrence fails the 1 < 1 test and falls through to the failure
                    // handling.
                    if (ex.ErrorCode == -2147023170 && retries++ < 1)
                    {
                        licenseManager = MMM.I;
                        product = LMM.I;
                        updater = KMM.I;
                        Thread.Sleep(2000);
                        continue;
                    }
                    // failed is set only when reporter.I() agrees. Otherwise the exception is only
                    // logged and Initialize reports success.
                    if (reporter != null && reporter.I())
                    {
                        failed = true;
                        failureMessage = ex.ToString();
                    }
                }
                catch (Exception ex2)
                {
                    OSL.I(YLM.I(369), ex2);
                    if (reporter != null && reporter.I())
                    {
                        failed = true;
                        failureMessage = ex2.ToString();
                    }
                }
                break;
            }
            if (failed)
            {
                reporter.Z(false, failureMessage, repairFailureMessage);
            }
            else
            {
                reporter.Z(true, string.Empty, string.Empty);
            }
            return !failed;
        }

        /// <summary>
        /// started is set before settings are tried, so a failure to create or call settings is not
        /// retried by a later call. Only the first value is ever forwarded.
        /// </summary>
        public static void NotifyStarted(string value)
        {
            if (started)
            {
                return;
            }
            started = true;
            if (EnsureSettings(true))
            {
                try
                {
                    settings.BB(value);
                }
                catch (Exception ex)
                {
                    OSL.I(YLM.I(392), ex);
                }
            }
        }

        /// <summary>
        /// Runs the one-time updater upgrade. It skips when the product's SB() is true, when the
        /// updater's I() is nonzero, or when the module is missing, already at version 165 or
        /// above, or OB() is false. The first process to create the named event launches the
        /// installer, releases its components, waits for the installer process and sets the event
        /// so waiting processes continue. The finally block re-obtains the product unless the
        /// upgrade left failed set.
        /// </summary>
        private static void CheckForUpdate(IntPtr owner)
        {
            if (updateChecked)
            {
                return;
            }
            // Set before any work, so an exception thrown below still counts as the one check.
            updateChecked = true;
            try
            {
                if (product != null)
                {
                    if (((KIM)product).SB())
                    {
                        return;
                    }
                    if (updater.I() != 0)
                    {
                        return;
                    }
                }
                MIM updateModule = updater.Z(0, YLM.I(464));
                if (updateModule == null || updateModule.DB >= MinimumUpdaterVersion || !((LIM)updateModule).OB())
                {
                    return;
                }
                // handle starts as BOM.I. The finally block sets and closes it only when it is
                // non-null, and the non-owner branch sets it to null to skip that.
                EventWaitHandle handle = BOM.I;
                try
                {
                    bool createdNew;
                    handle = new EventWaitHandle(false, EventResetMode.ManualReset, YLM.I(425), out createdNew);
                    if (!createdNew)
                    {
                        // Another process already owns the install. This process closes its handle
                        // without setting it and returns, so waiters stay blocked until the owner
                        // sets the event.
                        handle.Close();
                        handle = null;
                        return;
                    }
                    bool launchedInstaller;
                    Process process;
                    // When nothing could be launched, the finally block still sets and closes the
                    // event. Processes waiting on it are not left blocked.
                    if (!StartUpdate(updateModule, out launchedInstaller, out process))
                    {
                        return;
                    }
                    // Component references are dropped before waiting, and the fields are reset.
                    // The finally block's EnsureProduct(true) then creates them again.
                    ReleaseAll();
                    process.WaitForExit();
                    // Set as soon as the installer process exits. The finally block sets it again
                    // before closing, which leaves a manual-reset event in the same signalled
                    // state.
                    handle.Set();
                    // When StartUpdate reports that it launched the installer itself, the module
                    // is not checked again. In the other path the module is re-read, and if OB()
                    // is still true the update is treated as not applied and failed is set with
                    // the module's CB and DB in the message.
                    if (launchedInstaller)
                    {
                        return;
                    }
                    if (!EnsureUpdater(true))
                    {
                        return;
                    }
                    updateModule = updater.Z(0, YLM.I(464));
                    if (((LIM)updateModule).OB())
                    {
                        failed = true;
                        failureMessage = string.Concat(YLM.I(503), updateModule.CB, YLM.I(574), updateModule.DB);
                    }
                }
                finally
                {
                    if (handle != null)
                    {
                        handle.Set();
                        handle.Close();
                    }
                    // Runs on every exit path, including the early returns where the fields are
                    // still valid. In that case EnsureProduct finds a working updater and existing
                    // product and returns quickly.
                    if (!failed)
                    {
                        EnsureProduct(true);
                    }
                }
            }
            catch (Win32Exception ex)
            {
                OSL.I(YLM.I(601), ex);
                // Native code 1223 from the launch marks the gateway failed, so Initialize returns
                // false. Any other native code is only reported and logged, and startup continues.
                if (ex.NativeErrorCode == 1223)
                {
                    failed = true;
                    failureMessage = ex.ToString();
                }
                else if (reporter != null)
                {
                    reporter.I(ex);
                }
            }
            catch (Exception ex2)
            {
                if (reporter != null)
                {
                    reporter.I(ex2);
                }
                OSL.I(YLM.I(601), ex2);
            }
        }

        /// <summary>
        /// Tries two launch paths. If VNM.I yields a package whose launch info has a file name, the
        /// process is started through IProcessLauncher and, if that throws or returns false,
        /// through Process.Start, with launchedInstaller true. Otherwise the module's OB(false,
        /// ...) result is passed to WNM.I, whose I() gives the process id to wait on, with
        /// launchedInstaller false.
        /// </summary>
        private static bool StartUpdate(MIM updateModule, out bool launchedInstaller, out Process process)
        {
            NIM package = VNM.I(updateModule);
            if (package != null)
            {
                MRL result = package.I(false, SNM.I);
                IProcessStartInfo launch = XNM.I(result);
                if (launch != null)
                {
                    string text = launch.GetFileName();
                    if (!string.IsNullOrEmpty(text))
                    {
                        ProcessStartInfo processStartInfo = new ProcessStartInfo(text);
                        processStartInfo.Arguments = launch.GetArguments();
                        processStartInfo.WorkingDirectory = launch.GetWorkingDirectory();
                        processStartInfo.CreateNoWindow = launch.GetCreateNoWindow();
                        processStartInfo.UseShellExecute = launch.GetUseShellExecute();
                        // Cleared before the launcher attempt so that the null test below detects
                        // both a false return and a swallowed exception, and falls back to
                        // Process.Start.
                        process = null;
                        try
                        {
                            IProcessLauncher launcher = ProcessLauncherCast.From(SKM.I(Type.GetTypeFromHandle(YNM.I()).GUID, Type.GetTypeFromHandle(ZNM.I()).GUID, BLM.AB));
                            int processId;
                            IntPtr processHandle;
                            if (launcher.Launch(Process.GetCurrentProcess().Id, processStartInfo.FileName, processStartInfo.Arguments, processStartInfo.WorkingDirectory, 0, true, out processId, out processHandle))
                            {
                                // The handle returned by the launcher goes to PJM.CB, and the
                                // Process object is then looked up separately by its id.
                                PJM.CB(processHandle);
                                process = Process.GetProcessById(processId);
                            }
                        }
                        catch
                        {
                        }
                        if (process == null)
                        {
                            process = Process.Start(processStartInfo);
                        }
                        launchedInstaller = true;
                        return true;
                    }
                }
            }
            // Second path: taken when there is no package, no launch info or an empty file name.
            MRL downloadResult = ((LIM)updateModule).OB(false, SNM.I);
            Thread.Sleep(1000);
            IIM running = WNM.I(downloadResult);
            // With no running object, nothing was started. CheckForUpdate then returns and its
            // finally block signals the event.
            if (running == null)
            {
                launchedInstaller = false;
                process = null;
                return false;
            }
            // GetProcessById throws ArgumentException when no process has that id, for example if
            // it already exited. That lands in CheckForUpdate's general catch and is reported.
            process = Process.GetProcessById(running.I());
            launchedInstaller = false;
            return true;
        }

        /// <summary>
        /// Reruns Initialize with the stored id and language but with an empty version and build 0.
        /// That path uses Application.ProductVersion when RB() is false, and updateChecked stops a
        /// second update check.
        /// </summary>
        private static void Reinitialize()
        {
            Initialize(ak, language);
        }

        private static void OnProcessExit(object sender, EventArgs e)
        {
            Shutdown();
        }

        /// <summary>
        /// Releases components in a fixed order: settings, referral and registration first, then
        /// the license manager after its event handlers are removed, then the product, and the
        /// updater last because the product was obtained from it. Skipped entirely when failed is
        /// set or shutdown already ran.
        /// </summary>
        public static void Shutdown()
        {
            if (failed || isShutDown)
            {
                return;
            }
            isShutDown = true;
            SKM.I(settings);
            settings = SMM.I;
            SKM.I(referral);
            referral = GNM.I;
            SKM.I(registration);
            registration = NMM.I;
            if (licenseManager != null)
            {
                try
                {
                    // Handlers are removed only when the manager's status is 0. An exception while
                    // doing so resets the field before it is released below.
                    if (licenseManager.i() == 0)
                    {
                        QLM info = licenseManager.I();
                        if (info != null)
                        {
                            info.StatusChanged -= new TRL(OnStatusChanged);
                            info.InfoChanged -= new EventHandler(OnInfoChanged);
                            info.LicenseChanged -= new EventHandler(OnLicenseChanged);
                        }
                    }
                }
                catch
                {
                    licenseManager = MMM.I;
                }
            }
            SKM.I(licenseManager);
            licenseManager = MMM.I;
            // create is false, so no updater is created during shutdown. If the current updater
            // fails its probe, the product is neither detached nor released here.
            if (EnsureProduct(false, ak))
            {
                try
                {
                    if (product != null)
                    {
                        ((KIM)product).OB(Process.GetCurrentProcess().Id);
                        product.Execution -= new EventHandler(OnExecution);
                    }
                }
                catch
                {
                }
                SKM.I(product);
                product = LMM.I;
            }
            SKM.I(updater);
            updater = KMM.I;
        }

        public static bool IsExitingForUpdate
        {
            get
            {
                return exitingForUpdate;
            }
        }

        /// <summary>
        /// Constant; no state in this class changes it.
        /// </summary>
        public static bool IsRestricted
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Prefers the license manager, which may be created here. Without one, registered means
        /// license is not the same object as UNM.I, which Unregister stores.
        /// </summary>
        public static bool IsRegistered
        {
            get
            {
                bool registered;
                if (EnsureLicenseManager(true))
                {
                    QLM info = licenseManager.I();
                    registered = info != null && ((PLM)info).HB();
                }
                else
                {
                    registered = !object.ReferenceEquals(license, UNM.I);
                }
                return registered;
            }
        }

        /// <summary>
        /// Each call returns a new wrapper. It returns null when the manager has no info object or,
        /// without a manager, when no license is stored.
        /// </summary>
        public static XEM License
        {
            get
            {
                if (EnsureLicenseManager(true))
                {
                    QLM info = licenseManager.I();
                    if (info == null)
                    {
                        return null;
                    }
                    return new XEM(info, reporter);
                }
                if (license == null)
                {
                    return null;
                }
                return new XEM(license);
            }
        }

        /// <summary>
        /// These getters ignore the Ensure result. If creation fails without setting failed, they
        /// return whatever value the field was reset to.
        /// </summary>
        public static YHM Updater
        {
            get
            {
                if (failed)
                {
                    return null;
                }
                EnsureUpdater(true);
                return updater;
            }
        }

        public static OLM LicenseManager
        {
            get
            {
                if (failed)
                {
                    return null;
                }
                EnsureLicenseManager(true);
                return licenseManager;
            }
        }

        public static UFM Registration
        {
            get
            {
                if (failed)
                {
                    return null;
                }
                EnsureRegistration(true);
                return registration;
            }
        }

        /// <summary>
        /// No separate failed check is needed here: EnsureProduct goes through EnsureUpdater, which
        /// returns false once failed is set.
        /// </summary>
        public static MIM Product
        {
            get
            {
                if (EnsureProduct(true, ak))
                {
                    return product;
                }
                return null;
            }
        }

        /// <summary>
        /// create is false, so messages show only when a settings object already exists and passes
        /// its probe. Nothing is created here.
        /// </summary>
        public static void ShowMessages(IntPtr owner)
        {
            if (EnsureSettings(false))
            {
                if (settingsEnabled)
                {
                    PJM.I();
                }
                try
                {
                    settings.I(owner);
                }
                catch (Exception ex)
                {
                    if (reporter != null)
                    {
                        reporter.Z(ex);
                    }
                    OSL.I(YLM.I(654), ex);
                }
            }
        }

        /// <summary>
        /// With settings available, the dialog runs through PJM with the OnShowRegister callback.
        /// Otherwise a local XFM form is shown, and an OK result stores the form's license through
        /// ApplyLicense, raising StatusChanged and LicenseChanged.
        /// </summary>
        public static DialogResult ShowRegister(IntPtr owner)
        {
            if (EnsureSettings(true))
            {
                return PJM.I(new QJM<DialogResult>(OnShowRegister), owner, SNM.I);
            }
            using (XFM form = new XFM(RegistrationUrl))
            {
                DialogResult dialogResult = form.ShowDialog(new DHM(owner));
                if (dialogResult == DialogResult.OK)
                {
                    ApplyLicense(form.Z());
                }
                return dialogResult;
            }
        }

        /// <summary>
        /// A registered user gets DialogResult.None without any dialog. The IsRegistered check may
        /// create the license manager.
        /// </summary>
        public static DialogResult ShowPurchaseReminder(IntPtr owner)
        {
            if (!IsRegistered)
            {
                return PJM.I(new QJM<DialogResult>(OnShowPurchaseReminder), owner, SNM.I);
            }
            return DialogResult.None;
        }

        public static DialogResult ShowActivation(IntPtr owner)
        {
            if (EnsureSettings(true))
            {
                return PJM.I(new QJM<DialogResult>(OnShowActivation), owner, SNM.I);
            }
            using (XFM form = new XFM(RegistrationUrl))
            {
                DialogResult dialogResult = form.ShowDialog(new DHM(owner));
                if (dialogResult == DialogResult.OK)
                {
                    ApplyLicense(form.Z());
                }
                return dialogResult;
            }
        }

        public static DialogResult ShowAbout(IntPtr owner)
        {
            return PJM.I(new QJM<DialogResult>(OnShowAbout), owner, SNM.I);
        }

        /// <summary>
        /// The account is stored before the product is touched, so a product created later still
        /// receives it. Errors pushing it to the product are reported, and the dialog is shown
        /// anyway.
        /// </summary>
        public static DialogResult ShowAccount(IntPtr owner, string account)
        {
            accountName = account;
            EnsureProduct(true);
            try
            {
                if (product != null)
                {
                    product.PB(account);
                }
            }
            catch (Exception ex)
            {
                if (reporter != null)
                {
                    reporter.Z(ex);
                }
                OSL.I(YLM.I(705), ex);
            }
            return PJM.I(new QJM<DialogResult>(OnShowAccount), owner, SNM.I);
        }

        public static DialogResult ShowLogin(IntPtr owner, string account)
        {
            return ShowLogin(owner, account, true, true, NNM.I);
        }

        /// <summary>
        /// Options are packed under four YLM keys that OnShowLogin reads back with the same keys.
        /// Adding or renaming an option has to change both places.
        /// </summary>
        public static DialogResult ShowLogin(IntPtr owner, string account, bool allowRegister, bool allowSkip, string page = null)
        {
            EnsureProduct(true);
            Dictionary<string, object> options = new Dictionary<string, object>(4);
            options.Add(YLM.I(748), account);
            options.Add(YLM.I(769), allowRegister);
            options.Add(YLM.I(786), allowSkip);
            options.Add(YLM.I(809), page);
            return PJM.I(new QJM<DialogResult>(OnShowLogin), owner, options);
        }

        public static DialogResult OpenPage(IntPtr owner, string page)
        {
            return PJM.I(new QJM<DialogResult>(OnOpenPage), owner, page);
        }

        public static DialogResult ShowPurchase(IntPtr owner)
        {
            if (EnsureSettings(true))
            {
                return PJM.I(new QJM<DialogResult>(OnShowPurchase), owner, SNM.I);
            }
            using (XFM form = new XFM(RegistrationUrl))
            {
                DialogResult dialogResult = form.ShowDialog(new DHM(owner));
                if (dialogResult == DialogResult.OK)
                {
                    ApplyLicense(form.Z());
                }
                return dialogResult;
            }
        }

        public static DialogResult ShowFeedback(IntPtr owner)
        {
            return PJM.I(new QJM<DialogResult>(OnShowFeedback), owner, SNM.I);
        }

        /// <summary>
        /// The generic PJM.Z overload returns the callback's MRL rather than a DialogResult.
        /// </summary>
        public static MRL RefreshAccount(IntPtr owner)
        {
            return PJM.Z<MRL>(new QJM<MRL>(OnRefreshAccount), owner, SNM.I);
        }

        /// <summary>
        /// Settings get c(true) only when enabled, and the updater always gets c(true). Exceptions
        /// from both are ignored so the release continues. Registration and referral are not
        /// touched here. The GC.Collect and WKM.I calls follow after the fields are reset.
        /// </summary>
        private static void ReleaseAll()
        {
            if (settingsEnabled)
            {
                try
                {
                    if (settings != null)
                    {
                        settings.c(true);
                    }
                }
                catch (Exception)
                {
                }
            }
            SKM.I(settings);
            settings = SMM.I;
            try
            {
                if (updater != null)
                {
                    updater.c(true);
                }
            }
            catch (Exception)
            {
            }
            SKM.I(updater);
            SKM.I(product);
            SKM.I(licenseManager);
            updater = KMM.I;
            product = LMM.I;
            licenseManager = MMM.I;
            GC.Collect();
            WKM.I();
        }

        /// <summary>
        /// interactive is boxed into state, and OnQueryAccount unboxes it with a bool cast, so only
        /// a bool may travel this way.
        /// </summary>
        public static MRL QueryAccount(IntPtr owner, bool interactive)
        {
            return PJM.Z<MRL>(new QJM<MRL>(OnQueryAccount), owner, interactive);
        }

        /// <summary>
        /// Returns null when no manager exists or the call throws. The exception is reported and
        /// logged rather than rethrown.
        /// </summary>
        public static MRL InvokeLicenseCommand(int command, string name, string value, object state)
        {
            EnsureLicenseManager(true);
            try
            {
                if (licenseManager != null)
                {
                    return licenseManager.I(command, name, value, state);
                }
            }
            catch (Exception ex)
            {
                if (reporter != null)
                {
                    reporter.Z(ex);
                }
                OSL.I(YLM.I(828), ex);
            }
            return null;
        }

        /// <summary>
        /// license is set to UNM.I first, so the fallback IsRegistered reads false even if the
        /// manager call below throws. With a manager, the call goes to its info object's HB(state).
        /// Without one, ApplyLicense raises StatusChanged and LicenseChanged.
        /// </summary>
        public static MRL Unregister(object state)
        {
            try
            {
                license = UNM.I;
                if (EnsureLicenseManager(true))
                {
                    return licenseManager.I().HB(state);
                }
                ApplyLicense(license);
            }
            catch (Exception ex)
            {
                if (reporter != null)
                {
                    reporter.Z(ex);
                }
                OSL.I(YLM.I(863), ex);
            }
            return null;
        }

        public static DialogResult ShowUpgrade(IntPtr owner)
        {
            return PJM.I(new QJM<DialogResult>(OnShowUpgrade), owner, SNM.I);
        }

        /// <summary>
        /// Unregistered callers get null without the product being touched. Otherwise the product's
        /// AC() object is asked for a refresh, and its result is returned.
        /// </summary>
        public static MRL VerifyLicense(object state)
        {
            if (!IsRegistered)
            {
                return null;
            }
            EnsureProduct(true);
            try
            {
                if (product != null)
                {
                    return product.AC().I(EFM.I, SNM.I);
                }
            }
            catch (Exception ex)
            {
                if (reporter != null)
                {
                    reporter.Z(ex);
                }
                OSL.I(YLM.I(900), ex);
            }
            return null;
        }

        /// <summary>
        /// Shared feature pattern: when AC().Z is not DFM.AB, a refresh is started and NB(20000) is
        /// called on its result before the lookup. A missing feature and one whose state is AFM.I
        /// both yield AFM.I.
        /// </summary>
        public static AFM GetFeatureState(string name)
        {
            if (!IsRegistered || !EnsureProduct(true))
            {
                return AFM.I;
            }
            if (product.AC().Z != DFM.AB)
            {
                product.AC().I(EFM.I, SNM.I).NB(20000);
            }
            LGM feature = product.AC().DB(name);
            if (feature == null || feature.AB() == AFM.I)
            {
                return AFM.I;
            }
            return feature.AB();
        }

        /// <summary>
        /// With a product, access comes from the feature's I(value). Without one, the stored
        /// license's name list is searched ignoring case. For example, a list holding "Export" and
        /// a name of "export" returns CFM.Z, and no match returns CFM.I.
        /// </summary>
        public static CFM GetFeatureAccess(string name, string value)
        {
            if (!IsRegistered)
            {
                return CFM.I;
            }
            if (EnsureProduct(true))
            {
                if (product.AC().Z != DFM.AB)
                {
                    product.AC().I(EFM.I, SNM.I).NB(20000);
                }
                LGM feature = product.AC().DB(name);
                if (feature == null || feature.AB() == AFM.I)
                {
                    return CFM.I;
                }
                return feature.I(value);
            }
            if (license == null || license.I() == null)
            {
                return CFM.I;
            }
            string[] array = license.I();
            for (int i = 0; i < array.Length; i++)
            {
                if (string.Equals(array[i], name, StringComparison.OrdinalIgnoreCase))
                {
                    return CFM.Z;
                }
            }
            return CFM.I;
        }

        /// <summary>
        /// Returns null for unregistered callers, a missing product or feature, or a feature in
        /// state AFM.I. Otherwise the feature is wrapped in a new YEM.
        /// </summary>
        public static YEM GetFeature(string name)
        {
            if (!IsRegistered || !EnsureProduct(true))
            {
                return null;
            }
            if (product.AC().Z != DFM.AB)
            {
                product.AC().I(EFM.I, SNM.I).NB(20000);
            }
            LGM feature = product.AC().DB(name);
            if (feature == null || feature.AB() == AFM.I)
            {
                return null;
            }
            return new YEM(feature);
        }

        /// <summary>
        /// Only features in state AFM.AB, AFM.BB or AFM.DB are used. For any other state, including
        /// AFM.I, this returns false without calling feature.I.
        /// </summary>
        public static bool UseFeature(string name, string value)
        {
            if (!IsRegistered || !EnsureProduct(true))
            {
                return false;
            }
            if (product.AC().Z != DFM.AB)
            {
                product.AC().I(EFM.I, SNM.I).NB(20000);
            }
            LGM feature = product.AC().DB(name);
            if (feature == null)
            {
                return false;
            }
            if (feature.AB() != AFM.AB && feature.AB() != AFM.BB && feature.AB() != AFM.DB)
            {
                return false;
            }
            feature.I(value, SNM.I);
            return true;
        }

        /// <summary>
        /// Looks the module up directly through the updater by name, so no product is required
        /// here.
        /// </summary>
        public static bool IsModuleReady(string name)
        {
            if (!EnsureUpdater(true))
            {
                return false;
            }
            MIM module = updater.Z(0, name);
            if (module == null)
            {
                return false;
            }
            return ((GIM)module).RB();
        }

        /// <summary>
        /// EnsureProduct succeeding implies EnsureUpdater succeeded, so updater is usable for the
        /// module lookup.
        /// </summary>
        public static MRL ShowModule(string name, IntPtr owner)
        {
            if (!EnsureProduct(true))
            {
                return null;
            }
            MIM module = updater.Z(0, name);
            if (module == null)
            {
                return null;
            }
            return ((KIM)module).OB(owner, FVL.AB);
        }

        /// <summary>
        /// A bare file name is resolved against the executable's directory before the product's
        /// NC() lookup.
        /// </summary>
        public static bool IsPluginReady(string name, string path)
        {
            if (!EnsureProduct(true))
            {
                return false;
            }
            ResolvePath(ref path);
            UIM plugin = product.NC().I(name, path);
            if (plugin == null)
            {
                return false;
            }
            return plugin.RB();
        }

        public static MRL UpdateModule(string name, bool silent, object state)
        {
            if (!EnsureUpdater(true))
            {
                return null;
            }
            MIM module = updater.Z(0, name);
            if (module == null)
            {
                return null;
            }
            return ((JFM)module).NB(silent, state);
        }

        /// <summary>
        /// A missing product yields an RTL carrying false and the caller's state, but a missing
        /// plugin yields null.
        /// </summary>
        public static MRL UpdatePlugin(string name, string path, bool silent, object state)
        {
            if (EnsureProduct(true))
            {
                ResolvePath(ref path);
                UIM plugin = product.NC().I(name, path);
                if (plugin == null)
                {
                    return null;
                }
                return ((JFM)plugin).NB(silent, state);
            }
            return new RTL(false, state);
        }

        public static MRL ShowPlugin(string name, string path, IntPtr owner)
        {
            if (EnsureProduct(true))
            {
                ResolvePath(ref path);
                KIM plugin = RNM.I(product.NC().I(name, path));
                if (plugin == null)
                {
                    return null;
                }
                return plugin.OB(owner, FVL.AB);
            }
            return new RTL(false, SNM.I);
        }

        /// <summary>
        /// Only a non-empty path with no directory part is changed. For example, "plug.dll" becomes
        /// the executable's directory joined with "plug.dll", while "sub\plug.dll" and empty paths
        /// stay as they are.
        /// </summary>
        private static void ResolvePath(ref string path)
        {
            if (!string.IsNullOrEmpty(path) && string.IsNullOrEmpty(Path.GetDirectoryName(path)))
            {
                path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), path);
            }
        }

        /// <summary>
        /// The getter prefers the product's QB() value, which may differ from the stored field. The
        /// setter applies the alias table but, unlike Initialize, does not validate the culture.
        /// </summary>
        public static string Language
        {
            get
            {
                if (EnsureProduct(true))
                {
                    return ((KIM)product).QB();
                }
                return language;
            }
            set
            {
                string text;
                if (!string.IsNullOrEmpty(value) && languageAliases.TryGetValue(value.ToLower(), out text))
                {
                    value = text;
                }
                language = value;
                // The product may be created by this call, but settings are only updated if they
                // already exist, because create is false. New settings pick up the stored language
                // when they are created.
                if (EnsureProduct(true))
                {
                    ((KIM)product).OB(value);
                }
                if (EnsureSettings(false))
                {
                    settings.AB(value);
                }
            }
        }

        public static string[] Arguments
        {
            get
            {
                return arguments;
            }
            set
            {
                // Stored before the product call so that a product created later in EnsureProduct
                // receives the same values.
                arguments = value;
                if (EnsureProduct(true) && product != null)
                {
                    product.OB(value);
                }
            }
        }

        public static string AccountName
        {
            get
            {
                return accountName;
            }
            set
            {
                accountName = value;
                if (EnsureProduct(true) && product != null)
                {
                    product.PB(value);
                }
            }
        }

        /// <summary>
        /// Write-only. A settings failure is written to Trace instead of being thrown to the
        /// caller.
        /// </summary>
        public static Color ThemeColor
        {
            set
            {
                themeColor = value;
                if (EnsureSettings(true))
                {
                    try
                    {
                        settings.I(ak, value);
                    }
                    catch (Exception ex)
                    {
                        Trace.Write(ex, YLM.I(949));
                    }
                }
            }
        }

        /// <summary>
        /// The feature is identified by its enum name. Any failure, or a missing product, returns
        /// null after logging.
        /// </summary>
        public static NRL GetFeatureInfo(WEM feature, object state)
        {
            try
            {
                if (EnsureProduct(true))
                {
                    return product.TC().FB(feature.ToString(), state);
                }
            }
            catch (Exception ex)
            {
                OSL.I(YLM.I(968), ex);
            }
            return null;
        }

        /// <summary>
        /// Shows only when both product and settings exist and the feature's info has a non-empty
        /// CB() value.
        /// </summary>
        public static void ShowFeature(WEM feature, IntPtr owner)
        {
            if (!EnsureProduct(true) || !EnsureSettings(true))
            {
                return;
            }
            ILM info = product.TC().HB(feature.ToString());
            if (info != null && !string.IsNullOrEmpty(info.CB()))
            {
                settings.AB(owner, ak, feature.ToString());
            }
        }

        /// <summary>
        /// The callbacks below run through PJM. Each returns DialogResult.None, or an RTL with
        /// false and the state, when settings cannot be created.
        /// </summary>
        private static DialogResult OnShowAccount(IntPtr owner, object state)
        {
            if (EnsureSettings(true))
            {
                return settings.CB(owner, ak);
            }
            return DialogResult.None;
        }

        private static DialogResult OnShowActivation(IntPtr owner, object state)
        {
            if (EnsureSettings(true))
            {
                return settings.AB(owner, ak);
            }
            return DialogResult.None;
        }

        private static DialogResult OnShowRegister(IntPtr owner, object state)
        {
            if (EnsureSettings(true))
            {
                return settings.Z(owner, ak);
            }
            return DialogResult.None;
        }

        private static DialogResult OnShowPurchaseReminder(IntPtr owner, object state)
        {
            if (EnsureSettings(true))
            {
                return settings.GB(owner, ak);
            }
            return DialogResult.None;
        }

        private static MRL OnQueryAccount(IntPtr owner, object state)
        {
            if (EnsureSettings(true))
            {
                return settings.I(owner, ak, (bool)state);
            }
            return new RTL(false, state);
        }

        private static DialogResult OnShowPurchase(IntPtr owner, object state)
        {
            if (EnsureSettings(true))
            {
                return settings.DB(owner, ak);
            }
            return DialogResult.None;
        }

        /// <summary>
        /// state is either a bare account string or the options dictionary built by ShowLogin. With
        /// options, an empty page selects the five-argument call and any other page the
        /// six-argument one. An AccessViolationException from those is reported and falls back to
        /// the three-argument call. Without settings, a browser URL is built with the account as
        /// its page argument.
        /// </summary>
        private static DialogResult OnShowLogin(IntPtr owner, object state)
        {
            string account = state as string;
            Dictionary<string, object> options = state as Dictionary<string, object>;
            bool allowRegister = true;
            bool allowSkip = true;
            string page = NNM.I;
            if (options != null)
            {
                account = options[YLM.I(748)] as string;
                // Unboxing casts: ShowLogin supplies all four keys, and a dictionary missing any
                // of them would throw KeyNotFoundException here.
                allowRegister = (bool)options[YLM.I(769)];
                allowSkip = (bool)options[YLM.I(786)];
                page = options[YLM.I(809)] as string;
            }
            if (EnsureSettings(true))
            {
                if (options != null)
                {
                    try
                    {
                        if (string.IsNullOrEmpty(page))
                        {
                            return settings.I(owner, ak, account, allowRegister, allowSkip);
                        }
                        return settings.I(owner, ak, account, allowRegister, allowSkip, page);
                    }
                    catch (AccessViolationException ex)
                    {
                        if (reporter != null)
                        {
                            reporter.Z(ex);
                        }
                    }
                }
                return settings.I(owner, ak, account);
            }
            string url = BuildPageUrl(account);
            FKM.OpenUrl(url, false);
            return DialogResult.None;
        }

        private static DialogResult OnOpenPage(IntPtr owner, object state)
        {
            // A direct cast, which throws unless state is a string or null, as OpenPage supplies.
            string page = (string)state;
            if (EnsureSettings(true))
            {
                return settings.Z(owner, ak, page);
            }
            string url = BuildPageUrl(page);
            FKM.OpenUrl(url, false);
            return DialogResult.None;
        }

        private static DialogResult OnShowAbout(IntPtr owner, object state)
        {
            if (EnsureSettings(true))
            {
                return settings.I(owner, ak);
            }
            return DialogResult.None;
        }

        private static DialogResult OnShowFeedback(IntPtr owner, object state)
        {
            if (EnsureSettings(true))
            {
                return settings.Z(owner, ak, true);
            }
            return DialogResult.None;
        }

        private static MRL OnRefreshAccount(IntPtr owner, object state)
        {
            if (EnsureSettings(true))
            {
                return settings.AB(owner, ak, false);
            }
            return new RTL(false, state);
        }

        private static DialogResult OnShowUpgrade(IntPtr owner, object state)
        {
            if (EnsureSettings(true))
            {
                return settings.EB(owner, ak);
            }
            return DialogResult.None;
        }

        private static void WaitForUpdateInstall()
        {
            SafeWaitHandle safeWaitHandle = I(1048576, false, YLM.I(425));
            if (!safeWaitHandle.IsInvalid)
            {
                I(safeWaitHandle, -1);
                safeWaitHandle.Close();
            }
        }

        /// <summary>
        /// Probe first. Status 0 keeps the updater. The status -2147417843 or PJM.Z() returns false
        /// without a reset. Any other status or an exception resets updater, product and license
        /// manager and marks a reset. Creation then waits on the install event and tries the
        /// primary, then the second, type. A successful creation after a reset reruns Initialize
        /// through OnReset.
        /// </summary>
        private static bool EnsureUpdater(bool create)
        {
            if (failed)
            {
                return false;
            }
            bool wasReset = false;
            int retries = 0;
            while (true)
            {
                if (updater != null)
                {
                    try
                    {
                        int status = updater.i();
                        if (status == 0)
                        {
                            return true;
                        }
                        // This status is left in place and reported as unavailable, rather than
                        // treated as a dead object to replace.
                        if (status == -2147417843 || PJM.Z())
                        {
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    updater = KMM.I;
                    product = LMM.I;
                    licenseManager = MMM.I;
                    // The product and license manager hang off the updater, so they are reset
                    // together with it and re-obtained later.
                    wasReset = true;
                }
                // create false never builds a new updater, so Shutdown and similar callers only
                // use an existing one.
                if (!create)
                {
                    return false;
                }
                try
                {
                    WaitForUpdateInstall();
                    if (usePrimaryServer)
                    {
                        try
                        {
                            updater = JNM.I(SKM.I(Type.GetTypeFromHandle(HNM.I()).GUID, Type.GetTypeFromHandle(INM.I()).GUID, BLM.AB));
                            usePrimaryServer = true;
                        }
                        catch (Exception)
                        {
                            // A failed primary creation resets the four module fields. Whether the
                            // second type is tried then depends on the null check below.
                            ResetModules();
                        }
                    }
                    if (updater == null)
                    {
                        updater = JNM.I(SKM.I(Type.GetTypeFromHandle(KNM.I()).GUID, Type.GetTypeFromHandle(INM.I()).GUID, BLM.AB));
                        usePrimaryServer = false;
                    }
                    // OnReset ignores its sender. It reruns Initialize, whose EnsureProduct finds
                    // this new updater at status 0 and re-registers the product.
                    if (wasReset)
                    {
                        OnReset(licenseManager, EventArgs.Empty);
                    }
                    return true;
                }
                catch (FileLoadException ex)
                {
                    OSL.I(YLM.I(1023), ex);
                    if (!TryRepair(ex))
                    {
                        return ReportFailure(ex, true);
                    }
                }
                catch (FileNotFoundException ex2)
                {
                    OSL.I(YLM.I(1023), ex2);
                    if (!TryRepair(ex2))
                    {
                        return ReportFailure(ex2, true);
                    }
                }
                catch (BadImageFormatException ex3)
                {
                    OSL.I(YLM.I(1023), ex3);
                    if (!TryRepair(ex3))
                    {
                        return ReportFailure(ex3, true);
                    }
                }
                catch (InvalidCastException ex4)
                {
                    OSL.I(YLM.I(1023), ex4);
                    if (!TryRepair(ex4))
                    {
                        return ReportFailure(ex4, true);
                    }
                }
                catch (COMException ex5)
                {
                    OSL.I(YLM.I(1023), ex5);
                    if (!CanRetryAfterComError(ex5, ref retries, YLM.I(1098)))
                    {
                        return ReportFailure(ex5, true);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the current product field without calling EnsureProduct, so a referral needs a
        /// product obtained earlier.
        /// </summary>
        public static MRL SendReferral(string name, string value, string source, object state)
        {
            if (EnsureReferral(true) && product != null)
            {
                return referral.I(product, name, value, source, 0, state);
            }
            return new RTL(false, state);
        }

        /// <summary>
        /// Same probe, reset and create pattern as EnsureUpdater, but a reset only replaces
        /// referral, and there is no Initialize rerun.
        /// </summary>
        private static bool EnsureReferral(bool create)
        {
            if (failed)
            {
                return false;
            }
            int retries = 0;
            while (true)
            {
                if (referral != null)
                {
                    try
                    {
                        int status = referral.i();
                        if (status == 0)
                        {
                            return true;
                        }
                        if (status == -2147417843 || PJM.Z())
                        {
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    referral = GNM.I;
                }
                if (!create)
                {
                    return false;
                }
                try
                {
                    WaitForUpdateInstall();
                    if (usePrimaryServer)
                    {
                        try
                        {
                            referral = ENM.I(SKM.I(Type.GetTypeFromHandle(CNM.I()).GUID, Type.GetTypeFromHandle(DNM.I()).GUID, BLM.AB));
                            usePrimaryServer = true;
                        }
                        catch (Exception)
                        {
                            // ResetModules resets updater, product, license manager and
                            // registration, but not referral.
                            ResetModules();
                        }
                    }
                    if (referral == null)
                    {
                        referral = ENM.I(SKM.I(Type.GetTypeFromHandle(FNM.I()).GUID, Type.GetTypeFromHandle(DNM.I()).GUID, BLM.AB));
                        usePrimaryServer = false;
                    }
                    return true;
                }
                catch (FileLoadException ex)
                {
                    OSL.I(YLM.I(1181), ex);
                    if (!TryRepair(ex))
                    {
                        return ReportFailure(ex, true);
                    }
                }
                catch (FileNotFoundException ex2)
                {
                    OSL.I(YLM.I(1181), ex2);
                    if (!TryRepair(ex2))
                    {
                        return ReportFailure(ex2, true);
                    }
                }
                catch (BadImageFormatException ex3)
                {
                    OSL.I(YLM.I(1181), ex3);
                    if (!TryRepair(ex3))
                    {
                        return ReportFailure(ex3, true);
                    }
                }
                catch (InvalidCastException ex4)
                {
                    OSL.I(YLM.I(1181), ex4);
                    if (!TryRepair(ex4))
                    {
                        return ReportFailure(ex4, true);
                    }
                }
                catch (COMException ex5)
                {
                    OSL.I(YLM.I(1181), ex5);
                    if (!CanRetryAfterComError(ex5, ref retries, YLM.I(1236)))
                    {
                        return ReportFailure(ex5, true);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the stored product id.
        /// </summary>
        private static bool EnsureProduct(bool create)
        {
            return EnsureProduct(create, ak);
        }

        /// <summary>
        /// The updater is ensured first. A product is fetched only when the field is null, so once
        /// it is set a different productId is ignored. A new product receives the stored arguments
        /// and account name and gets the three event subscriptions. The result is false while the
        /// product is the same object as LMM.I.
        /// </summary>
        private static bool EnsureProduct(bool create, string productId)
        {
            if (!EnsureUpdater(create))
            {
                return false;
            }
            Trace.Assert(!string.IsNullOrEmpty(productId), YLM.I(1299));
            if (product == null && !string.IsNullOrEmpty(productId))
            {
                ak = productId;
                product = updater.Z(0, productId);
                product.OB(arguments);
                product.PB(accountName);
                product.Updating += new PRL(OnUpdating);
                product.Execution += new EventHandler(OnExecution);
                product.FeatureShowing += new OIM(OnFeatureShowing);
            }
            return !object.ReferenceEquals(product, LMM.I);
        }

        /// <summary>
        /// Unlike the other creating Ensure methods, this one does not call WaitForUpdateInstall
        /// before creating. Its failures pass false to ReportFailure, so they never set failed.
        /// </summary>
        private static bool EnsureRegistration(bool create)
        {
            if (failed)
            {
                return false;
            }
            int retries = 0;
            while (true)
            {
                if (registration != null)
                {
                    try
                    {
                        int status = registration.i();
                        if (status == 0)
                        {
                            return true;
                        }
                        if (status == -2147417843 || PJM.Z())
                        {
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    registration = NMM.I;
                }
                if (!create)
                {
                    return false;
                }
                try
                {
                    if (usePrimaryServer)
                    {
                        try
                        {
                            registration = ANM.I(SKM.I(Type.GetTypeFromHandle(YMM.I()).GUID, Type.GetTypeFromHandle(ZMM.I()).GUID, BLM.AB));
                            usePrimaryServer = true;
                        }
                        catch (Exception)
                        {
                            ResetModules();
                        }
                    }
                    if (registration == null)
                    {
                        registration = ANM.I(SKM.I(Type.GetTypeFromHandle(BNM.I()).GUID, Type.GetTypeFromHandle(ZMM.I()).GUID, BLM.AB));
                        usePrimaryServer = false;
                    }
                    return true;
                }
                catch (FileLoadException ex)
                {
                    OSL.I(YLM.I(1360), ex);
                    if (!TryRepair(ex))
                    {
                        return ReportFailure(ex, false);
                    }
                }
                catch (FileNotFoundException ex2)
                {
                    OSL.I(YLM.I(1360), ex2);
                    if (!TryRepair(ex2))
                    {
                        return ReportFailure(ex2, false);
                    }
                }
                catch (BadImageFormatException ex3)
                {
                    OSL.I(YLM.I(1360), ex3);
                    if (!TryRepair(ex3))
                    {
                        return ReportFailure(ex3, false);
                    }
                }
                catch (InvalidCastException ex4)
                {
                    OSL.I(YLM.I(1360), ex4);
                    if (!TryRepair(ex4))
                    {
                        return ReportFailure(ex4, false);
                    }
                }
                catch (COMException ex5)
                {
                    OSL.I(YLM.I(1360), ex5);
                    if (!CanRetryAfterComError(ex5, ref retries, YLM.I(1419)))
                    {
                        return ReportFailure(ex5, false);
                    }
                }
            }
        }

        /// <summary>
        /// After creation, the info object's three events are subscribed and activated is set from
        /// its HB(). Failures pass false to ReportFailure, so a missing license manager leaves the
        /// gateway usable.
        /// </summary>
        private static bool EnsureLicenseManager(bool create)
        {
            if (failed)
            {
                return false;
            }
            int retries = 0;
            while (true)
            {
                if (licenseManager != null)
                {
                    try
                    {
                        int status = licenseManager.i();
                        if (status == 0)
                        {
                            return true;
                        }
                        if (status == -2147417843 || PJM.Z())
                        {
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    licenseManager = MMM.I;
                }
                if (!create)
                {
                    return false;
                }
                try
                {
                    WaitForUpdateInstall();
                    if (usePrimaryServer)
                    {
                        try
                        {
                            licenseManager = WMM.I(SKM.I(Type.GetTypeFromHandle(UMM.I()).GUID, Type.GetTypeFromHandle(VMM.I()).GUID, BLM.AB));
                            usePrimaryServer = true;
                        }
                        catch (Exception)
                        {
                            ResetModules();
                        }
                    }
                    if (licenseManager == null)
                    {
                        licenseManager = WMM.I(SKM.I(Type.GetTypeFromHandle(XMM.I()).GUID, Type.GetTypeFromHandle(VMM.I()).GUID, BLM.AB));
                        usePrimaryServer = false;
                    }
                    QLM info = licenseManager.I();
                    if (info != null)
                    {
                        info.StatusChanged += new TRL(OnStatusChanged);
                        info.InfoChanged += new EventHandler(OnInfoChanged);
                        info.LicenseChanged += new EventHandler(OnLicenseChanged);
                        activated = ((PLM)info).HB();
                    }
                    return true;
                }
                catch (FileLoadException ex)
                {
                    OSL.I(YLM.I(1486), ex);
                    if (!TryRepair(ex))
                    {
                        return ReportFailure(ex, false);
                    }
                }
                catch (FileNotFoundException ex2)
                {
                    OSL.I(YLM.I(1486), ex2);
                    if (!TryRepair(ex2))
                    {
                        return ReportFailure(ex2, false);
                    }
                }
                catch (BadImageFormatException ex3)
                {
                    OSL.I(YLM.I(1486), ex3);
                    if (!TryRepair(ex3))
                    {
                        return ReportFailure(ex3, false);
                    }
                }
                catch (InvalidCastException ex4)
                {
                    OSL.I(YLM.I(1486), ex4);
                    if (!TryRepair(ex4))
                    {
                        return ReportFailure(ex4, false);
                    }
                }
                catch (COMException ex5)
                {
                    OSL.I(YLM.I(1486), ex5);
                    if (!CanRetryAfterComError(ex5, ref retries, YLM.I(1539)))
                    {
                        return ReportFailure(ex5, false);
                    }
                }
            }
        }

        /// <summary>
        /// Creation happens under settingsLock and only when the field is null. A new object gets
        /// Z() and then the current language, and settingsEnabled is set to true.
        /// </summary>
        private static bool EnsureSettings(bool create)
        {
            if (failed)
            {
                return false;
            }
            int retries = 0;
            while (true)
            {
                if (settings != null)
                {
                    try
                    {
                        int status = settings.i();
                        if (status == 0)
                        {
                            return true;
                        }
                        if (status == -2147417843 || PJM.Z())
                        {
                            return false;
                        }
                    }
                    catch
                    {
                    }
                    settings = SMM.I;
                }
                if (!create)
                {
                    return false;
                }
                try
                {
                    WaitForUpdateInstall();
                    lock (settingsLock)
                    {
                        if (settings == null)
                        {
                            settings = RMM.I(SKM.I(Type.GetTypeFromHandle(PMM.I()).GUID, Type.GetTypeFromHandle(QMM.I()).GUID, BLM.AB));
                            settingsEnabled = true;
                            settings.Z();
                            settings.AB(language);
                            return true;
                        }
                    }
                }
                catch (FileLoadException ex)
                {
                    OSL.I(YLM.I(1600), ex);
                    if (!TryRepair(ex))
                    {
                        return ReportFailure(ex, false);
                    }
                }
                catch (FileNotFoundException ex2)
                {
                    OSL.I(YLM.I(1600), ex2);
                    if (!TryRepair(ex2))
                    {
                        return ReportFailure(ex2, false);
                    }
                }
                catch (BadImageFormatException ex3)
                {
                    OSL.I(YLM.I(1600), ex3);
                    if (!TryRepair(ex3))
                    {
                        return ReportFailure(ex3, false);
                    }
                }
                catch (InvalidCastException ex4)
                {
                    OSL.I(YLM.I(1600), ex4);
                    if (!TryRepair(ex4))
                    {
                        return ReportFailure(ex4, false);
                    }
                }
                catch (COMException ex5)
                {
                    OSL.I(YLM.I(1600), ex5);
                    if (!CanRetryAfterComError(ex5, ref retries, YLM.I(1647)))
                    {
                        return ReportFailure(ex5, false);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false in every case so that callers can return its result directly. failed is
        /// set only when markFailed is true and reporter.I() agrees, and nothing is recorded when
        /// there is no reporter.
        /// </summary>
        private static bool ReportFailure(Exception error, bool markFailed)
        {
            if (reporter != null)
            {
                if (markFailed && reporter.I())
                {
                    failed = true;
                    failureMessage = error.ToString();
                }
                reporter.Z(error);
            }
            return false;
        }

        /// <summary>
        /// retries belongs to one Ensure call. For a Retry kind, the first error sleeps 2000 ms and
        /// returns true to loop. A second one, with retries at 1, turns to TryRepair, which itself
        /// runs only once per process. NeedsRepair goes straight to TryRepair, and Other logs the
        /// message and gives up.
        /// </summary>
        private static bool CanRetryAfterComError(COMException error, ref int retries, string message)
        {
            switch (ClassifyComError((uint)error.ErrorCode))
            {
                case ComErrorKind.Retry:
                    if (retries++ < 1)
                    {
                        Thread.Sleep(2000);
                        return true;
                    }
                    return TryRepair(error);
                case ComErrorKind.NeedsRepair:
                    return TryRepair(error);
                case ComErrorKind.Other:
                    OSL.Z(message, NSL.CB);
                    return false;
            }
            return false;
        }

        /// <summary>
        /// ErrorCode is cast to uint so that the hex literals match. For example, ErrorCode
        /// -2146959355 becomes 0x80080005 and is classified as Retry. Five codes need repair, and
        /// every other code is Other.
        /// </summary>
        private static ComErrorKind ClassifyComError(uint code)
        {
            if (code == 0x8007041DU || code == 0x800700D8U || code == 0x80040154U || code == 0x80029C4AU || code == 0x80070424U)
            {
                return ComErrorKind.NeedsRepair;
            }
            if (code == 0x80080005U)
            {
                return ComErrorKind.Retry;
            }
            return ComErrorKind.Other;
        }

        private static void OnReset(object sender, EventArgs e)
        {
            Reinitialize();
        }

        /// <summary>
        /// OnStatusChanged runs before OnLicenseChanged, so activated is already recomputed when
        /// LicenseChanged handlers run.
        /// </summary>
        private static void ApplyLicense(SLM value)
        {
            license = value;
            OnStatusChanged(license, TMM.I);
            OnLicenseChanged(license, EventArgs.Empty);
        }

        /// <summary>
        /// The incoming VRL is not passed on; handlers receive EventArgs.Empty. activated is
        /// recomputed after the handlers run, so a handler reading IsActivated sees the previous
        /// value.
        /// </summary>
        private static void OnStatusChanged(object sender, VRL e)
        {
            EventHandler eventHandler = StatusChanged;
            if (eventHandler != null)
            {
                eventHandler(sender, EventArgs.Empty);
            }
            activated = IsRegistered;
        }

        private static void OnInfoChanged(object sender, EventArgs e)
        {
            EventHandler eventHandler = InfoChanged;
            if (eventHandler != null)
            {
                eventHandler(sender, e);
            }
        }

        private static void OnLicenseChanged(object sender, EventArgs e)
        {
            EventHandler eventHandler = LicenseChanged;
            if (eventHandler != null)
            {
                eventHandler(sender, e);
            }
        }

        public static bool IsActivated
        {
            get
            {
                return activated;
            }
        }

        /// <summary>
        /// e.I carries the incoming cancel flag. Updating handlers may cancel first, then
        /// Application.Exit lets open forms cancel, and Shutdown runs only if neither did. For
        /// example, e.I false with no cancellation anywhere leads to Shutdown, writes false back,
        /// and leaves exitingForUpdate true.
        /// </summary>
        private static void OnUpdating(object sender, QRL e)
        {
            exitingForUpdate = !e.I;
            CancelEventArgs cancelEventArgs = new CancelEventArgs(e.I);
            CancelEventHandler cancelEventHandler = Updating;
            if (cancelEventHandler != null)
            {
                cancelEventHandler(product, cancelEventArgs);
            }
            if (!cancelEventArgs.Cancel)
            {
                Application.Exit(cancelEventArgs);
                if (!cancelEventArgs.Cancel)
                {
                    Shutdown();
                }
            }
            e.I = cancelEventArgs.Cancel;
            exitingForUpdate = !cancelEventArgs.Cancel;
        }

        /// <summary>
        /// Handlers receive the product as sender, not the original sender.
        /// </summary>
        private static void OnExecution(object sender, EventArgs e)
        {
            EventHandler eventHandler = Execution;
            if (eventHandler != null)
            {
                eventHandler(product, e);
            }
        }

        /// <summary>
        /// Handlers are called with only the owner and name, and the CancelEventArgs built from e.I
        /// is not given to them. e.I therefore leaves with the value it arrived with.
        /// </summary>
        private static void OnFeatureShowing(IntPtr owner, string name, QRL e)
        {
            CancelEventArgs cancelEventArgs = new CancelEventArgs(e.I);
            VEM handler = featureShowing;
            if (handler != null)
            {
                handler(owner, name);
            }
            e.I = cancelEventArgs.Cancel;
        }

        /// <summary>
        /// Runs at most once per process and releases all components first. The helper found next
        /// to the executable is started hidden with fixed arguments and awaited, and repaired
        /// becomes true when it exits, whatever its exit code. A true result makes the calling
        /// Ensure method try creation again. Both the original error and any repair error go to the
        /// reporter.
        /// </summary>
        private static bool TryRepair(Exception error)
        {
            bool repaired = false;
            if (repairAttempts != 0)
            {
                return repaired;
            }
            ReleaseAll();
            repairAttempts++;
            Exception repairError = OMM.I;
            try
            {
                OSL.Z(YLM.I(1702), NSL.I);
                string text = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), YLM.I(1745));
                ProcessStartInfo processStartInfo = new ProcessStartInfo(text);
                processStartInfo.CreateNoWindow = true;
                processStartInfo.UseShellExecute = true;
                processStartInfo.CreateNoWindow = true;
                processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                processStartInfo.Arguments = YLM.I(1770);
                Process process = Process.Start(processStartInfo);
                process.WaitForExit();
                OSL.Z(YLM.I(1831), NSL.I);
                repaired = true;
            }
            catch (Exception ex)
            {
                repairError = ex;
                if (reporter != null && reporter.I())
                {
                    repairFailureMessage = ex.ToString();
                }
                OSL.I(YLM.I(1868), error);
            }
            if (reporter != null)
            {
                reporter.I(error, repairError);
            }
            return repaired;
        }

        /// <summary>
        /// Settings and referral are left as they are.
        /// </summary>
        private static void ResetModules()
        {
            updater = KMM.I;
            product = LMM.I;
            licenseManager = MMM.I;
            registration = NMM.I;
        }

        /// <summary>
        /// Fills the format with the product id, KLM.I(), the current language and ZIM.I(). It is
        /// used by the local form when settings are unavailable.
        /// </summary>
        private static string RegistrationUrl
        {
            get
            {
                return string.Format(YLM.I(1913), new object[]
                {
                    ak,
                    KLM.I(),
                    language,
                    ZIM.I()
                });
            }
        }

        /// <summary>
        /// Collects name/value pairs, adding the license pairs only when a license is stored. It
        /// joins all pairs with the YLM.I(2242) format into a wrapped string and passes that
        /// through LHM.I with UTF-8. The result and one more pair are added to the collection, and
        /// the final query string is built from every pair with a non-empty value.
        /// </summary>
        private static string BuildPageUrl(string page)
        {
            NameValueCollection nameValueCollection = new NameValueCollection();
            if (license != null)
            {
                nameValueCollection.Add(YLM.I(2328), license.I());
            }
            nameValueCollection.Add(YLM.I(2267), YLM.I(2276));
            nameValueCollection.Add(YLM.I(2291), page);
            nameValueCollection.Add(YLM.I(2316), language);
            if (license != null)
            {
                nameValueCollection.Add(YLM.I(2409), license.Z());
            }
            nameValueCollection.Add(YLM.I(2339), YLM.I(2352));
            nameValueCollection.Add(YLM.I(2399), ZIM.I());
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(YLM.I(2172));
            StringBuilder stringBuilder2 = new StringBuilder(YLM.I(2406));
            // NameValueCollection enumerates keys in insertion order, so the pairs appear in the
            // order they were added. Null values format as empty text here.
            foreach (string key in nameValueCollection)
            {
                stringBuilder2.AppendFormat(YLM.I(2242), key, nameValueCollection[key]);
            }
            // Strips any trailing ',' characters from the joined pairs before the closing text is
            // appended.
            stringBuilder.Append(stringBuilder2.ToString().TrimEnd(new char[]
            {
                ','
            })).Append(YLM.I(2097));
            stringBuilder.Append(YLM.I(2100));
            string text2 = LHM.I(stringBuilder.ToString(), Encoding.UTF8);
            // These two pairs are added after the joined string is built, so they appear only in
            // the final query and not inside text2.
            nameValueCollection.Add(YLM.I(2165), YLM.I(2172));
            nameValueCollection.Add(YLM.I(2237), text2);
            // num counts the pairs written so far, so the separator goes between pairs and not
            // before the first. Skipped empty values do not advance it.
            int num = 0;
            StringBuilder stringBuilder3 = new StringBuilder();
            foreach (string key in nameValueCollection)
            {
                if (string.IsNullOrEmpty(nameValueCollection[key]))
                {
                    continue;
                }
                if (num != 0)
                {
                    stringBuilder3.Append(YLM.I(2325));
                }
                // Keys and values are escaped with Uri.EscapeDataString, so characters such as
                // spaces and '&' inside values cannot split the query.
                stringBuilder3.Append(Uri.EscapeDataString(key)).Append('=').Append(Uri.EscapeDataString(nameValueCollection[key]));
                num++;
            }
            PJM.I();
            return IMM.I(YLM.I(2428), stringBuilder3.ToString());
        }

        /// <summary>
        /// Returns settingsEnabled to other code in the same assembly.
        /// </summary>
        internal static bool a_
        {
            get
            {
                return settingsEnabled;
            }
        }

        /// <summary>
        /// Result of ClassifyComError, which CanRetryAfterComError switches on to sleep and retry,
        /// run a repair or give up.
        /// </summary>
        private enum ComErrorKind : int
        {
            NeedsRepair = 0,
            Other = 1,
            Retry = 2
        }
    }
}
