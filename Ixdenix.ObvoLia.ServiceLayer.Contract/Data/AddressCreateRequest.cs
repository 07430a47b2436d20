/*
 * Carries one AddressBaseData as the only member of a data contract in the Ixdenix.DataContract
 * namespace.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class AddressCreateRequest
    {
        [DataMember]
        public AddressBaseData Address { get; set; }
    }
}
