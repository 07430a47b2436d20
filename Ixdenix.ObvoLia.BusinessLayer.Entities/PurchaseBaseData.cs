/*
 * Serializable purchase by an owner at an organization: date, total price and its description,
 * info text, a LocalId and a state; attachments point back here through PurchaseId.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseBaseData
    {
        [DataMember]
        public Guid? Id { get; set; }

        [DataMember]
        public Guid? OwnerId { get; set; }

        [DataMember]
        public DateTime? Date { get; set; }

        [DataMember]
        public decimal? TotalPrice { get; set; }

        [DataMember]
        public string TotalDesc { get; set; }

        [DataMember]
        public string Info { get; set; }

        /// <summary>
        /// LocalId is a string kept apart from the Guid Id.
        /// </summary>
        [DataMember]
        public string LocalId { get; set; }

        [DataMember]
        public Guid? OrganizationId { get; set; }

        [DataMember]
        public PurchaseStateType? StateId { get; set; }
    }
}
