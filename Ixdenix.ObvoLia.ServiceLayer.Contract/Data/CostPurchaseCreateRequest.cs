/*
 * Request pairing one PurchaseBaseData with an array of CostBaseData; the hierarchical variant
 * adds purpose, owner and movement members to this pair.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class CostPurchaseCreateRequest
    {
        [DataMember]
        public PurchaseBaseData Purchase { get; set; }

        [DataMember]
        public CostBaseData[] Costs { get; set; }

    }
}
