/*
 * Request contract carrying the AuthToken to check, as its single member with Order 1.
 */
using System.Runtime.Serialization;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class GetIsAuthenticatedRequest
    {
        [DataMember(Order = 1)]
        public AuthToken Token { get; set; }
    }
}
