/*
 * Wraps the notification service for the Android client. RegisterToken sends the device's push
 * registration straight to the service, while GetNotifications loads a page of notifications
 * through the shared cache provider. Both read the app and user tokens from IGlobalInfo at call
 * time. GetNotifications raises OnItemReady for each item and OnItemsReady for the page, both
 * after a fresh fetch and after a cache hit, and uses a captured flag to tell the two apart.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Ixdenix.ObvoLia.ServiceLayer.Sdk;
using Ixdenix.Api.ServiceLayer.Sdk;
using Ixdenix.Ccl.Http;
using Ixdenix.Notification.BusinessLayer.Entities;
using Ixdenix.Notification.ServiceLayer.Contract;
using Ixdenix.Notification.ServiceLayer.Sdk;

namespace Ixdenix.ObvoLia.Clients.Android
{
    /// <summary>
    /// Registers the device for push and lists notifications, raising events per item and for the
    /// whole list.
    /// </summary>
    public class NotificationRepository : INotificationRepository
    {
        private readonly ICacheProvider cacheProvider;
        private readonly INotificationService notificationService;
        private readonly IGlobalInfo globalInfo;
        public event OnItemReadyEventHandler OnItemReady;
        public event OnItemsReadyEventHandler OnItemsReady;

        /// <summary>
        /// Builds its own dependencies: the service gets its own startup provider with a second
        /// 24-hour (1440-minute) CacheProvider and GlobalInfo, separate instances from the ones
        /// this repository keeps.
        /// </summary>
        public NotificationRepository() : this(new NotificationService(new ObvoLiaStartupServiceProvider(new CacheProvider(TimeSpan.FromMinutes(1440)), new GlobalInfo()), 
            new ApiClient()), new CacheProvider(TimeSpan.FromMinutes(1440)), new GlobalInfo())
        {
        }

        public NotificationRepository(INotificationService notificationService, ICacheProvider cacheProvider, IGlobalInfo globalInfo)
        {
            this.cacheProvider = cacheProvider;
            this.globalInfo = globalInfo;
            this.notificationService = notificationService;
        }

        /// <summary>
        /// Registration bypasses the cache and always reaches the service.
        /// </summary>
        public void RegisterToken(string deviceId, string registrationId)
        {
            var appToken = globalInfo.GetAppToken();
            var userToken = globalInfo.GetUserToken();

            // Sends the token with the Android delivery type, and any exception from the service
            // propagates to the caller.
            notificationService.NotificationTokenRegister(appToken, userToken, new NotificationTokenRegisterRequest()
            {
                Device = deviceId,
                Token = registrationId,
                TokenType = NotificationDeliveryType.Android,
            });
        }

        /// <summary>
        /// The cache key pairs the user token with the two indexes, for example indexes 0 and 10 give
        /// "NotificationService.NotificationGetList_" + the user token + "_0_10".
        /// </summary>
        public IList<NotificationViewModel> GetNotifications(int? startIndex, int? endIndex)
        {
            var appToken = globalInfo.GetAppToken();
            var userToken = globalInfo.GetUserToken();

            // Cleared only inside the loader; with CacheProvider the loader runs synchronously
            // inside GetFromCache, so the flag is settled by the time the check below reads it.
            var loadedFromCache = true;
            var items = cacheProvider.GetFromCache(() =>
            {
                loadedFromCache = false;
                var list = new List<NotificationViewModel>();

                try
                {
                    var result = notificationService.NotificationGetList(appToken, userToken, new NotificationGetListRequest()
                    {
                        NotificationDeliveryType = NotificationDeliveryType.Android,
                        StartIndex = startIndex,
                        EndIndex = endIndex
                    });

                    // A missing response or list returns an empty list, and that empty list is
                    // cached under this key like any other page.
                    if (result == null || result.NotificationList == null)
                        return list;

                    foreach (var item in result.NotificationList)
                    {
                        var notificationModel = new NotificationViewModel
                        {
                            NotificationId = item.NotificationId,
                            Notification = item,
                        };
                        list.Add(notificationModel);

                        // Raised for each item while the loader is still running, before the page
                        // is stored in the cache.
                        if (OnItemReady != null)
                            OnItemReady(this, new ItemReadyEventArgs { Item = notificationModel });
                    }

                    // Builds fresh view models, so listeners get different objects from those in
                    // the returned list.
                    if (OnItemsReady != null)
                    {                       
                        var viewModels = result.NotificationList.Select(n => new NotificationViewModel { NotificationId = n.NotificationId, Notification = n, })
                                                       .Cast<object>();
                        OnItemsReady(this, new ItemsReadyEventArgs { Items = viewModels.ToList() });
                    }

                    return list;
                }
                catch 
                {
                    // Rethrows the exception unchanged; the cache provider then drops the pending
                    // key and stores nothing, though items already announced stay announced.
                    throw;
                }

            }, "NotificationService.NotificationGetList", new object[] {  userToken, startIndex, endIndex});


            // A cache hit raises the same two events as a fetch, and OnItemReady gets the cached
            // view model objects themselves.
            if (loadedFromCache)
            {
                foreach (var item in items)
                {
                    if (OnItemReady != null)
                        OnItemReady(this, new ItemReadyEventArgs { Item = item });
                }

                // Replays OnItemsReady for cached data so pages load the same way offline.
                if (OnItemsReady != null)
                {
                
                    var viewModels = items.Select(n => new NotificationViewModel { NotificationId = n.NotificationId, Notification = n.Notification})
                                                       .Cast<object>();
                    OnItemsReady(this, new ItemsReadyEventArgs { Items = viewModels.ToList() });
                }
            }        

            // With CacheProvider this is the same list instance the cache holds, so changes the
            // caller makes to it show up in later cache hits.
            return items;
        }
    }
}
