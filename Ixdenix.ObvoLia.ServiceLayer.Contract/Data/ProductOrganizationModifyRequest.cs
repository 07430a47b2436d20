/*
 * Request message that pairs an optional ProductOrganizationId with the complete ProductItem sent
 * alongside it; either may be unset.
 */
using System.Runtime.Serialization;
namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
	[DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationModifyRequest
    {
        [DataMember]
        public System.Guid? ProductOrganizationId { get; set; }

        [DataMember]
        public ProductItem ProductItem { get; set; }

    }
}
