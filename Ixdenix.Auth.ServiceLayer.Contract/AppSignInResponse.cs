/*
 * Response contract returning an AuthToken in Result, the only serialized member of this
 * Ixdenix.DataContract type.
 */
using System.Runtime.Serialization;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class AppSignInResponse
    {
        [DataMember(Order = 1)]
        public AuthToken Result { get; set; }
    }
}
