/*
 * Request contract pairing an AuthToken with an AppId and AppSecret. No Order is set, so
 * DataContractSerializer writes the members alphabetically: AppId, AppSecret, Token.
 */
using Ixdenix.Auth.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class CreateAppRequest
    {
        [DataMember]
        public AuthToken Token { get; set; }

        [DataMember]
        public string AppId { get; set; }

        [DataMember]
        public string AppSecret { get; set; }
    }
}
