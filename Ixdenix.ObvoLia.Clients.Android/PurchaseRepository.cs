/*
 * Loads purchases through the owner service and caches them through ICacheProvider, wrapping each
 * result in a PurchaseViewModel. GetPurchases raises OnItemReady once per item, whether the list
 * comes from the service or from the cache. Any failure inside a loader is turned into
 * ApiEmptyResult, which with CacheProvider reaches the caller and leaves nothing cached. App and
 * user tokens come from IGlobalInfo on each call.
 */
using System;
using System.Collections.Generic;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;
using Ixdenix.ObvoLia.ServiceLayer.Sdk;
using Ixdenix.Api.ServiceLayer.Sdk;
using Ixdenix.Ccl.Http;

namespace Ixdenix.ObvoLia.Clients.Android
{
    public class PurchaseRepository : IPurchaseRepository
    {
        private readonly ICacheProvider cacheProvider;
        private readonly IGlobalInfo globalInfo;
        private readonly IOwnerService ownerService;
        public event OnItemReadyEventHandler OnItemReady;

        /// <summary>
        /// Builds its own dependencies, using two 24-hour CacheProvider instances that share the
        /// static cache store.
        /// </summary>
        public PurchaseRepository()
            : this(new OwnerService(new ObvoLiaStartupServiceProvider(new CacheProvider(TimeSpan.FromMinutes(1440)), new GlobalInfo()), new ApiClient()), new CacheProvider(TimeSpan.FromMinutes(1440)), new GlobalInfo())
        {
        }

        public PurchaseRepository(IOwnerService ownerServie, ICacheProvider cacheProvider, IGlobalInfo globalInfo)
        {
            this.cacheProvider = cacheProvider;
            this.globalInfo = globalInfo;
            ownerService = ownerServie;
        }

        public List<PurchaseViewModel> GetPurchases(DateTime? dateFrom, DateTime? dateTo, long? startFrom, long? endWith)
        {
            var appToken = globalInfo.GetAppToken();
            var userToken = globalInfo.GetUserToken();

            // Stays true only if the cache returns a stored list without running the loader, so
            // the loop below raises events just for cached results and no item is announced twice.
            var loadedFromCache = true;
            // The key combines the base name with the user token, dates and index window, so each
            // user and range gets its own entry; after expiry the whole list is refetched.
            var items = cacheProvider.GetFromCache(() =>
            {
                loadedFromCache = false;
                var list = new List<PurchaseViewModel>();

                try
                {
                    // A null dateFrom or dateTo makes .Value throw, and the catch below turns that
                    // into ApiEmptyResult.
                    var result = ownerService.PurchaseGet(appToken, userToken, new PurchaseGetRequest()
                    {
                        DateFrom = dateFrom.Value,
                        DateTo = dateTo.Value,
                        StartIndex = startFrom,
                        EndIndex = endWith,
                        OrderBy  = PurchaseGetOrderBy.DATE

                    });

                    // An empty list is returned and cached here, and is served for later calls
                    // until it expires.
                    if (result == null || result.Result == null)
                        return list;

                    foreach (var item in result.Result)
                    {
                        var purchase = new PurchaseViewModel
                        {
                            PurchaseId = item.Id,
                            Purchase = item,
                        };
                        list.Add(purchase);

                        // Subscribers run on the calling thread, inside the cache load, for each
                        // item as it is built.
                        if (OnItemReady != null)
                            OnItemReady(this, new ItemReadyEventArgs { Item = purchase });
                    }           

                    return list;
                }
                catch (Exception exc)
                {
                    throw new ApiEmptyResult();
                }

            }, "OwnerService.PurchaseGet", new object[] { userToken, dateFrom, dateTo, startFrom, endWith});
            
            // With CacheProvider the cached list is the same instance that was stored, so changes
            // a caller makes to it persist in the cache.
            if (loadedFromCache)
            {
                foreach (var item in items)
                {
                    if (OnItemReady != null)
                        OnItemReady(this, new ItemReadyEventArgs { Item = item });
                }
            }

            return items;
        }

        /// <summary>
        /// Cached under the purchase id alone; with CacheProvider a second call within the ttl
        /// returns the stored model without calling the service.
        /// </summary>
        public PurchaseViewModel GetPurchaseById(Guid? purchaseId)
        {
            var appToken = globalInfo.GetAppToken();
            var userToken = globalInfo.GetUserToken();

            return cacheProvider.GetFromCache(() =>
            {
                var model = new PurchaseViewModel();
                
                try
                {
                    var response = ownerService.PurchaseGetById(appToken, userToken, new PurchaseGetByIdRequest { PurchaseId = purchaseId });
                    // A null response or Result leaves a blank model with no PurchaseId, and that
                    // blank model is cached as well.
                    if(response != null && response.Result != null)
                        model = new PurchaseViewModel
                        {
                            PurchaseId = purchaseId,
                            Purchase = response.Result,
                        };
                    
                    return model;
                }
                catch (Exception exc)
                {
                    throw new ApiEmptyResult();
                }

            }, "OwnerService.PurchaseGetById", new object[] { purchaseId });
        }
    }
}
