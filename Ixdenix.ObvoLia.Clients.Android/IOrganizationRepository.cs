/*
 * Contract for reading one organization by id, or search-filtered, start/end-bounded pages of all
 * or favorite organizations; OnItemReady announces single items.
 */
using System;
using System.Collections.Generic;
namespace Ixdenix.ObvoLia.Clients.Android
{
    public interface IOrganizationRepository
    {
        event OnItemReadyEventHandler OnItemReady;

        OrganizationViewModel GetOrganization(Guid? organizationId);
        IList<OrganizationViewModel> GetOrganizations(string searchTerms, long? start, long? end);
        IList<OrganizationViewModel> GetOrganizationFavorites(string searchTerms, long? start, long? end);
    }
}
