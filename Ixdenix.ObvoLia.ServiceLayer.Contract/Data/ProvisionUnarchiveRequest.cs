/*
 * Request message that holds one optional ProvisionId, the same shape as ProvisionArchiveRequest.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionUnarchiveRequest
    {
        [DataMember]
        public System.Guid? ProvisionId { get; set; }
    }
}
