/*
 * Request contract carrying a new login and a password. It has no token or account id member, and
 * without an Order the members serialize alphabetically: NewLogin, then Password.
 */
using Ixdenix.Auth.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class UpdateLoginRequest
    {
        /// <summary>
        /// Новый логин
        /// </summary>
        [DataMember]
        public string NewLogin { get; set; }

        /// <summary>
        /// Пароль
        /// </summary>
        [DataMember]
        public string Password { get; set; }
    }
}
