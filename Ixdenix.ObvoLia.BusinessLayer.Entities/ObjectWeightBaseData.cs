/*
 * Serializable weight entry for an object referenced by Guid, holding a nullable Int32 Value and a
 * nullable ObjectWeightStatusTypeBaseData status, which Nullable<T> requires to be a value type.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ObjectWeightBaseData
    {
        [DataMember]
        public Nullable<Guid> Id { get; set; }

        [DataMember]
        public Nullable<Guid> ObjectId { get; set; }

        [DataMember]
        public Nullable<Int32> Value { get; set; }

        [DataMember]
        public Nullable<ObjectWeightStatusTypeBaseData> StatusTypeId { get; set; }
    }
}
