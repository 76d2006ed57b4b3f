// Stand-in for WUL.Engine.SkinEngine: finds skin images by name in the skin folder; with no files every lookup is null.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace WUL.Engine
{
    public static class SkinEngine
    {
        private static readonly string[] extensions = { ".png", ".gif", ".bmp" };
        private static readonly object sync = new object();
        private static readonly Dictionary<string, Image> cache = new Dictionary<string, Image>(StringComparer.OrdinalIgnoreCase);
        private static string skinDirectory;

        /// <summary>
        /// Switches to the skin images in the folder. The folder may be missing or empty.
        /// </summary>
        public static void ChangeSkin(string directory)
        {
            lock (sync)
            {
                skinDirectory = directory;
                cache.Clear();
            }
        }

        /// <summary>
        /// The image for "Name" (file Name.png, .gif or .bmp in the skin folder) or "Name(i)" (file
        /// Name(i).*, else Name.*), or null when there is none. The image is shared and cached:
        /// callers must not dispose it.
        /// </summary>
        public static Image GetImage(string skinName)
        {
            if (string.IsNullOrEmpty(skinName))
            {
                return null;
            }
            lock (sync)
            {
                Image image;
                if (!cache.TryGetValue(skinName, out image))
                {
                    image = Load(skinName);
                    if (image == null)
                    {
                        int index = skinName.IndexOf('(');
                        if (index > 0 && skinName.EndsWith(")"))
                        {
                            image = Load(skinName.Substring(0, index));
                        }
                    }
                    cache[skinName] = image;
                }
                return image;
            }
        }

        private static Image Load(string name)
        {
            if (string.IsNullOrEmpty(skinDirectory) || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                return null;
            }
            foreach (string extension in extensions)
            {
                string file = Path.Combine(skinDirectory, name + extension);
                try
                {
                    if (File.Exists(file))
                    {
                        // Read into memory so the file stays unlocked; the stream must live as
                        // long as the image.
                        return Image.FromStream(new MemoryStream(File.ReadAllBytes(file)));
                    }
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
                catch (ArgumentException)
                {
                    // not a readable image
                }
            }
            return null;
        }
    }
}
