/*
 * Request message that pairs an optional ProvisionSuggestedProductId with a nullable Selected
 * flag, which can be true, false or absent.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
	[DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionSuggestedProductSetSelectedRequest
    {
        [DataMember]
        public System.Guid? ProvisionSuggestedProductId { get; set; }

        [DataMember]
        public bool? Selected { get; set; }
    }
}
