/*
 * Reads a string from a subkey of HKEY_LOCAL_MACHINE once, when the class is first used, and hands
 * that cached string out through I().
 */
namespace A
{
    using Microsoft.Win32;
    using System;

    internal static class ZIM
    {
        private const string ProductKeyPath = "Software\\WafCX";
        private static string registryValue;

        static ZIM()
        {
            // This fallback is kept when the key is missing, both values are empty, or reading
            // fails.
            ZIM.registryValue = YLM.I(4511);
            try
            {
                // The key is opened read-only, and a null key leaves the fallback in place.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(YLM.I(4242), false);
                try
                {
                    if (key != null)
                    {
                        // The key's default value is tried first; the value named by WAFGateway.ak is
                        // used only when that is empty and the name is set.
                        string str = LNM.I(key.GetValue(string.Empty));
                        if (string.IsNullOrEmpty(str) && !string.IsNullOrEmpty(WAFGateway.ak))
                        {
                            str = LNM.I(key.GetValue(WAFGateway.ak));
                        }
                        if (!string.IsNullOrEmpty(str))
                        {
                            ZIM.registryValue = str;
                        }
                    }
                }
                finally
                {
                    // The key is disposed even if reading a value throws, before the catch below
                    // handles the exception.
                    if (key != null)
                    {
                        key.Dispose();
                    }
                }
            }
            catch (Exception exception)
            {
                // Registry errors are logged through OSL.I rather than thrown, because an
                // exception escaping a static constructor would make the type unusable.
                OSL.I(YLM.I(4528), exception);
            }
        }

        public static string I()
        {
            return ZIM.registryValue;
        }
    }
}
