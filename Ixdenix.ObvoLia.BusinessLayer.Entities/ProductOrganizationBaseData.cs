/*
 * Links a product to an organization with its own id, a publish state and an Order value; info,
 * photo and price rows refer to it through ProductOrganizationId.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationBaseData
    {
        [DataMember]
        public Guid? Id { get; set; }

        [DataMember]
        public Guid? ProductId { get; set; }

        [DataMember]
        public Guid? OrganizationId { get; set; }

        [DataMember]
        public ProductPublishStateBaseData? PublishStateId { get; set; }

        [DataMember]
        public int? Order { get; set; }
    }
}
