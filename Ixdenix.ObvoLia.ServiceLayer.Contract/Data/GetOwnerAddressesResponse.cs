/*
 * Response returning the addresses as a List of AddressBaseData in Result; null and empty lists
 * serialize differently.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class GetOwnerAddressesResponse
    {
        [DataMember]
        public List<AddressBaseData> Result { get; set; }

    }
}
