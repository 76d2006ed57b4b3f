/*
 * Holds process-wide shared references, one static field per sealed holder class, for the member
 * service, configuration, setting store, errors, resources, encoding, a lock object, a connection
 * point, the host window, session, work queue and buffers. Every field starts null until some code
 * assigns it, and none is guarded, so readers must handle null and writers on several threads need
 * outside locking.
 */
using System;
using System.IO;
using System.Runtime.InteropServices.ComTypes;
using System.Text;

namespace Syromex.AppFramework.Interop
{
    internal sealed class MemberServiceHolder
    {
        internal static IMemberService Instance;
    }

    internal sealed class StringHolder
    {
        internal static string Value;
    }

    internal sealed class ConfigHolder
    {
        internal static FrameworkConfig Instance;
    }

    internal sealed class SettingStoreHolder
    {
        internal static ISettingStore Instance;
    }

    internal sealed class ExceptionHolder
    {
        internal static Exception LastError;
    }

    internal sealed class ResourceProviderHolder
    {
        internal static ResourceProvider Instance;
    }

    internal sealed class EncodingHolder
    {
        internal static Encoding Value;
    }

    /// <summary>
    /// SyncRoot is null until assigned, and lock on a null reference throws ArgumentNullException,
    /// so it must be set before first use.
    /// </summary>
    internal sealed class LockHolder
    {
        internal static object SyncRoot;
    }

    internal sealed class ConnectionPointHolder
    {
        internal static IConnectionPoint Instance;
    }

    internal sealed class HostWindowHolder
    {
        internal static HostWindow Instance;
    }

    internal sealed class ErrorInfoHolder
    {
        internal static ErrorInfo Instance;
    }

    internal sealed class SessionContextHolder
    {
        internal static SessionContext Instance;
    }

    internal sealed class WorkQueueHolder
    {
        internal static WorkQueue Instance;
    }

    /// <summary>
    /// One MemoryStream shared by all users; its position and contents are common, so concurrent
    /// readers or writers interfere.
    /// </summary>
    internal sealed class StreamHolder
    {
        internal static MemoryStream Value;
    }

    internal sealed class BufferHolder
    {
        internal static byte[] Value;
    }
}
