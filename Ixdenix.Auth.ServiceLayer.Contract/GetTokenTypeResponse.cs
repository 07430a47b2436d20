/*
 * Response contract returning an AuthTokenType value in Result, its only member, serialized with
 * Order 1.
 */
using System.Runtime.Serialization;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class GetTokenTypeResponse
    {
        [DataMember(Order = 1)]
        public AuthTokenType Result { get; set; }
    }
}
