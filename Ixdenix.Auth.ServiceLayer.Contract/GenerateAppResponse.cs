/*
 * Response contract returning a UserAppCredentials entity in Result, serialized without an
 * explicit member Order.
 */
using Ixdenix.Auth.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class GenerateAppResponse
    {
        [DataMember]
        public UserAppCredentials Result { get; set; }
    }
}
