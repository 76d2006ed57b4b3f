using System;
using System.Diagnostics;
using Syromex.AppFramework.Common;

namespace Syromex.AppFramework.Foundation
{
    using System.IO;
    using System.Reflection;
    using System.Security.Policy;
    using System.Xml;

    /// <summary>
    /// Represents an application domain helper that can provide separation of application.
    /// </summary>
    public static class AppDomainHelper
    {
        /// <summary>
        /// 应用程序域。
        /// </summary>
        private static AppDomain appDomain;

        /// <summary>
        /// Initialize the application domain for application.
        /// </summary>
        /// <param name="appId">The application identity.</param>
        public static void Init(string appId)
        {
            // Runs before the domain is created, so the redirects in the config file already hold
            // the installed UI library version when the new domain reads that file.
            InitWULBindingRedirect();

            try
            {
                var appSetup = new AppDomainSetup();
                // AppDomainSetup takes this flag as a string; the value is "True".
                appSetup.ShadowCopyFiles = true.ToString();
                string filePath = Assembly.GetEntryAssembly().Location.ToString();
                appSetup.ApplicationBase = Path.GetDirectoryName(filePath);
                // The new domain reads the entry executable's config file, which sits beside it as
                // "<exe>.config".
                appSetup.ConfigurationFile = filePath + ".config";
                appDomain = AppDomain.CreateDomain("WAF", null, appSetup);
                appDomain.UnhandledException += UnhandledException;
                appDomain.ProcessExit += ProcessExit;
            }
            catch (Exception ex)
            {
                // Any failure leaves appDomain null, so the CreateInstance methods fall back to
                // creating objects in the current domain.
                Trace.Write(ex, "AppDomainHelper.Init");
            }
        }

        /// <summary>
        /// Occurs when an application domain process exits.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event data.</param>
        private static void ProcessExit(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Occurs when an exception is not handled in the application domain.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event data.</param>
        private static void UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject may be a non-Exception object, in which case null is passed as the
            // exception.
            Loger.Write("[WAF.AppDomainHelper.UnhandledException]", e.ExceptionObject as Exception);
        }

        /// <summary>
        /// 创建行为调用器实例。
        /// </summary>
        /// <param name="assemblyName">程序集相对路径或绝对路径。</param>
        /// <param name="args">Arguments</param>
        /// <typeparam name="T">The type of instance.</typeparam>
        /// <returns>Instance of T.</returns>
        public static T CreateInstance2<T>(string assemblyName, params object[] args) where T : MarshalByRefObject
        {
            if (appDomain == null)
            {
                // Without a separate domain the object is built locally with the same arguments.
                return Activator.CreateInstance(typeof(T), args) as T;
            }

            if (string.IsNullOrEmpty(assemblyName))
            {
                // An empty name means the type comes from this assembly.
                assemblyName = Assembly.GetExecutingAssembly().CodeBase;
            }
            else
            {
                // The path is loaded in the current domain only to obtain its CodeBase, a file
                // URI that CreateInstanceFromAndUnwrap can load in the other domain.
                var assembly = Assembly.LoadFrom(assemblyName);
                assemblyName = assembly.CodeBase;
            }

            object instance = appDomain.CreateInstanceFromAndUnwrap(
                assemblyName,
                typeof(T).FullName,
                false,
                BindingFlags.CreateInstance,
                null,
                args,
                System.Globalization.CultureInfo.CurrentCulture,
                null,
                null);
            // The result is a proxy when T lives in the other domain; a failed cast yields null.
            return instance as T;
        }

        /// <summary>
        /// 创建实例。<b>一般可用于创建Page，如果需要onmessage等中断调用，则不能使用当前方法。</b>
        /// </summary>
        /// <typeparam name="T">实例类型。</typeparam>
        /// <param name="args">实例方法参数。</param>
        /// <returns>实例。</returns>
        public static T CreateInstance<T>(params object[] args) where T : MarshalByRefObject
        {
            if (appDomain == null)
            {
                return Activator.CreateInstance(typeof(T), args) as T;
            }

            // T must be defined in this assembly, since only its CodeBase is loaded in the other
            // domain.
            object instance = appDomain.CreateInstanceFromAndUnwrap(
                Assembly.GetExecutingAssembly().CodeBase,
                typeof(T).FullName,
                false,
                BindingFlags.CreateInstance,
                null,
                args,
                System.Globalization.CultureInfo.CurrentCulture,
                null,
                null);
            return instance as T;
        }
        
        /// <summary>
        /// Init WUL.* dll binding redirect.
        /// </summary>
        public static void InitWULBindingRedirect()
        {
            // Matches the first referenced assembly whose name starts with "WUL.".
            var version = GetVersionStringFromAssembly("WUL.");
            if (version != null)
            {
                ModifyBindingRedirect(version);
            }
        }

        /// <summary>
        /// Modify binding redirect for WSF and WUL.* dll.
        /// </summary>
        /// <param name="versionName">The new version string.</param>
        public static void ModifyBindingRedirect(string versionName)
        {
            if (!string.IsNullOrEmpty(versionName))
            {
                string filePath = Assembly.GetEntryAssembly().Location.ToString();
                string configFilePath = filePath + ".config";
                if (File.Exists(configFilePath))
                {
                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.Load(configFilePath);
                        XmlNode xmlElem = doc.DocumentElement;
                        // Expects runtime's first child to hold the redirect entries; a missing
                        // node throws and the empty catch leaves the file unchanged.
                        XmlNode nodeRuntime = xmlElem.SelectSingleNode("runtime").FirstChild;
                        foreach (XmlNode node in nodeRuntime.ChildNodes)
                        {
                            // Each entry's last child is taken as its bindingRedirect element.
                            XmlNode redirectNode = node.LastChild;
                            if (string.Equals(redirectNode.Attributes["newVersion"].Value, versionName))
                            {
                                // If any entry already carries the version, the method returns
                                // without saving, so entries edited before it are discarded.
                                return;
                            }

                            redirectNode.Attributes["newVersion"].Value = versionName;
                        }

                        // Written only when no entry already matched the requested version.
                        doc.Save(configFilePath);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Get refrenced assembly version string.
        /// </summary>
        /// <param name="assemblyName">The refrenced assembly name.(not contain version number)</param>
        /// <returns>version string.</returns>
        public static string GetVersionStringFromAssembly(string assemblyName)
        {
            try
            {
                // Referenced assemblies are checked first; the search is a prefix match and
                // case-sensitive.
                foreach (var reference in Assembly.GetEntryAssembly().GetReferencedAssemblies())
                {
                    if (reference.Name.StartsWith(assemblyName))
                    {
                        return reference.Version.ToString();
                    }
                }

                // Otherwise the version comes from the first WUL.Core.dll found in this assembly's
                // folder or any subfolder below it.
                var parentDir = new DirectoryInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location.ToString()));
                foreach (var fileinfo in parentDir.GetFiles("WUL.Core.dll", SearchOption.AllDirectories))
                {
                    return AssemblyName.GetAssemblyName(fileinfo.FullName).Version.ToString();
                }
            }
            catch
            {
            }

            // Null when nothing matches or the lookup fails, which makes InitWULBindingRedirect
            // skip the config change.
            return null;
        }
    }
}
