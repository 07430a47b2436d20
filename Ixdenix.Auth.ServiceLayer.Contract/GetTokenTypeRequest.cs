/*
 * Request contract carrying an AuthToken, serialized as its single member with Order 1.
 */
using System.Runtime.Serialization;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class GetTokenTypeRequest
    {
        [DataMember(Order = 1)]
		public AuthToken Token { get; set; }
    }
}
