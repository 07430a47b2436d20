/*
 * Lets an owner give a purpose, identified by Guid, its own purpose id and description, both as
 * strings.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeIdOverrideBaseData
    {
        [DataMember]
        public Guid? OwnerId { get; set; }

        [DataMember]
        public Guid? PurposeId { get; set; }

        [DataMember]
        public string OwnerPurposeId { get; set; }

        [DataMember]
        public string OwnerPurposeDesc { get; set; }
    }
}
