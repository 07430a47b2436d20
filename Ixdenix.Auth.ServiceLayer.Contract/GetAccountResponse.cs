/*
 * Response contract wrapping one User in Result, serialized with Order 1 under
 * Ixdenix.DataContract.
 */
using System.Runtime.Serialization;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class GetAccountResponse
    {
        [DataMember(Order = 1)]
        public User Result { get; set; }
    }
}
