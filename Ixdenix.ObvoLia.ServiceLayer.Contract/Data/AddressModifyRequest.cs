/*
 * Serializes a single AddressBaseData under the Ixdenix.DataContract namespace, with the address
 * as its only member.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class AddressModifyRequest
    {
        [DataMember]
        public AddressBaseData Address { get; set; }
    }
}
