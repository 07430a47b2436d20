/*
 * Request contract carrying a login, two password strings and two flags. The flags select whether
 * the login, the passwords, or both are to be checked.
 */
using Ixdenix.Auth.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class VerifyOnCorrectnessRequest
    {
        [DataMember]
        public string Login { get; set; }

        /// <summary>
        /// проверять login?
        /// </summary>
        [DataMember]
        public bool VerifyLogin { get; set; }

        /// <summary>
        /// проверять password?
        /// </summary>
        [DataMember]
        public bool VerifyPassword { get; set; }

        /// <summary>
        /// Both flags above default to false, so a request that sets neither of them selects no
        /// check at all.
        /// </summary>
        [DataMember]
        public string Password1 { get; set; }

        [DataMember]
        public string Password2 { get; set; }
    }
}
