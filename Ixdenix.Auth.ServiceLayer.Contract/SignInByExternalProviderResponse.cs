/*
 * Response contract returning an AuthToken in Result, its single member, serialized with Order 1
 * under Ixdenix.DataContract.
 */
using Ixdenix.Auth.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class SignInByExternalProviderResponse
    {
        [DataMember(Order = 1)]
        public AuthToken Result { get; set; }
    }
}
