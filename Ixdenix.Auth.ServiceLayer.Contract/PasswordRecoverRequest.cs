/*
 * Request contract carrying only an Email string. Nothing here validates it, so an empty or
 * malformed value still serializes.
 */
using Ixdenix.Auth.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PasswordRecoverRequest
    {
        /// <summary>
        /// email
        /// </summary>
        [DataMember]
        public string Email { get; set; }
    }
}
