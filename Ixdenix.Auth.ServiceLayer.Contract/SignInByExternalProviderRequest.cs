using Ixdenix.Auth.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    /// <summary>
    /// Signs in with a social-network identity; failure maps to AuthUserInput0020.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class SignInByExternalProviderRequest
    {
        /// <summary>
        /// Selects the network that the external token and user id come from.
        /// </summary>
        [DataMember]
        public AvailableLoginMethods AliasTypeId { get; set; }

        /// <summary>
        /// Токен могут использовать для доступа к API соц. сети
        /// </summary>
        [DataMember]
        public string ExternalToken { get; set; }

        /// <summary>
        /// Идентификатор пользователя в системе соц. сети
        /// </summary>
        [DataMember]
        public string ExternalUserId { get; set; }
    }
}
