/*
 * Request message that combines an OrganizationEntity with a complete ProductItem, where
 * ProductOrganizationModifyRequest pairs the ProductItem with a ProductOrganizationId Guid
 * instead.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
	[DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationModifyByIdsRequest
    {
        [DataMember]
        public OrganizationEntity Organization { get; set; }
        [DataMember]
        public ProductItem ProductItem { get; set; }
    }
}
