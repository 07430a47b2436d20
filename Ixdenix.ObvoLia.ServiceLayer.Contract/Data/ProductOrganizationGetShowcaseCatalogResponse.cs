/*
 * Response message that lists nullable Guids under DefaultProductOrganizationIds, where any entry
 * and the list itself may be null.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
	[DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationGetShowcaseCatalogResponse
    {
        [DataMember]
        public List<System.Guid?> DefaultProductOrganizationIds { get; set; }
    }
}
