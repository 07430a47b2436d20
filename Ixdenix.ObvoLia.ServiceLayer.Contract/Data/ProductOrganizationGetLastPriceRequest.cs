/*
 * Request message that holds a single optional ProductOrganizationId, which may arrive null.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
	[DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationGetLastPriceRequest
    {
        [DataMember]
        public System.Guid? ProductOrganizationId { get; set; }
    }
}
