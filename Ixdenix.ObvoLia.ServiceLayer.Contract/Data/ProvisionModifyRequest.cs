/*
 * Request message that wraps a ProvisionContract, the same payload that ProvisionCreateRequest
 * carries.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionModifyRequest
    {
        [DataMember]
        public ProvisionContract Provision { get; set; }
    }
}
