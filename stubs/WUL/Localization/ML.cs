// Stand-in for WUL.Localization.ML: the string table, read from plain "<id>.dat" files of key=value lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace WUL.Localization
{
    /// <summary>
    /// Language file format of this stand-in: "&lt;id&gt;.dat" (e.g. "ja-JP.dat"), UTF-8, one
    /// "key=value" per line split at the first '='. In values "\n" is a line break and "\\" a
    /// backslash. Empty lines and lines starting with '#' are ignored. A missing key or file
    /// leaves the caller's default text.
    /// </summary>
    public static class ML
    {
        private static readonly object sync = new object();
        private static Dictionary<string, string> files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private static Dictionary<string, string> texts = new Dictionary<string, string>();
        private static string activeLanguageId;

        public static string ActiveLanguageId
        {
            get { return activeLanguageId; }
        }

        /// <summary>
        /// Indexes the language files in the folder by file name without extension. A missing
        /// folder gives an empty index.
        /// </summary>
        public static void LoadLanguages(string directory, string searchPattern)
        {
            Dictionary<string, string> found = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            try
            {
                if (!string.IsNullOrEmpty(directory) && Directory.Exists(directory))
                {
                    foreach (string file in Directory.GetFiles(directory, searchPattern))
                    {
                        found[Path.GetFileNameWithoutExtension(file)] = file;
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            lock (sync)
            {
                files = found;
            }
        }

        /// <summary>
        /// Makes the language active, also when there is no file for it, and loads its strings.
        /// Returns whether a file was read.
        /// </summary>
        public static bool LoadLangResById(string languageId)
        {
            string file;
            Dictionary<string, string> loaded = new Dictionary<string, string>();
            bool read = false;
            lock (sync)
            {
                files.TryGetValue(languageId ?? string.Empty, out file);
            }
            if (file != null)
            {
                try
                {
                    Parse(File.ReadAllText(file, Encoding.UTF8), loaded);
                    read = true;
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
            lock (sync)
            {
                texts = loaded;
                activeLanguageId = languageId;
            }
            return read;
        }

        /// <summary>
        /// Nothing to apply per form: localized text reaches forms and controls through
        /// OnLanguageChanged (GML.LoadFormsLangRes).
        /// </summary>
        public static void LoadFormLangRes(ILocalizationContainer container)
        {
        }

        public static string GetText(string key, string defaultText)
        {
            string text;
            if (key != null && texts.TryGetValue(key, out text))
            {
                return text;
            }
            return defaultText;
        }

        private static void Parse(string content, Dictionary<string, string> target)
        {
            foreach (string rawLine in content.Split('\n'))
            {
                string line = rawLine.TrimEnd('\r');
                if (line.Length == 0 || line[0] == '#')
                {
                    continue;
                }
                int separator = line.IndexOf('=');
                if (separator <= 0)
                {
                    continue;
                }
                target[line.Substring(0, separator).Trim()] = Unescape(line.Substring(separator + 1));
            }
        }

        private static string Unescape(string value)
        {
            if (value.IndexOf('\\') < 0)
            {
                return value;
            }
            StringBuilder sb = new StringBuilder(value.Length);
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (c == '\\' && i + 1 < value.Length && (value[i + 1] == 'n' || value[i + 1] == '\\'))
                {
                    i++;
                    sb.Append(value[i] == 'n' ? '\n' : '\\');
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }
}
