/*
 * Loads organizations from the owner service and keeps the results in a cache provider, keyed by a
 * method name plus the call's arguments. The list methods fetch one page of ids, then load each
 * organization through GetOrganization, so every organization is also cached on its own.
 * OnItemReady fires for each organization in a list whether the list came from the network or from
 * the cache, so subscribers can show items one at a time. The default constructor builds its own
 * service stack with a 24-hour cache.
 */
using System;
using System.Collections.Generic;
using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;
using Ixdenix.ObvoLia.ServiceLayer.Sdk;
using System.Linq;
using Ixdenix.Ccl.Http;
using Ixdenix.Api.ServiceLayer.Sdk;

namespace Ixdenix.ObvoLia.Clients.Android
{
	public class OrganizationRepository : IOrganizationRepository
	{
		readonly ICacheProvider cacheProvider;
		readonly IGlobalInfo globalInfo;
		readonly IOwnerService ownerService;

		public event OnItemReadyEventHandler OnItemReady;

		/// <summary>
		/// The service's startup provider gets its own CacheProvider instance, separate from the
		/// one this repository stores.
		/// </summary>
		public OrganizationRepository()
			: this(new OwnerService(new ObvoLiaStartupServiceProvider(new CacheProvider(TimeSpan.FromHours(24)), new GlobalInfo()), new ApiClient()), 
			new CacheProvider(TimeSpan.FromHours(24)), new GlobalInfo())
		{
		}
		public OrganizationRepository(IOwnerService ownerServie, ICacheProvider cacheProvider, IGlobalInfo globalInfo)
		{
			this.cacheProvider = cacheProvider;
			this.globalInfo = globalInfo;
			this.ownerService = ownerServie;
		}
		/// <summary>
		/// Tokens are read on every call, before the cache lookup. The key is the method name plus
		/// the organization id. A null response or result gives an empty view model with no
		/// OrganizationId set, not null.
		/// </summary>
		public OrganizationViewModel GetOrganization(Guid? organizationId)
		{
			var appToken = globalInfo.GetAppToken();
			var userToken = globalInfo.GetUserToken();
			return cacheProvider.GetFromCache(() =>
			{
				OrganizationViewModel result = new OrganizationViewModel(); 
				try
				{
					var response = ownerService.OrganizationGetById(appToken, userToken, 
						new OrganizationGetByIdRequest { OrganizationId = organizationId });

					if (response != null && response.Result != null)
					{
						result = new OrganizationViewModel() { OrganizationId = organizationId, Organization = response.Result };
					}
					return result;
				}
				catch
				{
					throw;
				}
				
			}, "OwnerService.OrganizationGetById", organizationId);
		}
		public IList<OrganizationViewModel> GetOrganizations(string searchTerms, long? startFrom, long? endWith)
		{
			// Empty and null search terms are both turned into null, so they share one cache entry
			// and send the same query.
			searchTerms = (searchTerms == string.Empty || searchTerms == null)  ? null : searchTerms;
			var appToken = globalInfo.GetAppToken();
			var userToken = globalInfo.GetUserToken();
			// Stays true only if the cache provider never ran the factory, meaning the list came
			// from the cache.
			var loadedFromCache = true;
			var result = cacheProvider.GetFromCache(() =>
			{
				loadedFromCache = false; //this is fetched from network
				List<OrganizationViewModel> organizations = new List<OrganizationViewModel>();
				try
				{

					// On a cache miss, startFrom and endWith must have values, because .Value on a
					// null one throws; both are cast to int for the request.
					var entities = ownerService.OrganizationGetIdsByPosition(appToken, userToken,
						new OrganizationGetIdsByPositionRequest
						{
							Query = searchTerms,
							StartFrom = (int) startFrom.Value,
							EndWith = (int) endWith.Value,
							City = null,
							Lat = null,
							Lng = null
						});
					// A missing response or id list gives an empty list.
					if (entities == null || entities.Organizations == null)
					{
						 return organizations;
					}
					// Each id goes through the cached GetOrganization, and subscribers get each
					// item as soon as it loads.
					foreach (var organizationId in entities.Organizations)
					{
						var organizationVm = GetOrganization(organizationId);
						organizations.Add(organizationVm);
						if (OnItemReady != null)
						{
							this.OnItemReady(this, new ItemReadyEventArgs { Item = organizationVm });
						}
					}
					return organizations;
				}
				catch
				{
					throw;
				}
			}, "OwnerService.OrganizationGetByPosition", searchTerms, startFrom, endWith);

			// A cache hit never ran the loop above, so the events are raised here afterwards, in
			// list order.
			if (loadedFromCache)
			{
				foreach (var organization in result)
				{
					if (OnItemReady != null)
					{
						this.OnItemReady(this, new ItemReadyEventArgs { Item = organization });
					}
				}
			}
			return result;
		}

		public IList<OrganizationViewModel> GetOrganizationFavorites(string searchTerms, long? startFrom, long? endWith)
		{
			searchTerms = (searchTerms == string.Empty || searchTerms == null)  ? null : searchTerms;
			var appToken = globalInfo.GetAppToken();
			var userToken = globalInfo.GetUserToken();
			var loadedFromCache = true;
			var result = cacheProvider.GetFromCache(() =>
			{
				loadedFromCache = false; // this is fetched from network.

				List<OrganizationViewModel> organizations = new List<OrganizationViewModel>();
				try
				{
					// Same flow as GetOrganizations, but over the user's favorites. The cache key
					// includes the user token, so each user gets only their own favorites.
					var entities = ownerService.FavoriteOrganizationGetIds(appToken, userToken, new FavoriteOrganizationGetIdsRequest
					{
						Query = searchTerms,
						StartFrom = (int) startFrom.Value,
						EndWith = (int) endWith.Value,
					});
					if (entities == null || entities.Organizations == null)
					{
						return organizations;
					}
					foreach (var organizationId in entities.Organizations)
					{
						var organizationVm = GetOrganization(organizationId);
						organizations.Add(organizationVm);
						if (OnItemReady != null)
						{
							this.OnItemReady(this, new ItemReadyEventArgs { Item = organizationVm });
						}
					}
					return organizations;
				}
				catch
				{
					throw;
				}
			}, "OwnerService.FavoriteOrganizationGetIds", userToken, searchTerms, startFrom, endWith);

			// As in GetOrganizations, a cache hit replays OnItemReady for each stored
			// organization.
			if (loadedFromCache)
			{
				foreach (var organization in result)
				{
					if (OnItemReady != null)
					{
						this.OnItemReady(this, new ItemReadyEventArgs { Item = organization });
					}
				}
			}
			return result;
		}
	}
}
