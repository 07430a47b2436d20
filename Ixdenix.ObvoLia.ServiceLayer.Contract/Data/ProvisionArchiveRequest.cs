/*
 * Request message that names one provision by an optional ProvisionId Guid.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionArchiveRequest
    {
        [DataMember]
        public System.Guid? ProvisionId { get; set; }
    }
}
