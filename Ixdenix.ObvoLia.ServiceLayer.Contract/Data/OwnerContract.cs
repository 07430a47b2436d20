/*
 * Flat contact data for an owner as four strings, Email, Name, Surname and Phone; OrderContract
 * uses this type for its Buyer.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerContract
    {
        #region DataMember

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Surname { get; set; }

        [DataMember]
        public string Phone { get; set; }

        #endregion
    }
}
