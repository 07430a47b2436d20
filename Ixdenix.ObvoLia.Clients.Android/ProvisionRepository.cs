/*
 * Manages the user's shopping lists through the owner service. Reads go through the shared cache
 * provider: GetProvisionById caches one view model per id, and GetProvisions caches one list per
 * user token and type, raising OnItemReady for each item whether it was fetched or cached. Create,
 * delete, archive and unarchive call the service directly and then clear every cache key starting
 * with OwnerService.ProvisionGet. Each call reads the app and user tokens from IGlobalInfo at the
 * moment it runs.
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
    /// <summary>
    /// Manages shopping lists; every change drops the cached list so the next read goes to the
    /// server.
    /// </summary>
    public class ProvisionRepository : IProvisionRepository
    {
        private readonly ICacheProvider cacheProvider;
        private readonly IGlobalInfo globalInfo;
        private readonly IOwnerService ownerService;
        public event OnItemReadyEventHandler OnItemReady;

        /// <summary>
        /// Default construction wires its own owner service and a cache with a 1440-minute
        /// (24-hour) ttl.
        /// </summary>
        public ProvisionRepository()
            : this(new OwnerService(new ObvoLiaStartupServiceProvider(new CacheProvider(TimeSpan.FromMinutes(1440)), new GlobalInfo()), new ApiClient()), new CacheProvider(TimeSpan.FromMinutes(1440)), new GlobalInfo())
        {
        }

        public ProvisionRepository(IOwnerService ownerServie, ICacheProvider cacheProvider, IGlobalInfo globalInfo)
        {
            this.cacheProvider = cacheProvider;
            this.globalInfo = globalInfo;
            ownerService = ownerServie;
        }

        public ProvisionViewModel GetProvisionById(Guid? provisionId)
        {
            var appToken = globalInfo.GetAppToken();
            var userToken = globalInfo.GetUserToken();
            // The key is OwnerService.ProvisionGetById_ followed by the id text; a null id gives
            // just OwnerService.ProvisionGetById_, which every null lookup shares.
            return cacheProvider.GetFromCache(() =>
            {
                var provisionModel = new ProvisionViewModel();
                try
                {
                    var response = ownerService.ProvisionGetById(appToken, userToken, new ProvisionGetByIdRequest { ProvisionId = provisionId });
                    // When the service returns nothing, an empty view model with no id is returned
                    // and cached instead of null.
                    if (response != null && response.Result != null)
                        provisionModel = new ProvisionViewModel
                            {
                                ProvisionId = provisionId,
                                Provision = response.Result,
                            };
                    return provisionModel;
                }
                catch
                {
                    // Rethrows unchanged, as GetProvisions does.
                    throw;
                }
            }, "OwnerService.ProvisionGetById", new object[] { provisionId });
        }
        
        /// <summary>
        /// The cache key includes provisionType, so each list type is cached separately.
        /// </summary>
        public IList<ProvisionViewModel> GetProvisions(ProvisionType? provisionType)
        {
            var appToken = globalInfo.GetAppToken();
            var userToken = globalInfo.GetUserToken();

            // Set to false only when the loader runs, which with CacheProvider happens
            // synchronously inside GetFromCache.
            var loadedFromCache = true;
            // With user token t and a null type the key becomes OwnerService.ProvisionGet_t_,
            // because a null parameter adds empty text.
            var items = cacheProvider.GetFromCache(() =>
            {
                loadedFromCache = false;
                var list = new List<ProvisionViewModel>();

                try
                {
                    var result = ownerService.ProvisionGet(appToken, userToken, new ProvisionGetRequest
                    {
                        Type = provisionType
                    }
                    );

                    // A missing response or list caches an empty list, so reads within the ttl get
                    // it without a server call unless a change clears the key.
                    if (result == null || result.Provisions == null)
                        return list;

                    foreach (var item in result.Provisions)
                    {
                        var provisionModel = new ProvisionViewModel
                        {
                            ProvisionId = item.Id,
                            Provision = item,
                        };
                        list.Add(provisionModel);

                        // These events fire during the load, before the list is cached.
                        if (OnItemReady != null)
                            OnItemReady(this, new ItemReadyEventArgs { Item = provisionModel });
                    }

                    return list;
                }
                catch
                {
                    throw;
                }

            }, "OwnerService.ProvisionGet", new object[] { userToken, provisionType});


            // Replays OnItemReady for cached lists so listeners see the same events as after a
            // fetch.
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
        /// Creates a list and, only when someone listens, fetches it again by id to raise
        /// OnItemReady with the server copy.
        /// </summary>
        public void CreateProvision(string provisionDesc, ProvisionType? provisionType)
        {
            var appToken = globalInfo.GetAppToken();
            var userToken = globalInfo.GetUserToken();
            // If the create call fails, it throws before any event is raised or any cache entry
            // changes.
            var response = ownerService.ProvisionCreate(appToken, userToken, new ProvisionCreateRequest {
                Provision = new ProvisionContract 
                { 
                    Desc = provisionDesc, 
                    TypeId= provisionType
                } });

            if (OnItemReady != null)
            {
                // The id comes from the create response, so the copy fetched here is the list just
                // created.
                var id = response.ProvisionId;
                var prov = ownerService.ProvisionGetById(appToken, userToken, new ProvisionGetByIdRequest { ProvisionId = id });
                var provisionModel = new ProvisionViewModel {
                    ProvisionId = id,
                    Provision = prov.Result,
                };

                // Handlers run before the cache is cleared below, so a list read from inside a
                // handler still comes from the old cached entry.
                OnItemReady(this, new ItemReadyEventArgs { Item = provisionModel });
            }

            // Removes every cached list, typed keys included.
            cacheProvider.DeleteBase("OwnerService.ProvisionGet");
        }

        /// <summary>
        /// provisionId must have a value; a null id throws before the service is called.
        /// </summary>
        public void DeleteProvision(Guid? provisionId)
        {
            var appToken = globalInfo.GetAppToken();
            var userToken = globalInfo.GetUserToken();
            ownerService.ProvisionRemove(appToken, userToken, new ProvisionRemoveRequest { ProvisionId = provisionId.Value });

            // Runs only after the remove call succeeds, so a failed call leaves the cache
            // untouched.
            cacheProvider.DeleteBase("OwnerService.ProvisionGet");
        }

        public void ArchiveProvision(Guid? provisionId)
        {
            var appToken = globalInfo.GetAppToken();
            var userToken = globalInfo.GetUserToken();
            // As in DeleteProvision, a null id throws InvalidOperationException before the service
            // call, and the cache is cleared only after the archive succeeds.
            ownerService.ProvisionArchive(appToken, userToken, new ProvisionArchiveRequest { ProvisionId = provisionId.Value });

            // The prefix also matches OwnerService.ProvisionGetById keys, so archived lists are
            // fetched again by id as well.
            cacheProvider.DeleteBase("OwnerService.ProvisionGet");
        }

        public void ProvisionUnarchive(Guid? provisionId)
        {
            var appToken = globalInfo.GetAppToken();
            var userToken = globalInfo.GetUserToken();
            // Works like ArchiveProvision: a null id throws before the call, and the cache is
            // reset only after a successful unarchive.
            ownerService.ProvisionUnarchive(appToken, userToken, new ProvisionUnarchiveRequest { ProvisionId = provisionId.Value });

            cacheProvider.DeleteBase("OwnerService.ProvisionGet");
        }        
    }
}
