/*
 * Resolves the SKU string once, in the static constructor, from the registry key
 * HKLM\Software\WafCX, and exposes it through Sku. The key's default value is read first, and when
 * it is empty the value named by WAF.pid is read. A non-empty result replaces the built-in
 * default, and any exception is logged and keeps the default.
 */
using System;
using Microsoft.Win32;
using Syromex.AppFramework.Common;


namespace Syromex.AppFramework.Foundation
{
    static class SkuManager
    {
        //================ WCF产品ID升级 HKEY_LOCAL_MACHINE\\Software\\WafCX ================//

        const string WCFCXKeyPath = "Software\\WafCX";

        static string sku = "sku-ween";//海外 默认sku
        static SkuManager()
        {
            try
            {
                // The key is opened read-only; if it is absent, OpenSubKey gives null and the
                // default SKU stays.
                using (RegistryKey localMachine = Registry.LocalMachine.OpenSubKey(WCFCXKeyPath, false))
                {
                    if (localMachine != null)
                    {
                        //取新的ID
                        string newMachinePid = localMachine.GetValue(string.Empty) as string;
                        // The WAF.pid value is consulted only when the default value is missing,
                        // empty or not a string.
                        if (string.IsNullOrEmpty(newMachinePid))
                        {//匹配独立id
                            if (!string.IsNullOrEmpty(WAF.pid))
                            {
                                newMachinePid = localMachine.GetValue(WAF.pid) as string;
                            }
                        }

                        // An empty result from both lookups leaves the default unchanged.
                        if (!string.IsNullOrEmpty(newMachinePid))
                        {
                            sku = newMachinePid;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Write("SkuManager", ex);
            }
        }

        public static string Sku
        {
            get
            {
                return SkuManager.sku;
            }
        }

    }
}
