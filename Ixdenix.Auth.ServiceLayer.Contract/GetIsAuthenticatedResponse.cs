/*
 * Response contract with a bool Result, so a value never assigned serializes as false.
 */
using System.Runtime.Serialization;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class GetIsAuthenticatedResponse
    {
        [DataMember(Order = 1)]
        public bool Result { get; set; }
    }
}
