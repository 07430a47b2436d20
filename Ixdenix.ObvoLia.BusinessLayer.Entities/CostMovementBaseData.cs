/*
 * Serializable record tying a cost to a purpose owner hierarchy entry by Guid, with an optional
 * step number, date, Decimal price part and description.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class CostMovementBaseData
    {
        [DataMember]
        public Nullable<Guid> Id { get; set; }
        [DataMember]
        public Nullable<Guid> CostId { get; set; }
        [DataMember]
        public Nullable<Guid> PurposeOwnerHierarchyId { get; set; }
        /// <summary>
        /// SteepNumber is a nullable Int32 and is serialized under this exact member name.
        /// </summary>
        [DataMember]
        public Nullable<Int32> SteepNumber { get; set; }
        [DataMember]
        public Nullable<DateTime> Date { get; set; }
        [DataMember]
        public Nullable<Decimal> PricePart { get; set; }
        [DataMember]
        public String Desc { get; set; }
    }
}
