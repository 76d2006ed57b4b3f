using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using Syromex.AppFramework.Configuration;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// The product catalogue of the store server (`store.products`) in ProductionManager's
    /// language, kept in a cache file under Config.RootFolder. A reload updates the products it
    /// holds in place, adds the new ones and drops the ones gone, raising ProductionAdded and
    /// ProductionRemoved.
    /// </summary>
    internal class ProductionCollection : IProductionCollection
    {
        /// <summary>
        /// How long the cached catalogue serves Default and AutoLoad loads.
        /// </summary>
        internal static readonly TimeSpan CacheLife = TimeSpan.FromDays(1);
        private static readonly object cacheLock = new object();
        private readonly List<IProduction> items = new List<IProduction>();

        public IProduction Find(string productionId)
        {
            if (string.IsNullOrEmpty(productionId))
            {
                return null;
            }
            lock (items)
            {
                foreach (IProduction production in items)
                {
                    if (string.Equals(production.Id, productionId, StringComparison.OrdinalIgnoreCase))
                    {
                        return production;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The cache file of the catalogue in the current language.
        /// </summary>
        internal static string CacheFile
        {
            get { return Path.Combine(Config.RootFolder, "Store", "products." + Language + ".json"); }
        }

        internal static string Language
        {
            get
            {
                string language = ProductionManager.CurrentLanguage;
                return string.IsNullOrEmpty(language) ? WUL.Localization.ML.ActiveLanguageId ?? "en-US" : language;
            }
        }

        public IAsyncTask Load(SyncLoadKind kind, object userState = null)
        {
            return WasClient.Run(delegate(AsyncTask t, object s)
            {
                LoadNow(kind);
                return true;
            }, userState);
        }

        /// <summary>
        /// Reads the cache for LocalOnly (keeping what is held when there is none), and for
        /// Default and AutoLoad while the cache is younger than CacheLife; otherwise asks the
        /// server and rewrites the cache. Throws WasException when the server call fails.
        /// </summary>
        internal void LoadNow(SyncLoadKind kind)
        {
            string file = CacheFile;
            JObject catalog;
            // One load at a time, so no load reads the cache while another writes it.
            lock (cacheLock)
            {
                if (kind == SyncLoadKind.LocalOnly || ((kind == SyncLoadKind.Default || kind == SyncLoadKind.AutoLoad) && File.Exists(file) && DateTime.UtcNow - File.GetLastWriteTimeUtc(file) < CacheLife))
                {
                    if (!File.Exists(file))
                    {
                        return;
                    }
                    catalog = JObject.Parse(File.ReadAllText(file));
                }
                else
                {
                    catalog = (JObject)WasClient.Call("store.products", new Dictionary<string, string> { { "lang", Language } });
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    File.WriteAllText(file, catalog.ToString());
                }
            }
            Update((JArray)catalog["products"]);
        }

        private void Update(JArray products)
        {
            List<IProduction> added = new List<IProduction>();
            List<IProduction> removed = new List<IProduction>();
            lock (items)
            {
                List<IProduction> kept = new List<IProduction>();
                foreach (JObject data in products)
                {
                    Production production = (Production)Find((string)data["id"]);
                    if (production != null)
                    {
                        production.Data = data;
                    }
                    else
                    {
                        production = new Production(data);
                        added.Add(production);
                    }
                    kept.Add(production);
                }
                foreach (IProduction production in items)
                {
                    if (!kept.Contains(production))
                    {
                        removed.Add(production);
                    }
                }
                items.Clear();
                items.AddRange(kept);
            }
            foreach (IProduction production in added)
            {
                OnChanged(ProductionAdded, production);
            }
            foreach (IProduction production in removed)
            {
                OnChanged(ProductionRemoved, production);
            }
        }

        private void OnChanged(IProductionEventHandler handler, IProduction production)
        {
            if (handler != null)
            {
                handler(this, new ProductionEventArgs(production));
            }
        }

        public IEnumerator<IProduction> GetEnumerator()
        {
            lock (items)
            {
                return new List<IProduction>(items).GetEnumerator();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public event IProductionEventHandler ProductionAdded;
        public event IProductionEventHandler ProductionRemoved;

        private class ProductionEventArgs : IProductionEventArgs
        {
            public ProductionEventArgs(IProduction production)
            {
                Production = production;
            }

            public IProduction Production { get; private set; }
        }
    }
}
