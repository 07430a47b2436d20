/*
 * Serializable group record, one element of BaseData.OpGroup. It holds a name, a description, an
 * OwnerCreatorId Guid and a nullable OpGroupTypeBaseData type that must be a value type.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OpGroupBaseData
    {
        [DataMember]
        public Nullable<Guid> Id { get; set; }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public String Desc { get; set; }

        [DataMember]
        public Nullable<Guid> OwnerCreatorId { get; set; }

        [DataMember]
        public Nullable<OpGroupTypeBaseData> TypeId { get; set; }
    }
}
