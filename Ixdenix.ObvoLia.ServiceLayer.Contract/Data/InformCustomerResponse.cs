/*
 * Response whose only member is a string Result returned to the caller.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class InformCustomerResponse
    {
        [DataMember]
        public string Result { get; set; }
    }
}
