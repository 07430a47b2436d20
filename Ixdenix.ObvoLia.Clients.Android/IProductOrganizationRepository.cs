/*
 * Contract for reading offers: by search terms with an optional position, by single id, by
 * provision, as suggestions, as favorites and per organization, with lists bounded by optional
 * start and end indexes. OnItemReady and OnItemsReady give callers single items or lists as they
 * become ready.
 */
using System;
using System.Collections.Generic;

namespace Ixdenix.ObvoLia.Clients.Android
{
  public interface IProductOrganizationRepository
  {
    event OnItemReadyEventHandler OnItemReady;
    event OnItemsReadyEventHandler OnItemsReady;
 
    IList<OfferViewModel> GetProducts(string searchTerms, long? start, long? end, decimal? positionLat, decimal? positionLng);
    OfferViewModel GetProduct(Guid? productOrganizationId);
    IList<OfferViewModel> GetProvisionDetails(Guid? provisionId, int? startFrom, int? endWith);
    IList<OfferViewModel> GetSuggestedProducts(int? startFrom, int? endWith);
    IList<OfferViewModel> GetProductsFavorite(string searchTerms, long? startFrom, long? endWith);
    IList<OfferViewModel> GetProductsOfOrganization(Guid? organizationId, string searchTerms, long? startFrom, long? endWith);
  }
}
