/*
 * Response contract wrapping a single User entity in Result, serialized with Order 1 under
 * Ixdenix.DataContract.
 */
using Ixdenix.Auth.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class AppGetResponse
    {
        [DataMember(Order = 1)]
        public User Result { get; set; }
    }
}
