/*
 * Response contract wrapping one User in Result, serialized with Order 1 under
 * Ixdenix.DataContract.
 */
using Ixdenix.Auth.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class UserGetResponse
    {
        [DataMember(Order = 1)]
        public User Result { get; set; }
    }
}
