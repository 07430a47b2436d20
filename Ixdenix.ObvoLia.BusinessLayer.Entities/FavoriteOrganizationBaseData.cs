/*
 * Serializable link between an owner and an organization, each referenced by a nullable Guid, with
 * its own nullable Id.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class FavoriteOrganizationBaseData
    {
        [DataMember]
        public Nullable<Guid> Id { get; set; }

        [DataMember]
        public Nullable<Guid> OwnerId { get; set; }

        [DataMember]
        public Nullable<Guid> OrganizationId { get; set; }
    }
}
