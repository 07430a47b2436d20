using Ixdenix.Auth.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    /// <summary>
    /// Creates an account from a social-network identity instead of email and password.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class CreateAccountByExternalProviderRequest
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
        public string ExternalAccessToken { get; set; }

        /// <summary>
        /// Идентификатор пользователя в системе соц. сети
        /// </summary>
        [DataMember]
        public string ExternalUserId { get; set; }
    }
}
