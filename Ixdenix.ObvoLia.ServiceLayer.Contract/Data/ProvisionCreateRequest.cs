/*
 * Request message that wraps a ProvisionContract, the same payload that ProvisionModifyRequest
 * carries.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionCreateRequest
    {
        [DataMember]
        public ProvisionContract Provision { get; set; }
    }
}
