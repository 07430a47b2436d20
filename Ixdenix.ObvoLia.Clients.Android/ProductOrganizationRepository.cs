/*
 * Builds lists of OfferViewModel items from the owner service's responses, passes them through the
 * cache provider and reports them to subscribers through two events. Every list method follows the
 * same order: read the app and user tokens from globalInfo, hand GetFromCache a factory, a label
 * and key arguments, and then replay the events if the factory did not run. A local
 * loadedFromCache flag, captured by the factory, separates the two paths, so each call raises its
 * events once. GetProductsFavorite builds on GetProduct, nesting one cache lookup inside another.
 * Events are raised synchronously on the calling thread, before the list is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;
using Ixdenix.ObvoLia.ServiceLayer.Sdk;
using Ixdenix.Api.ServiceLayer.Sdk;
using Ixdenix.Ccl.Http;

namespace Ixdenix.ObvoLia.Clients.Android
{
    /// <summary>
    /// Fetches offer lists from the owner service through a cache and reports results through
    /// OnItemReady (per item) and OnItemsReady (whole list).
    /// </summary>
    public class ProductOrganizationRepository : IProductOrganizationRepository
    {
        /// <summary>
        /// Every public method passes this provider a factory, a label and arguments, and uses
        /// whatever value it returns.
        /// </summary>
        private readonly ICacheProvider cacheProvider;
        /// <summary>
        /// Read at the start of every public method for the app and user tokens, so a token change
        /// takes effect on the next call, not inside one already running.
        /// </summary>
        private readonly IGlobalInfo globalInfo;
        /// <summary>
        /// Called only from inside the cache factories, so a request reaches this service only when
        /// GetFromCache runs a factory.
        /// </summary>
        private readonly IOwnerService ownerService;
        /// <summary>
        /// Used by GetProduct (Error) and GetProductsFavorite (Log with an "ERROR" level) before
        /// each replaces the exception; the other methods do not log.
        /// </summary>
        private readonly ILogger logger;

        /// <summary>
        /// Raised once for each item of a list, on both paths, with the instance added to the
        /// factory's list on a fresh load or read from the cached list on a replay.
        /// </summary>
        public event OnItemReadyEventHandler OnItemReady;
        /// <summary>
        /// Raised once per call after the per-item events, carrying copies of the whole list as
        /// List&lt;object&gt;, so handlers must cast each entry; GetProductsFavorite and
        /// GetProductsOfOrganization never raise it.
        /// </summary>
        public event OnItemsReadyEventHandler OnItemsReady;

        /// <summary>
        /// Both cache providers keep entries for 1440 minutes (24 hours); the owner service's
        /// startup provider gets its own CacheProvider instance, separate from the repository's.
        /// </summary>
        public ProductOrganizationRepository()
            : this(new OwnerService(new ObvoLiaStartupServiceProvider(new CacheProvider(TimeSpan.FromMinutes(1440)), new GlobalInfo()), new ApiClient()),
                   new CacheProvider(TimeSpan.FromMinutes(1440)),
                   new GlobalInfo(), new Logger())
        {
        }

        /// <summary>
        /// Stores the four dependencies as given; the parameterless constructor routes here with
        /// concrete instances, and any other caller can pass its own implementations of the
        /// interfaces.
        /// </summary>
        public ProductOrganizationRepository(IOwnerService ownerServie, ICacheProvider cacheProvider, IGlobalInfo globalInfo, ILogger logger)
        {
            this.logger = logger;
            this.cacheProvider = cacheProvider;
            this.globalInfo = globalInfo;
            ownerService = ownerServie;
        }

        /// <summary>
        /// Offers near a position within the range startFrom to endWith; all events for the list
        /// are raised before the method returns, so handlers have run before the caller sees the
        /// result.
        /// </summary>
        public IList<OfferViewModel> GetProducts(string searchTerms, long? startFrom, long? endWith, decimal? lat, decimal? lng)
        {
            // Empty and null search terms are folded to null, so both send the same query and
            // share one cache entry.
            searchTerms = searchTerms == string.Empty || searchTerms == null ? null : searchTerms;
            // Both tokens are captured by the factory below; neither is among the key arguments
            // passed to GetFromCache for this method.
            string appToken = globalInfo.GetAppToken();
            string userToken = globalInfo.GetUserToken();
            // Stays true unless the cache runs the factory below; it decides whether events must
            // be replayed from cached data afterwards.
            bool loadedFromCache = true;
            // The cache key is the label plus every argument, so any change to terms, range or
            // position results in a separate backend call.
            var offerViewModels = cacheProvider.GetFromCache(() =>
                                                                 {
                                                                     // Reaching this point means a cache miss; events are
                                                                     // raised here as items are built, so the replay
                                                                     // after the call must be skipped.
                                                                     loadedFromCache = false;
                                                                     // Filled in response order and handed back to
                                                                     // GetFromCache as the factory's value.
                                                                     var result = new List<OfferViewModel>();
                                                                     // Covers the service call, the mapping and both
                                                                     // event raises, so an exception thrown by a handler
                                                                     // also ends in the catch below.
                                                                     try
                                                                     {
                                                                         // City is sent as null, so the backend receives only
                                                                         // the terms, the range and the coordinates, any of
                                                                         // which may themselves be null.
                                                                         var productGetByPositionResponse =
                                                                             ownerService.ProductOrganizationFeedGetByPosition(
                                                                                 appToken, userToken,
                                                                                 new ProductOrganizationFeedGetByPositionRequest
                                                                                     {
                                                                                         Query = searchTerms,
                                                                                         StartFrom = startFrom,
                                                                                         EndWith = endWith,
                                                                                         City = null,
                                                                                         Lat = lat,
                                                                                         Lng = lng,
                                                                                     });

                                                                         // A missing response or id list gives an empty list
                                                                         // rather than an error, and no events are raised for
                                                                         // it.
                                                                         if (productGetByPositionResponse == null ||
                                                                             productGetByPositionResponse.
                                                                                 ProductOrganizationIds == null)
                                                                             return result;

                                                                         // Iterates the entries in response order; with three
                                                                         // entries, three OnItemReady events fire here,
                                                                         // followed by one OnItemsReady with three items.
                                                                         foreach (var item in productGetByPositionResponse.ProductOrganizationIds)
                                                                         {
                                                                             // Only these four fields are copied from each
                                                                             // response entry; every other OfferViewModel
                                                                             // property keeps its default.
                                                                             var offerViewModel = new OfferViewModel
                                                                                                      {
                                                                                                          ProductOrganizationId = item.ProductOrganizationId,
                                                                                                          RelationTypeId = item.RelationTypeId,
                                                                                                          City = item.City,
                                                                                                          Distance = item.Distance,
                                                                                                      };

                                                                             // Added before the event fires, so the item is
                                                                             // already in the factory's list by the time a
                                                                             // handler runs.
                                                                             result.Add(offerViewModel);

                                                                             // Raised once per item in response order, while the
                                                                             // list is still being filled.
                                                                             if (OnItemReady != null)
                                                                                 OnItemReady(this,
                                                                                             new ItemReadyEventArgs
                                                                                                 {
                                                                                                     Item = offerViewModel
                                                                                                 });
                                                                         }

                                                                         // Checked once, after the loop, so OnItemsReady
                                                                         // always follows every OnItemReady of the same
                                                                         // response.
                                                                         if (OnItemsReady != null)
                                                                         {
                                                                             // Builds fresh OfferViewModel copies from the
                                                                             // response, so handlers of OnItemsReady get
                                                                             // different instances than those in the returned
                                                                             // list and OnItemReady.
                                                                             var results =
                                                                             productGetByPositionResponse.ProductOrganizationIds.Select(
                                                                                 poid =>
                                                                                 new OfferViewModel
                                                                                     {
                                                                                         ProductOrganizationId = poid.ProductOrganizationId,
                                                                                         RelationTypeId = poid.RelationTypeId,
                                                                                         City = poid.City,
                                                                                         Distance = poid.Distance
                                                                                     });
                                                                             // ToList runs the Select here, so the copies are
                                                                             // built only when a handler is subscribed.
                                                                             OnItemsReady(this,
                                                                                          new ItemsReadyEventArgs
                                                                                              {
                                                                                                  Items = results.ToList<object>()
                                                                                              });
                                                                         }

                                                                         // Returned only after both events have been raised,
                                                                         // so handlers finish before GetFromCache receives
                                                                         // the list.
                                                                         return result;
                                                                     }
                                                                     catch
                                                                     {
                                                                         // Exceptions from the service call or from either
                                                                         // event's handlers pass on unchanged. OnItemReady
                                                                         // events already raised for earlier entries are not
                                                                         // undone, and OnItemsReady is not raised.
                                                                         throw;
                                                                     }
                                                                 }, "OwnerService.ProductGetByPosition", searchTerms, startFrom, endWith, lat, lng);

            // On a cache hit the factory never ran, so both events are raised here from the cached
            // list to give subscribers the same sequence as a fresh load.
            if (loadedFromCache)
            {
                // Iterates the list GetFromCache returned; an empty cached list raises no
                // OnItemReady here.
                foreach (var offerViewModel in offerViewModels)
                {
                    // The event field is read on each item, so a handler added or removed during
                    // the loop affects only the remaining items.
                    if (OnItemReady != null)
                        OnItemReady(this,
                                    new ItemReadyEventArgs
                                        {
                                            Item = offerViewModel
                                        });
                }
                // Raised after the per-item replay, also when the cached list is empty, in which
                // case Items is an empty list.
                if (OnItemsReady != null)
                {
                    // Copies again, so cached instances are not handed to OnItemsReady handlers.
                    var results =
                        offerViewModels.Select(poid =>
                                               new OfferViewModel
                                                   {
                                                       ProductOrganizationId = poid.ProductOrganizationId,
                                                       RelationTypeId = poid.RelationTypeId,
                                                       City = poid.City,
                                                       Distance = poid.Distance
                                                   });
                    // ToList<object>() builds a new list of new copies on every cached call, so no
                    // two replays share an Items list.
                    OnItemsReady(this,
                                 new ItemsReadyEventArgs
                                     {
                                         Items = results.ToList<object>()
                                     });
                }
            }
            // On a hit this is the cached list itself; callers changing it would alter what later
            // calls receive.
            return offerViewModels;
        }

        /// <summary>
        /// Returns the latest aggregation for one product organisation, cached by id; raises no
        /// events.
        /// </summary>
        public OfferViewModel GetProduct(Guid? productOrganizationId)
        {
            // Tokens are captured by the factory; only productOrganizationId is passed as a key
            // argument.
            string appToken = globalInfo.GetAppToken();
            string userToken = globalInfo.GetUserToken();
            // The value GetFromCache returns is passed straight back. When this runs from
            // GetProductsFavorite's factory, this lookup is nested inside that one.
            return cacheProvider.GetFromCache(() =>
                                                  {
                                                      // Returned as-is when the service gives no response
                                                      // or no Result, so callers get an empty view model
                                                      // instead of null.
                                                      var zeroResult = new OfferViewModel();
                                                      // Covers the service call and the mapping, so an
                                                      // exception from either ends in the catch below.
                                                      try
                                                      {
                                                          // A null productOrganizationId is sent in the
                                                          // request unchanged; this method does not check it.
                                                          var productGetLastByProductOrganization =
                                                              ownerService.
                                                                  ProductAggregationGetLastByProductOrganization(appToken,
                                                                                                                 userToken,
                                                                                                                 new
                                                                                                                     ProductAggregationGetLastByProductOrganizationRequest
                                                                                                                     {
                                                                                                                         ProductOrganizationId
                                                                                                                             =
                                                                                                                             productOrganizationId
                                                                                                                     });

                                                          // Both checks are needed because Item and
                                                          // Organization are read from Result below.
                                                          if (productGetLastByProductOrganization != null &&
                                                              productGetLastByProductOrganization.Result != null)
                                                          {
                                                              // The id is taken from the argument, not from the
                                                              // response; RelationTypeId, City, Distance and the
                                                              // other fields keep their defaults.
                                                              zeroResult =
                                                                  new OfferViewModel
                                                                      {
                                                                          ProductOrganizationId =
                                                                              productOrganizationId,
                                                                          Item =
                                                                              productGetLastByProductOrganization.
                                                                              Result.Item,
                                                                          Organization =
                                                                              productGetLastByProductOrganization.
                                                                              Result.Organization
                                                                      };
                                                          }
                                                          // Either the empty view model or the filled one;
                                                          // this factory never returns null.
                                                          return zeroResult;
                                                      }
                                                      catch (Exception ex)
                                                      {
                                                          // The full exception text, stack trace included, is
                                                          // logged before the exception is replaced.
                                                          logger.Error(ex.ToString());
                                                          // Callers see ApiEmptyResult instead of the original
                                                          // exception, whose details remain only in the log.
                                                          throw new ApiEmptyResult();
                                                      }
                                                  }, "OwnerService.ProductGetLastByProductOrganization",
                                              productOrganizationId);
        }


        /// <summary>
        /// Suggested products for one provision; City and Distance are always null because the
        /// request carries no position.
        /// </summary>
        public IList<OfferViewModel> GetProvisionDetails(Guid? provisionId, int? startFrom, int? endWith)
        {
            // Tokens are captured for the factory; the key arguments are provisionId and the range
            // only.
            string appToken = globalInfo.GetAppToken();
            string userToken = globalInfo.GetUserToken();
            // Starts true and is cleared only inside the factory, so it stays true when
            // GetFromCache returns without running it.
            bool loadedFromCache = true;
            var offerViewModels = cacheProvider.GetFromCache(() =>
            {
                // Reaching here means a cache miss, so events are raised inside and the replay
                // below is skipped.
                loadedFromCache = false;
                // Filled in response order and handed back from the factory.
                var result = new List<OfferViewModel>();
                // Covers the service call, the mapping and both event raises, so a handler's
                // exception also ends in the catch below.
                try
                {
                    // Sends the provision and an int? range, where GetProducts uses long?.
                    var suggestedProductsResponse =
                        ownerService.ProvisionSuggestedProductGetByProvision(appToken, userToken,
                                                                             new ProvisionSuggestedProductGetByProvisionRequest
                                                                             {
                                                                                 ProvisionId = provisionId,
                                                                                 StartFrom = startFrom,
                                                                                 EndWith = endWith
                                                                             });

                    // An empty list with no events is returned when the response or its
                    // SuggestedProducts is missing.
                    if (suggestedProductsResponse == null || suggestedProductsResponse.SuggestedProducts == null)
                        return result;

                    // With n suggested products, n OnItemReady events fire here in response order.
                    foreach (var item in suggestedProductsResponse.SuggestedProducts)
                    {
                        // ProvisionId and FoundDateTime are copied along with the two id fields;
                        // City and Distance are set to null explicitly.
                        var offerViewModel = new OfferViewModel
                        {
                            ProductOrganizationId = item.ProductOrganizationId,
                            RelationTypeId = item.RelationTypeId,
                            ProvisionId = item.ProvisionId,
                            FoundDateTime = item.FoundDateTime,
                            City = null,
                            Distance = null,
                        };

                        // Added before OnItemReady, so the event and the factory's list hold the
                        // same instance.
                        result.Add(offerViewModel);

                        // Handlers receive the instance stored in the factory's list, so changes
                        // they make to it show up in that list.
                        if (OnItemReady != null)
                            OnItemReady(this,
                                        new ItemReadyEventArgs
                                        {
                                            Item = offerViewModel
                                        });
                    }

                    // Fires once after the loop, with as many entries as the response listed.
                    if (OnItemsReady != null)
                    {
                        // Copies built from the response, separate from the instances in the
                        // returned list.
                        var results =
                        suggestedProductsResponse.SuggestedProducts.Select(
                            p =>
                            new OfferViewModel
                            {
                                ProductOrganizationId = p.ProductOrganizationId,
                                RelationTypeId = p.RelationTypeId,
                                ProvisionId = p.ProvisionId,
                                FoundDateTime = p.FoundDateTime,
                                City = null,
                                Distance = null
                            });
                        // One event with a new list; for five suggested products, Items holds five
                        // new OfferViewModel objects as object entries.
                        OnItemsReady(this,
                                     new ItemsReadyEventArgs
                                         {
                                             Items = results.ToList<object>()
                                         });
                    }

                    // Returned after both events, so handlers have run before GetFromCache
                    // receives this list.
                    return result;
                }
                catch
                {
                    // Any exception, including one thrown by a handler, passes on unchanged;
                    // events already raised for earlier items stay raised.
                    throw;
                }
            }, "OwnerService.ProvisionSuggestedProductGetByProvision", provisionId, startFrom, endWith);

            // On a cache hit both events are replayed from the cached list.
            if (loadedFromCache)
            {
                // Replay order matches the fresh path: one OnItemReady per cached item, then
                // OnItemsReady.
                foreach (var offerViewModel in offerViewModels)
                {
                    // The event field is read on each item, so subscription changes during the
                    // replay affect only later items.
                    if (OnItemReady != null)
                        OnItemReady(this,
                                    new ItemReadyEventArgs
                                    {
                                        Item = offerViewModel
                                    });
                }
                // Raised even when the cached list is empty, then with an empty Items list.
                if (OnItemsReady != null)
                {
                    // City and Distance come from the cached items, which were stored as null.
                    var results =
                        offerViewModels.Select(p =>
                                               new OfferViewModel
                                               {
                                                   ProductOrganizationId = p.ProductOrganizationId,
                                                   RelationTypeId = p.RelationTypeId,
                                                   ProvisionId = p.ProvisionId,
                                                   FoundDateTime = p.FoundDateTime,
                                                   City = p.City,
                                                   Distance = p.Distance
                                               });
                    // Handlers get a newly built List<object> of copies on every cached call.
                    OnItemsReady(this,
                                 new ItemsReadyEventArgs
                                 {
                                     Items = results.ToList<object>()
                                 });
                }
            }
            // Returned after any replay has finished, so all events of this call precede the
            // return.
            return offerViewModels;
        }



        /// <summary>
        /// Suggested products for the current owner; same caching and event order as
        /// GetProvisionDetails, keyed only by the range.
        /// </summary>
        public IList<OfferViewModel> GetSuggestedProducts(int? startFrom, int? endWith)
        {
            // Tokens are captured for the factory; userToken is also passed as the first key
            // argument below.
            string appToken = globalInfo.GetAppToken();
            string userToken = globalInfo.GetUserToken();
            // Cleared by the factory when it runs and tested after the lookup to decide on the
            // replay.
            bool loadedFromCache = true;
            // The key arguments are userToken and the range, so the same range, for example 0 to
            // 10, is looked up separately for each user token.
            var offerViewModels = cacheProvider.GetFromCache(() =>
            {
                // Cache miss: events are raised inside the factory, so the replay below does not
                // run.
                loadedFromCache = false;
                // Filled in response order and handed back from the factory.
                var result = new List<OfferViewModel>();
                // Covers the service call, the mapping and both event raises, so a handler's
                // exception also ends in the catch below.
                try
                {
                    // The request carries only the range; nothing in it names the owner beyond the
                    // tokens sent with the call.
                    var suggestedProductsResponse =
                        ownerService.ProvisionSuggestedProductGetByOwner(appToken, userToken,
                                                                         new ProvisionSuggestedProductGetByOwnerRequest
                                                                         {
                                                                             StartFrom = startFrom,
                                                                             EndWith = endWith
                                                                         });

                    // Missing response or list gives an empty result without events.
                    if (suggestedProductsResponse == null || suggestedProductsResponse.SuggestedProducts == null)
                        return result;

                    // With n suggested products, n OnItemReady events fire here in response order,
                    // before OnItemsReady.
                    foreach (var item in suggestedProductsResponse.SuggestedProducts)
                    {
                        // Same mapping as GetProvisionDetails: ProvisionId and FoundDateTime
                        // copied, City and Distance set to null.
                        var offerViewModel = new OfferViewModel
                        {
                            ProductOrganizationId = item.ProductOrganizationId,
                            RelationTypeId = item.RelationTypeId,
                            ProvisionId = item.ProvisionId,
                            FoundDateTime = item.FoundDateTime,
                            City = null,
                            Distance = null,
                        };

                        // Added before the event, so the handler and the factory's list share this
                        // instance.
                        result.Add(offerViewModel);

                        // Handlers get the very instance stored in the list, so changes they make
                        // to it carry over to it.
                        if (OnItemReady != null)
                            OnItemReady(this,
                                        new ItemReadyEventArgs
                                        {
                                            Item = offerViewModel
                                        });
                    }

                    // Checked once after the loop, so this event always follows the per-item
                    // events of the same response.
                    if (OnItemsReady != null)
                    {
                        // Fresh copies for OnItemsReady, not the instances added to the result
                        // list.
                        var results =
                        suggestedProductsResponse.SuggestedProducts.Select(
                            p =>
                            new OfferViewModel
                            {
                                ProductOrganizationId = p.ProductOrganizationId,
                                RelationTypeId = p.RelationTypeId,
                                ProvisionId = p.ProvisionId,
                                FoundDateTime = p.FoundDateTime,
                                City = null,
                                Distance = null
                            });
                        // Items is a List<object>; handlers must cast each entry back to
                        // OfferViewModel.
                        OnItemsReady(this,
                                     new ItemsReadyEventArgs
                                     {
                                         Items = results.ToList<object>()
                                     });
                    }

                    // Returned after both events, so handlers have finished before GetFromCache
                    // receives the list.
                    return result;
                }
                catch
                {
                    // Exceptions, including those from handlers, pass on unchanged, and events
                    // already raised stay raised.
                    throw;
                }
            }, "OwnerService.ProvisionSuggestedProductGetByOwner", userToken, startFrom, endWith);

            // Cache hit: both events replayed so subscribers see the same sequence as on a fresh
            // load.
            if (loadedFromCache)
            {
                // Replays one OnItemReady per cached item; an empty cached list raises none here.
                foreach (var offerViewModel in offerViewModels)
                {
                    // Read per item, so a handler added or removed mid-loop affects only the
                    // remaining items.
                    if (OnItemReady != null)
                        OnItemReady(this,
                                    new ItemReadyEventArgs
                                    {
                                        Item = offerViewModel
                                    });
                }
                // Raised after the per-item replay, with an empty Items list when the cached list
                // is empty.
                if (OnItemsReady != null)
                {
                    // Copies every field of the cached items, so City and Distance carry whatever
                    // the cached items hold.
                    var results =
                        offerViewModels.Select(p =>
                                               new OfferViewModel
                                               {
                                                   ProductOrganizationId = p.ProductOrganizationId,
                                                   RelationTypeId = p.RelationTypeId,
                                                   ProvisionId = p.ProvisionId,
                                                   FoundDateTime = p.FoundDateTime,
                                                   City = p.City,
                                                   Distance = p.Distance
                                               });
                    // A new List<object> is built for every cached call.
                    OnItemsReady(this,
                                 new ItemsReadyEventArgs
                                 {
                                     Items = results.ToList<object>()
                                 });
                }
            }
            // Returned after any replay has finished, so all events of this call come first.
            return offerViewModels;
        }

        /// <summary>
        /// Favourite products matching the search terms; only OnItemReady is raised, OnItemsReady
        /// never fires for this list.
        /// </summary>
        public IList<OfferViewModel> GetProductsFavorite(string searchTerms, long? startFrom, long? endWith)
        {
            // Null and empty terms share one query and one cache entry.
            searchTerms = searchTerms == string.Empty || searchTerms == null ? null : searchTerms;
            // Tokens are captured; userToken, the terms and the range are the key arguments below.
            string appToken = globalInfo.GetAppToken();
            string userToken = globalInfo.GetUserToken();
            // Cleared only if the factory runs, and read afterwards to choose whether to replay.
            bool loadedFromCache = true;
            var offerViewModels = cacheProvider.GetFromCache(() =>
                                                                 {
                                                                     // Set only when the cache misses; the replay below
                                                                     // depends on it.
                                                                     loadedFromCache = false;
                                                                     // Filled in response order with view models returned
                                                                     // by GetProduct.
                                                                     var result = new List<OfferViewModel>();
                                                                     // Covers the service call, every GetProduct call and
                                                                     // the event raises, so a failure in any of them ends
                                                                     // in the catch below.
                                                                     try
                                                                     {
                                                                         // Only the terms and the range are sent; no
                                                                         // coordinates are set on this request.
                                                                         var productGetByPositionResponse =
                                                                             ownerService.FavoriteProductGetByPosition(
                                                                                 appToken, userToken,
                                                                                 new FavoriteProductGetByPositionRequest
                                                                                 {
                                                                                     Query = searchTerms,
                                                                                     StartFrom = startFrom,
                                                                                     EndWith = endWith,
                                                                                 });

                                                                         // Missing response or id list yields an empty list
                                                                         // without events.
                                                                         if (productGetByPositionResponse == null ||
                                                                             productGetByPositionResponse.
                                                                                 ProductOrganizationIds == null)
                                                                             return result;

                                                                         // Each entry is passed as the product organisation
                                                                         // id to GetProduct.
                                                                         foreach (var item in productGetByPositionResponse.ProductOrganizationIds)
                                                                         {
                                                                             // One GetProduct call per id, each going through its
                                                                             // own cache entry, so a list of n ids can cost up to
                                                                             // n extra service calls on a miss.
                                                                             OfferViewModel offerViewModel = GetProduct(item);
                                                                             // The view model from GetProduct carries
                                                                             // ProductOrganizationId, Item and Organization, or
                                                                             // is empty when the service gave no result.
                                                                             result.Add(offerViewModel);

                                                                             // Raised after GetProduct returns for this id, so
                                                                             // with three ids the events arrive one by one,
                                                                             // interleaved with the nested lookups.
                                                                             if (OnItemReady != null)
                                                                                 OnItemReady(this,
                                                                                             new ItemReadyEventArgs
                                                                                                 {
                                                                                                     Item = offerViewModel
                                                                                                 });
                                                                         }

                                                                         // No OnItemsReady is raised on this path, matching
                                                                         // the replay below.
                                                                         return result;
                                                                     }
                                                                     catch (Exception ex)
                                                                     {
                                                                         // Logs through Log with an "ERROR" level; an
                                                                         // ApiEmptyResult thrown by GetProduct is logged
                                                                         // again here after GetProduct logged its cause.
                                                                         logger.Log(ex.ToString(), "ERROR");
                                                                         // Any failure, including one from a handler or from
                                                                         // GetProduct, is replaced by a new ApiEmptyResult;
                                                                         // events already raised for earlier ids stay raised.
                                                                         throw new ApiEmptyResult();
                                                                     }
                                                                 }, "OwnerService.FavoriteProductGetByPosition", userToken, searchTerms, startFrom, endWith);

            // Cache hit: only per-item events are replayed, matching the fresh path.
            if (loadedFromCache)
            {
                // With a cached list of n items, n OnItemReady events fire here and nothing else.
                foreach (var offerViewModel in offerViewModels)
                {
                    // The event field is read on each item, so subscription changes mid-loop
                    // affect only later items.
                    if (OnItemReady != null)
                        OnItemReady(this,
                                    new ItemReadyEventArgs
                                        {
                                            Item = offerViewModel
                                        });
                }
            }
            // Returned after the replay, so handlers have run before the caller receives the list.
            return offerViewModels;
        }

        /// <summary>
        /// Product organisations of one organisation; each view model carries only its id, and only
        /// OnItemReady is raised.
        /// </summary>
        public IList<OfferViewModel> GetProductsOfOrganization(Guid? organizationId, string searchTerms, long? startFrom,
                                                               long? endWith)
        {
            // Null and empty terms are treated alike, also in the cache key.
            searchTerms = searchTerms == string.Empty || searchTerms == null ? null : searchTerms;
            // Tokens are captured for the factory; neither is among the key arguments below.
            string appToken = globalInfo.GetAppToken();
            string userToken = globalInfo.GetUserToken();
            // Cleared only if the factory runs, which is when events are raised inside it.
            bool loadedFromCache = true;
            // Key arguments are organizationId, the terms and the range under the label
            // "OwnerService.ProductGet".
            var offerViewModels = cacheProvider.GetFromCache(() =>
                                                                 {
                                                                     // Cache miss marker; events raised inside are not
                                                                     // repeated afterwards.
                                                                     loadedFromCache = false;
                                                                     // Filled in response order and handed back from the
                                                                     // factory.
                                                                     var result = new List<OfferViewModel>();
                                                                     // Covers the service call, the mapping and the event
                                                                     // raises, so a handler's exception also ends in the
                                                                     // catch below.
                                                                     try
                                                                     {
                                                                         // Sends the organisation id, the terms and the
                                                                         // range.
                                                                         var productGetByOrganizationResponse =
                                                                             ownerService.ProductGetByOrganization(
                                                                                 appToken, userToken,
                                                                                 new ProductOrganizationGetByOrganizationRequest
                                                                                     {
                                                                                         OrganizationId = organizationId,
                                                                                         Query = searchTerms,
                                                                                         StartFrom = startFrom,
                                                                                         EndWith = endWith,
                                                                                     });

                                                                         // Missing response or id list gives an empty list
                                                                         // without events.
                                                                         if (productGetByOrganizationResponse == null ||
                                                                             productGetByOrganizationResponse.
                                                                                 ProductOrganizationIds == null)
                                                                             return result;

                                                                         // Each plain id becomes one view model, in response
                                                                         // order.
                                                                         foreach (var item in
                                                                             productGetByOrganizationResponse.
                                                                                 ProductOrganizationIds)
                                                                         {
                                                                             // The response holds bare ids here, so every other
                                                                             // field stays at its default.
                                                                             var offerViewModel = new OfferViewModel
                                                                             {
                                                                                 ProductOrganizationId = item,
                                                                             };
                                                                             // Added before the event, so handler and list share
                                                                             // this instance.
                                                                             result.Add(offerViewModel);

                                                                             // One event per id; with four ids, four events fire
                                                                             // and no OnItemsReady follows.
                                                                             if (OnItemReady != null)
                                                                                 OnItemReady(this,
                                                                                             new ItemReadyEventArgs
                                                                                                 {
                                                                                                     Item = offerViewModel
                                                                                                 });
                                                                         }

                                                                         // Returned after all per-item events have been
                                                                         // raised.
                                                                         return result;
                                                                     }
                                                                     catch (Exception)
                                                                     {
                                                                         // The original exception is dropped without logging;
                                                                         // callers see only ApiEmptyResult.
                                                                         throw new ApiEmptyResult();
                                                                     }
                                                                 }, "OwnerService.ProductGet", organizationId, searchTerms,
                                                             startFrom, endWith);

            // Cache hit: per-item events are replayed from the cached list.
            if (loadedFromCache)
            {
                // Replays one OnItemReady per cached item; an empty cached list raises nothing.
                foreach (var offerViewModel in offerViewModels)
                {
                    // Read per item, so a handler added or removed during the loop affects only
                    // later items.
                    if (OnItemReady != null)
                        OnItemReady(this,
                                    new ItemReadyEventArgs
                                        {
                                            Item = offerViewModel
                                        });
                }
            }
            // Returned after any replay, so all events of this call precede the return.
            return offerViewModels;
        }
    }
}
