using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace MinoVo.Tests
{
    /// <summary>
    /// The test run's own machine state, made fresh before any test code runs: the RootFolder and
    /// the installed programs under XDG_DATA_HOME, HKLM under MONO_REGISTRY_PATH (Mono). Every
    /// helper, installer and product process the tests start inherits them, so the user's
    /// settings, account, cache, keys and programs are left as they were.
    /// </summary>
    internal static class TestMachine
    {
        [ModuleInitializer]
        internal static void Isolate()
        {
            string folder = Path.Combine(Path.GetTempPath(), "waf-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(folder, "data"));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(folder, "registry"));
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>Known to the compiler by its name; net48 does not hold it.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
