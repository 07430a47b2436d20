/*
 * Pairs a purpose with a parent purpose and a Distance count, in the same shape as
 * OwnerHierarchyBaseData.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeHierarchyBaseData
    {
        [DataMember]
        public Guid? PurposeId { get; set; }

        [DataMember]
        public Guid? PurposeParentId { get; set; }

        [DataMember]
        public int? Distance { get; set; }
    }
}
