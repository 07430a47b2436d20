/*
 * A row with its own id linking a purpose to an owner and that owner's parent owner; every field
 * is nullable.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeOwnerHierarchyBaseData
    {
        [DataMember]
        public Guid? Id { get; set; }

        [DataMember]
        public Guid? PurposeId { get; set; }

        [DataMember]
        public Guid? OwnerId { get; set; }

        [DataMember]
        public Guid? OwnerParentId { get; set; }
    }
}
