/*
 * Defines the enumerations and delegate shapes shared by the COM interop interfaces: update modes,
 * UI commands and actions, download, connection and progress states, file attributes, editions,
 * message kinds, and callback signatures for notifications, service creation and function
 * commands. Each value is a fixed integer, so changing one changes what crosses the COM boundary.
 */
using System;
using System.Runtime.InteropServices;

namespace Syromex.AppFramework.Interop
{
    /// <summary>
    /// Exposed to COM even though the assembly turns COM visibility off by default; none of the
    /// other enums in this file carries this attribute.
    /// </summary>
    [ComVisible(true)]
    public enum UpdateCheckMode
    {
        Manual = 0,
        Automatic = 1,
        Silent = 2
    }

    /// <summary>
    /// Numbering starts at 1, so default(FunctionCommand), which is 0, matches no named member; the
    /// same holds for ActionType.
    /// </summary>
    public enum FunctionCommand
    {
        Home = 1,
        Register = 2,
        Buy = 3,
        Update = 4,
        Help = 5,
        Support = 6,
        Feedback = 7,
        About = 8,
        Settings = 9,
        Language = 10,
        Skin = 11,
        Login = 12,
        Logout = 13,
        Account = 14,
        Message = 15,
        Share = 16,
        Rate = 17,
        Upgrade = 18,
        Exit = 19
    }

    public enum ActionType
    {
        Open = 1,
        Close = 2,
        Show = 3,
        Hide = 4,
        Click = 5,
        Select = 6,
        Check = 7,
        Uncheck = 8,
        Navigate = 9,
        Download = 10,
        Install = 11,
        Uninstall = 12,
        Purchase = 13,
        Share = 14
    }

    public enum DownloadStatus
    {
        None = 0,
        Waiting = 1,
        Downloading = 2,
        Completed = 3,
        Failed = 4
    }

    /// <summary>
    /// Each member is a single bit, so values combine with |; for example ReadOnly | Hidden is 3.
    /// Encrypted (16384) lies between NotContentIndexed and IntegrityStream in value despite its
    /// listed position.
    /// </summary>
    [Flags]
    public enum FileAttributeFlags : uint
    {
        ReadOnly = 1u,
        Hidden = 2u,
        System = 4u,
        VolumeLabel = 8u,
        Directory = 16u,
        Archive = 32u,
        Device = 64u,
        Normal = 128u,
        Temporary = 256u,
        SparseFile = 512u,
        NotContentIndexed = 8192u,
        IntegrityStream = 32768u,
        Encrypted = 16384u,
        Virtual = 65536u,
        NoScrubData = 131072u
    }

    /// <summary>
    /// Backed by uint rather than int, which fixes the size and signedness of the value passed
    /// across the boundary.
    /// </summary>
    public enum ConnectionState : uint
    {
        Unknown = 0u,
        Connecting = 1u,
        Connected = 2u,
        Disconnected = 3u,
        Failed = 4u
    }

    public enum CompatibilityLevel
    {
        Level3 = 3,
        Level4 = 4,
        Level5 = 5,
        Level7 = 7,
        Level8 = 8,
        Level9 = 9,
        Level10 = 10,
        Level11 = 11,
        Level12 = 12,
        /// <summary>
        /// Latest is an alias with the same value as Level12, so ToString on 12 may return either
        /// name; there is no Level6, and 6 would print as a bare number.
        /// </summary>
        Latest = 12
    }

    public enum AccountAction
    {
        SignIn = 0,
        SignOut = 1,
        SignUp = 2,
        Refresh = 3
    }

    public enum DialogType
    {
        About = 0,
        Register = 1,
        Update = 2,
        Feedback = 3
    }

    public enum UrlType
    {
        Home = 0,
        Buy = 1,
        Register = 2,
        Support = 3,
        Update = 4,
        Faq = 5,
        Guide = 6,
        Feedback = 7,
        Uninstall = 8,
        Download = 9
    }

    public enum EditionType
    {
        Free = 0,
        Trial = 1,
        Standard = 2,
        Professional = 3,
        Ultimate = 4,
        Business = 5,
        Family = 6,
        Lifetime = 7,
        Subscription = 8
    }

    /// <summary>
    /// All equals Notice | Promotion (1 | 2 = 3), so (kind &amp; MessageKind.Notice) != 0 is true
    /// for both Notice and All, while None is the empty set.
    /// </summary>
    [Flags]
    public enum MessageKind
    {
        None = 0,
        Notice = 1,
        Promotion = 2,
        All = 3
    }

    public enum DockPosition
    {
        Top = 0,
        Left = 1,
        Bottom = 2,
        Right = 3
    }

    public enum ProgressStage
    {
        Idle = 0,
        Preparing = 1,
        Running = 2,
        Paused = 3,
        Completed = 4,
        Failed = 5
    }

    /// <summary>
    /// Takes the window handle first, as do ServiceFactory and FunctionHandler below, followed by a
    /// command string and its arguments.
    /// </summary>
    public delegate void NotifyHandler(IntPtr hwnd, string command, NotifyArgs args);

    public delegate T ServiceFactory<T>(IntPtr hwnd, object arg);

    public delegate void FunctionHandler(IntPtr hwnd, string functionId);
}
