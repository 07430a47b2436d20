/*
 * Sign-up data that the data contract serializer reads and writes under the Ixdenix.DataContract
 * namespace; the class itself checks nothing.
 */
using Ixdenix.Auth.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    /// <summary>
    /// Account sign-up with email and password.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class CreateAccountRequest
    {
        /// <summary>
        /// With no Order set, members serialize in alphabetical order, so Email comes before
        /// Password.
        /// </summary>
        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string Password { get; set; }
    }
}
