/*
 * Request message with two optional Guids, an OrganizationId and a DefaultProductOrganizationId,
 * either of which may be sent null.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
	[DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationGetShowcaseCatalogItemRequest
    {
        [DataMember]
        public System.Guid? OrganizationId { get; set; }

        [DataMember]
        public System.Guid? DefaultProductOrganizationId { get; set; }
    }
}
