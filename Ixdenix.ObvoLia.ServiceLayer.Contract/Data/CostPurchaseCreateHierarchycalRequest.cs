/*
 * Request bundling a purchase, its cost array, a current and a next purpose, and arrays of next
 * owners and next cost movements into one message, so a single call carries the whole set.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class CostPurchaseCreateHierarchycalRequest
    {
        [DataMember]
        public PurchaseBaseData Purchase { get; set; }

        [DataMember]
        public CostBaseData[] Costs { get; set; }

        [DataMember]
        public PurposeBaseData CurrentPurpose { get; set; }

        [DataMember]
        public PurposeBaseData NextPurpose { get; set; }

        [DataMember]
        public Owner[] NextOwners { get; set; }

        [DataMember]
        public CostMovementBaseData[] NextMovements { get; set; }
    }
}
