/*
 * Request pairing a Customer with an AuthToken named Token, sent as two separate serialized
 * members of one message.
 */
using System.Runtime.Serialization;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class InformCustomerRequest
    {
        [DataMember]
        public Customer Customer { get; set; }

        [DataMember]
        public AuthToken Token { get; set; }
    }
}
