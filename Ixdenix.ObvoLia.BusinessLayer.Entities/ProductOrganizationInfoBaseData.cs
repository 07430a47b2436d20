/*
 * Descriptive details of one product-organization link: brand, name, description, tags, web link,
 * a global purpose id and the last modification time.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationInfoBaseData
    {
        [DataMember]
        public Guid? Id { get; set; }

        [DataMember]
        public Guid? ProductOrganizationId { get; set; }

        [DataMember]
        public Guid? GlobalPurposeId { get; set; }

        [DataMember]
        public string Brand { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Desc { get; set; }

        [DataMember]
        public string Tags { get; set; }

        [DataMember]
        public string WebLink { get; set; }

        [DataMember]
        public DateTime? LastModifiedDate { get; set; }

        /// <summary>
        /// Separate from the PublishStateId on ProductOrganizationBaseData; nothing here keeps the
        /// two in step.
        /// </summary>
        [DataMember]
        public ProductPublishStateBaseData? PublishStateId { get; set; }
    }
}
