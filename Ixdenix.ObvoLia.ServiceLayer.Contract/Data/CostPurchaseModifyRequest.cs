/*
 * Request pairing a PurchaseBaseData with a single CostBaseData, unlike the create request, which
 * takes an array of costs.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class CostPurchaseModifyRequest
    {
        [DataMember]
        public PurchaseBaseData Purchase { get; set; }

        [DataMember]
        public CostBaseData Cost { get; set; }
    }
}
