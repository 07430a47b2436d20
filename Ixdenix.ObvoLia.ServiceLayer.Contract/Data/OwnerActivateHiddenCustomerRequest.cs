/*
 * Carries only an Email string as its data contract member.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerActivateHiddenCustomerRequest
    {
        [DataMember]
        public string Email { get; set; }
    }
}
