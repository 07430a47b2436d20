/*
 * Serializable provision record for an owner: type, description, an optional product-organization
 * link, timestamps for the last change and for suggested products, and whether a notification is
 * present.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionBaseData
    {
        [DataMember]
        public Guid? Id { get; set; }

        [DataMember]
        public Guid? OwnerId { get; set; }

        [DataMember]
        public ProvisionType? TypeId { get; set; }

        [DataMember]
        public string Desc { get; set; }

        [DataMember]
        public Guid? ProductOrganizationId { get; set; }

        [DataMember]
        public DateTime? SuggestedProductsUpdatedDateTime { get; set; }

        [DataMember]
        public DateTime? CreateModifyDateTime { get; set; }

        /// <summary>
        /// Nullable bool, so unset stays distinct from false.
        /// </summary>
        [DataMember]
        public bool? NotificationPresent { get; set; }
    }
}
