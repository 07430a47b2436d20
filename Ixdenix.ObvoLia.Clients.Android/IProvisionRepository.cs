/*
 * Declares the shopping-list operations that ProvisionRepository implements: lookups by nullable
 * id or by optional type, creation from text and an optional type, and deleting, archiving or
 * unarchiving by id, with OnItemReady for loaded items.
 */
using System;
using System.Collections.Generic;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.Clients.Android
{
    /// <summary>
    /// Shopping list reads and changes; the changes reset the cached list.
    /// </summary>
    public interface IProvisionRepository
    {
        event OnItemReadyEventHandler OnItemReady;
       
        ProvisionViewModel GetProvisionById(Guid? provisionId);
        IList<ProvisionViewModel> GetProvisions(ProvisionType? provisionType = null);
        void CreateProvision(string payload, ProvisionType? type);
        void DeleteProvision(Guid? provisionId);
        void ArchiveProvision(Guid? provisionId);
        void ProvisionUnarchive(Guid? provisionId);
    }
}
