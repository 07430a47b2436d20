/*
 * Request contract whose single member is Password. It has no account or token member, so it names
 * no target by itself.
 */
using Ixdenix.Auth.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class DeleteAccountRequest
    {
        /// <summary>
        /// пароль
        /// </summary>
        [DataMember]
        public string Password { get; set; }
    }
}
