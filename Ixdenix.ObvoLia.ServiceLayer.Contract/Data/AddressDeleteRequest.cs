/*
 * Carries one AddressBaseData as its only member, the same shape as the create and modify
 * requests.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class AddressDeleteRequest
    {
        [DataMember]
        public AddressBaseData Address { get; set; }
    }
}
