/*
 * Response contract returning an AuthToken in Result, its only member, serialized with Order 1.
 */
using Ixdenix.Auth.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class SignInResponse
    {
        [DataMember(Order = 1)]
        public AuthToken Result { get; set; }
    }
}
