/*
 * Request contract whose single member, Email, is serialized with Order 1 under the
 * Ixdenix.DataContract namespace.
 */
using Ixdenix.Auth.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ActivateHiddenAccountRequest
    {
        [DataMember(Order = 1)]
        public string Email { get; set; }
    }
}
