/*
 * Links an organization to a parent organization in a row with its own id; every field is
 * nullable.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationViewHierarchyBaseData
    {
         [DataMember]
        public Guid? Id { get; set; }

        [DataMember]
        public Guid? OrganizationId { get; set; }

        [DataMember]
        public Guid? OrganizationParentId { get; set; }
    }
}
