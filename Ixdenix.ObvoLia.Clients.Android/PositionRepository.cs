/*
 * Records the device position against the signed-in user by calling the owner service with the app
 * and user tokens from IGlobalInfo. Each position is sent as a purchase-type position, and nothing
 * is cached or returned.
 */
using System;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;
using Ixdenix.ObvoLia.ServiceLayer.Sdk;
using Ixdenix.Api.ServiceLayer.Sdk;
using Ixdenix.Ccl.Http;

namespace Ixdenix.ObvoLia.Clients.Android
{
    public class PositionRepository : IPositionRepository
    {
        private readonly ICacheProvider cacheProvider;
        private readonly IGlobalInfo globalInfo;
        private readonly IOwnerService ownerService;
        public event OnItemReadyEventHandler OnItemReady;
        public event OnItemsReadyEventHandler OnItemsReady;

        /// <summary>
        /// Builds its own dependencies. Each CacheProvider has a 1440-minute (24-hour) ttl, and
        /// because the cache store is static, both instances share the same entries.
        /// </summary>
        public PositionRepository()
            : this(new OwnerService(new ObvoLiaStartupServiceProvider(new CacheProvider(TimeSpan.FromMinutes(1440)), new GlobalInfo()), new ApiClient()), new CacheProvider(TimeSpan.FromMinutes(1440)), new GlobalInfo())
        {
        }

        public PositionRepository(IOwnerService ownerServie, ICacheProvider cacheProvider, IGlobalInfo globalInfo)
        {
            this.cacheProvider = cacheProvider;
            this.globalInfo = globalInfo;
            ownerService = ownerServie;
        }

        /// <summary>
        /// Tokens are read on every call, so a login or logout in between takes effect right away.
        /// </summary>
        public void PositionCreate(decimal? lat, decimal? lng)
        {
            var appToken = globalInfo.GetAppToken();
            var userToken = globalInfo.GetUserToken();
            ownerService.PositionCreate(appToken, userToken, new PositionCreateRequest()
            {
                Lat = lat,
                Lng = lng,
                TypeId = PositionTypeBaseData.PURCHASE,
            } );
        }
    }
}
