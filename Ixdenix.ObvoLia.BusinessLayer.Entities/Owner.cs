/*
 * Serializable owner record with name and surname, registration date, culture id, origin type,
 * public codes and a user id.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class Owner
    {
        [DataMember]
        public Guid? Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Surname { get; set; }

        [DataMember]
        public DateTime? RegistrationDate { get; set; }

        [DataMember]
        public string PublicCode { get; set; }

        [DataMember]
        public string CultureId { get; set; }

        [DataMember]
        public OwnerOriginType? OriginType { get; set; }

        /// <summary>
        /// PublicCodeInt is a nullable long kept beside the string PublicCode; nothing here ties
        /// the two together.
        /// </summary>
        [DataMember]
        public long? PublicCodeInt { get; set; }

        [DataMember]
        public Guid? UserId { get; set; }
    }
}
