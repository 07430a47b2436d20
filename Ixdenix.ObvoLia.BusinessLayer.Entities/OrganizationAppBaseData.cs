/*
 * Serializable record linking an organization to a user through nullable Guids, with its own
 * nullable Id and no other data.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationAppBaseData
    {
        [DataMember]
        public Nullable<Guid> Id { get; set; }

        [DataMember]
        public Nullable<Guid> OrganizationId { get; set; }

        [DataMember]
        public Nullable<Guid> UserId { get; set; }
    }
}
