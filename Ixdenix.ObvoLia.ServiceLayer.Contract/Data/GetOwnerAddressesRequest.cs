/*
 * Request whose only member is the Owner whose addresses are requested; the response returns a
 * list of AddressBaseData.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class GetOwnerAddressesRequest
    {
        [DataMember]
        public Owner Owner { get; set; }
    }
}
