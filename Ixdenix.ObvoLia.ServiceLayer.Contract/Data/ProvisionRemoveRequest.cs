/*
 * Request message with a non-nullable ProvisionId, so a value is always serialized.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionRemoveRequest
    {
        [DataMember]
        public System.Guid ProvisionId { get; set; }
    }
}
