/*
 * Returns addresses as a List of AddressBaseData in Result; if the sender leaves it null, it
 * arrives null rather than empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class AddresseGetBillingResponse
    {
        [DataMember]
        public List<AddressBaseData> Result { get; set; }
    }
}
