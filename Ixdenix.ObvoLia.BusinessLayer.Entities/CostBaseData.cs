/*
 * Serializable cost entry, one element of BaseData.Cost. It holds its identity and purchase link,
 * short and long text, and an optional total price, quantity and price link. The price unit and
 * state are nullable UnitOfMeasureType and CostStateType values.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class CostBaseData
    {
        [DataMember]
        public Nullable<Guid> Id { get; set; }

        [DataMember]
        public String LocalId { get; set; }

        [DataMember]
        public Nullable<Guid> PurchaseId { get; set; }

        [DataMember]
        public String ShortDesc { get; set; }

        [DataMember]
        public String LongDesc { get; set; }

        /// <summary>
        /// TotalPrice and Quantity are separate nullable Decimals, and nothing here derives one
        /// from the other.
        /// </summary>
        [DataMember]
        public Nullable<Decimal> TotalPrice { get; set; }

        [DataMember]
        public Nullable<UnitOfMeasureType> PriceUnitOfMeasureId { get; set; }

        [DataMember]
        public Nullable<Decimal> Quantity { get; set; }

        [DataMember]
        public Nullable<Guid> ProductOrganizationPriceId { get; set; }

        [DataMember]
        public Nullable<CostStateType> StateId { get; set; }
    }
}
