/*
 * Response message whose ProvisionId is a non-nullable Guid, so a value is always serialized.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionCreateResponse
    {
        [DataMember]
        public System.Guid ProvisionId { get; set; }
    }

}
