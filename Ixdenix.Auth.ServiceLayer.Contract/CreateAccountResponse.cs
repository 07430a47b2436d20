/*
 * Response contract returning a User in Result, the single member, serialized with Order 1 under
 * Ixdenix.DataContract.
 */
using Ixdenix.Auth.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class CreateAccountResponse
    {
        [DataMember(Order = 1)]
        public User Result { get; set; }
    }
}
