/*
 * Pairs a business-layer PurchaseBaseData record with a CostBaseData record held under the member
 * name FirsCostItem; either may be null.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseData
    {
        [DataMember]
        public PurchaseBaseData PurchaseItem { get; set; }

        [DataMember]
        public CostBaseData FirsCostItem { get; set; }
    }
}
