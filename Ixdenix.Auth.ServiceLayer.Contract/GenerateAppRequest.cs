/*
 * Request contract carrying only an AuthToken, with no app id or secret supplied.
 */
using Ixdenix.Auth.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class GenerateAppRequest
    {
        [DataMember]
        public AuthToken Token { get; set; }
    }
}
