/*
 * Serializable parent-child pair of OpGroup ids with a nullable Int32 Distance; unlike most
 * records here, it carries no Id of its own.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OpGroupHierarchyBaseData
    {
        [DataMember]
        public Nullable<Guid> OpGroupId { get; set; }

        [DataMember]
        public Nullable<Guid> OpGroupParentId { get; set; }

        [DataMember]
        public Nullable<Int32> Distance { get; set; }
    }
}
