/*
 * Data contract for one purchased line: a product, plus an optional total price with its unit of
 * measure and an optional total quantity.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "http://www.purchasing.example/Asa/Pce/ServiceLayer/WcfService")]
    public class PurchaseItem
    {
        [DataMember(Order = 1)]
        public string PurchaseItemLocalId { get; set; }

        [DataMember(Order = 2)]
        public Product Product { get; set; }

        /// <summary>
        /// Nullable, so a missing price stays distinct from a price of zero.
        /// </summary>
        [DataMember(Order = 3)]
        public decimal? TotalPrice { get; set; }

        /// <summary>
        /// The unit type comes from the business-layer entities, so this contract depends on that
        /// assembly.
        /// </summary>
        [DataMember(Order = 4)]
        public Ixdenix.ObvoLia.BusinessLayer.Entities.UnitOfMeasureType? TotalPriceUMId { get; set; }

        [DataMember(Order = 5)]
        public int? TotalQuantity { get; set; }
    }
}
