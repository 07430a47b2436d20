/*
 * Serializable pairing of an OpGroup id with a Purpose id, both nullable Guids, and no separate
 * Id.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OpGroupVisibilityBaseData
    {
        [DataMember]
        public Nullable<Guid> OpGroupId { get; set; }

        [DataMember]
        public Nullable<Guid> PurposeId { get; set; }
    }
}
