/*
 * Caches the results of caller-supplied loader functions in memory, keyed by a base name plus
 * parameters, and expires entries after a time-to-live. GetFromCache builds the key through GetKey
 * and UnificateKey, waits briefly if another caller is already loading that key, then either
 * returns the stored result or runs the loader and stores what it returns. Expiry is applied only
 * while IsConnected reports a network, so offline callers keep receiving stale data. Delete
 * removes one exact key and DeleteBase removes every key with a given prefix.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace Ixdenix.ObvoLia.Clients.Android
{
    public class CacheProvider : ICacheProvider
    {
        /// <summary>
        /// Maximum age of an entry, compared against its UTC insertion time in GetFromCache.
        /// </summary>
        private TimeSpan? ttl;
        /// <summary>
        /// Keys whose load is in progress. The field is static, so every CacheProvider instance
        /// shares it; the bool value is never read.
        /// </summary>
        protected static readonly ConcurrentDictionary<string, bool> pendingRequests = new ConcurrentDictionary<string, bool>();
        /// <summary>
        /// Static store shared by every instance, while the expiry check uses the ttl of whichever
        /// instance is asked.
        /// </summary>
        protected static readonly ConcurrentDictionary<string, CacheObject> localCache = new ConcurrentDictionary<string, CacheObject>();
        global::Android.Net.ConnectivityManager connectivityManager { get; set; }

        public CacheProvider(TimeSpan ttl)
        {
            this.ttl = ttl;
            this.connectivityManager = connectivityManager;
        }

        /// <summary>
        /// Applied to every key GetKey builds. Overrides must map equal inputs to equal outputs, or
        /// lookups and Delete stop finding stored entries.
        /// </summary>
        protected virtual string UnificateKey(string key)
        {
            return key;
        }

        /// <summary>
        /// With no manager set, the device counts as connected, so expired entries are always
        /// dropped and reloaded.
        /// </summary>
        private bool IsConnected()
        {
            if (connectivityManager == null)
                return true;
            
            var netwInfo = connectivityManager.ActiveNetworkInfo;
            return netwInfo != null && netwInfo.IsConnected;
        }

        public void SetManager(global::Android.Net.ConnectivityManager connectivityManager)
        {
            this.connectivityManager = connectivityManager;
        }    

        public T GetFromCache<T>(Func<T> func, string baseCacheParameter, params object[] pars) where T : class
        {
            var key = GetKey(baseCacheParameter, pars);

            var i = 0;
            // Polls up to 50 times at 100 ms (about 5 s) while another caller loads the same key,
            // then continues and loads it itself.
            while (pendingRequests.ContainsKey(key) && !localCache.ContainsKey(key) && i++ < 50)
            {
                System.Threading.Thread.Sleep(100);
            }

            pendingRequests.AddOrUpdate(key, true, (kay, exv) => { return true; });

            CacheObject local;
            if (localCache.TryGetValue(key, out local))
            {              
                var isConnectionAvaible = IsConnected();
                // Example: with a 24-hour ttl, an entry inserted 25 hours ago is removed and
                // reloaded when online, but returned as is when offline.
                if (local.Inserted < (DateTime.UtcNow - ttl) && isConnectionAvaible)
                {
                    CacheObject staleEntry;
                    localCache.TryRemove(key, out staleEntry);
                }
                else
                {
                    bool hit;
                    pendingRequests.TryRemove(key, out hit);
                    // The as-cast yields null if the key holds data of another type.
                    return local.Data as T;
                }
            }

            // An exception from func propagates here, with the key taken out of pendingRequests
            // and the result uncached.
            T result;
            try
            {
                result = func();
            }
            catch
            {
                bool failed;
                pendingRequests.TryRemove(key, out failed);
                throw;
            }
            // Overwrites any entry another caller stored for this key in the meantime.
            localCache.AddOrUpdate(key, new CacheObject { Data = result, Inserted = DateTime.UtcNow }, (kay, exv) =>
            { return new CacheObject { Data = result, Inserted = DateTime.UtcNow }; });

            bool removed;
            pendingRequests.TryRemove(key, out removed);

            i = 0;
            while (!removed && i++ < 50)
            {
                System.Threading.Thread.Sleep(100);
                pendingRequests.TryRemove(key, out removed);
            }

            return result;
        }

        /// <summary>
        /// Example: base "OwnerService.PurchaseGetById" with one Guid gives
        /// "OwnerService.PurchaseGetById_" plus that Guid; a null parameter adds an empty segment.
        /// A null or empty base throws.
        /// </summary>
        private string GetKey(string requiredPar, object[] pars)
        {
            if (string.IsNullOrEmpty(requiredPar))
            {
                throw new Exception("At least one parameters is required");
            }

            var key = requiredPar;
            if (pars != null && pars.Length > 0)
                key = key + "_" + pars.Aggregate((current, next) => current + "_" + next);

            return UnificateKey(key);
        }

        public void Delete(string requiredPar, params object[] pars)
        {
            var key = GetKey(requiredPar, pars);
            CacheObject removedEntry;
            localCache.TryRemove(key, out removedEntry);
        }

        /// <summary>
        /// Matches raw stored keys by prefix without GetKey, so "OwnerService.PurchaseGet" also
        /// removes "OwnerService.PurchaseGetById_…" entries. Keys is a snapshot, so removing
        /// entries while looping is allowed.
        /// </summary>
        public void DeleteBase(string requiredPar)
        {
            foreach (var key in localCache.Keys)
            {
                CacheObject removedEntry;
                if (key.StartsWith(requiredPar))
                    localCache.TryRemove(key, out removedEntry);
            }
        }
    }
}
