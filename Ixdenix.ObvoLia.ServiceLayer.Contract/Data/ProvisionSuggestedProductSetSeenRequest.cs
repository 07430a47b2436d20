/*
 * Request message that pairs an optional ProvisionId with a nullable Seen flag, so Seen can be
 * true, false or absent.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
	[DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionSuggestedProductSetSeenRequest
    {

        [DataMember]
        public System.Guid? ProvisionId { get; set; }

        [DataMember]
        public bool? Seen { get; set; }
    }
}
