/*
 * Response message that lists nullable Guids, so the list and each entry in ProductOrganizationIds
 * may be null.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
	[DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationGetCatalogResponse
    {
        [DataMember]
        public List<System.Guid?> ProductOrganizationIds { get; set; }
    }
}
