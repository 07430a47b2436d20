/*
 * Contract for reading purchases by optional date range and index window, or one purchase by id.
 */
using System;
using System.Collections.Generic;

namespace Ixdenix.ObvoLia.Clients.Android
{
    public interface IPurchaseRepository
    {
        event OnItemReadyEventHandler OnItemReady;
       
        List<PurchaseViewModel> GetPurchases(DateTime? dateFrom, DateTime? dateTo, long? startFrom, long? endWith);
        PurchaseViewModel GetPurchaseById(Guid? purchaseId);
    }
}
