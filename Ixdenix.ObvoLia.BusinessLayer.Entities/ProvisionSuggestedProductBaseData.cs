/*
 * One product-organization suggested for a provision, with a relation type, description,
 * expiration, the time it was found, and flags for seen, selected and notified on mobile and on
 * site.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionSuggestedProductBaseData
    {
        [DataMember]
        public Guid? Id { get; set; }

        [DataMember]
        public Guid? ProvisionId { get; set; }

        [DataMember]
        public Guid? ProductOrganizationId { get; set; }

        [DataMember]
        public SuggestedProductRelationType? RelationTypeId { get; set; }

        [DataMember]
        public string Desc { get; set; }

        [DataMember]
        public DateTime? SuggestionExpirationDate { get; set; }

        /// <summary>
        /// Each flag is a nullable bool, so null, true and false are three distinct states.
        /// </summary>
        [DataMember]
        public bool? Seen { get; set; }

        [DataMember]
        public bool? Selected { get; set; }

        [DataMember]
        public bool? MobileNotified { get; set; }

        [DataMember]
        public bool? SiteNotified { get; set; }

        [DataMember]
        public DateTime? FoundDateTime { get; set; }
    }
}
