/*
 * Plain holder for a nullable PurchaseId, with no data contract attributes.
 */
using System;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    public class NewOrderContract
    {
        public Guid? PurchaseId { get; set; }
    }
}
