using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Syromex.AppFramework.Configuration;

namespace Syromex.AppFramework.Common
{
    /// <summary>
    /// Proxy and login-server settings, loaded on first use from a key=value file under
    /// Config.RootFolder and written back by Save. Ports and types use 0 for "not set".
    /// </summary>
    public sealed class SystemAttributeUtils
    {
        /// <summary>
        /// Combined with Config.RootFolder each time FilePath is read.
        /// </summary>
        private const string FileName = "SystemAttributes.ini";
        private static readonly object syncRoot = new object();
        private static SystemAttributeUtils instance;

        private SystemAttributeUtils()
        {
            // Strings start empty, not null, so a missing file still gives usable values.
            ProxyServer = string.Empty;
            UserName = string.Empty;
            Password = string.Empty;
            Domain = string.Empty;
            ServerAddr = string.Empty;
        }

        public static SystemAttributeUtils Instance
        {
            get
            {
                // The lock makes the first load happen once. instance is set only after Load
                // returns, so no caller sees a half-loaded object.
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        SystemAttributeUtils attributes = new SystemAttributeUtils();
                        // A missing or unreadable file leaves the defaults, and that result is
                        // cached. Later changes to the file are not reread.
                        attributes.Load();
                        instance = attributes;
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// 0 = no proxy, 1 = HTTP proxy, 2 = browser (IE) settings.
        /// </summary>
        public int ProxyType { get; set; }
        public string ProxyServer { get; set; }
        public int ProxyPort { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }

        /// <summary>
        /// 0 = no advanced option, 1 = HTTP.
        /// </summary>
        public int ServerType { get; set; }
        public string ServerAddr { get; set; }
        public int ServerPort { get; set; }

        private static string FilePath
        {
            get { return Path.Combine(Config.RootFolder, FileName); }
        }

        private void Load()
        {
            try
            {
                string path = FilePath;
                if (!File.Exists(path))
                    return;

                // Keys match case-insensitively, and a repeated key keeps its last value.
                Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    int index = line.IndexOf('=');
                    // index > 0 skips lines with no '=' and lines with an empty key. The split is
                    // at the first '=', and only the key is trimmed, so "Password = a=b" gives "
                    // a=b".
                    if (index > 0)
                        values[line.Substring(0, index).Trim()] = line.Substring(index + 1);
                }

                ProxyType = GetInt(values, "ProxyType");
                ProxyServer = GetString(values, "ProxyServer");
                ProxyPort = GetInt(values, "ProxyPort");
                UserName = GetString(values, "UserName");
                Password = GetString(values, "Password");
                Domain = GetString(values, "Domain");
                ServerType = GetInt(values, "ServerType");
                ServerAddr = GetString(values, "ServerAddr");
                ServerPort = GetInt(values, "ServerPort");
            }
            catch (Exception ex)
            {
                Loger.Write("SystemAttributeUtils.Load", ex);
            }
        }

        public void Save()
        {
            StringBuilder sb = new StringBuilder();
            // Invariant culture keeps the numbers parseable by GetInt whatever the user's locale.
            AppendValue(sb, "ProxyType", ProxyType.ToString(CultureInfo.InvariantCulture));
            AppendValue(sb, "ProxyServer", ProxyServer);
            AppendValue(sb, "ProxyPort", ProxyPort.ToString(CultureInfo.InvariantCulture));
            AppendValue(sb, "UserName", UserName);
            AppendValue(sb, "Password", Password);
            AppendValue(sb, "Domain", Domain);
            AppendValue(sb, "ServerType", ServerType.ToString(CultureInfo.InvariantCulture));
            AppendValue(sb, "ServerAddr", ServerAddr);
            AppendValue(sb, "ServerPort", ServerPort.ToString(CultureInfo.InvariantCulture));
            try
            {
                // Overwrites the whole file. A failure is only logged, so the caller is not told.
                File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
            }
            catch (Exception ex)
            {
                Loger.Write("SystemAttributeUtils.Save", ex);
            }
        }

        private static void AppendValue(StringBuilder sb, string key, string value)
        {
            // One setting per line, so line breaks inside a value are dropped.
            value = (value ?? string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty);
            sb.Append(key).Append('=').Append(value).AppendLine();
        }

        private static string GetString(Dictionary<string, string> values, string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : string.Empty;
        }

        private static int GetInt(Dictionary<string, string> values, string key)
        {
            int value;
            // Surrounding spaces and a sign are accepted, so " 80" gives 80. Missing, non-numeric
            // or out-of-range text such as "99999999999" gives 0.
            return int.TryParse(GetString(values, key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }
}
