/*
 * One photo of a product-organization link: the file id, its X and Y offsets and a photo type.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationPhotoBaseData
    {
        [DataMember]
        public Guid? Id { get; set; }

        [DataMember]
        public Guid? ProductOrganizationId { get; set; }

        [DataMember]
        public Guid? FileId { get; set; }

        /// <summary>
        /// Offsets are nullable here, unlike the int offsets on OrganizationEntity.
        /// </summary>
        [DataMember]
        public int? FileXOffset { get; set; }

        [DataMember]
        public int? FileYOffset { get; set; }

        [DataMember]
        public ProductPhotoTypeBaseData? PhotoTypeId { get; set; }
    }
}
