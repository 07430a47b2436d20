/*
 * Request contract naming a user by login method, external token and external user id. No Order is
 * set, so the members serialize alphabetically: AliasTypeId, ExternalToken, ExternalUserId.
 */
using Ixdenix.Auth.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class GetRegistrationStatusRequest
    {
        [DataMember]
        public AvailableLoginMethods AliasTypeId { get; set; }

        [DataMember]
        public string ExternalToken { get; set; }

        [DataMember]
        public string ExternalUserId { get; set; }
    }
}
