/*
 * Price row for a product-organization link: price, quantity and discount each with its own unit
 * of measure, plus a date, a price expiration and FinalPrice.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationPriceBaseData
    {
        [DataMember]
        public Guid? Id { get; set; }

        [DataMember]
        public Guid? ProductOrganizationId { get; set; }

        [DataMember]
        public decimal? Price { get; set; }

        [DataMember]
        public UnitOfMeasureType? PriceUnitOfMeasureId { get; set; }

        [DataMember]
        public decimal? Quantity { get; set; }

        [DataMember]
        public UnitOfMeasureType? QuantityUnitOfMeasureId { get; set; }

        [DataMember]
        public DateTime? Date { get; set; }

        [DataMember]
        public DateTime? PriceExpirationDate { get; set; }

        [DataMember]
        public decimal? Discount { get; set; }

        /// <summary>
        /// The discount has its own unit field, so it may be of another unit than the price.
        /// </summary>
        [DataMember]
        public UnitOfMeasureType? DiscountUnitOfMeasureId { get; set; }

        /// <summary>
        /// FinalPrice is stored; no code here derives it from Price and Discount.
        /// </summary>
        [DataMember]
        public decimal? FinalPrice { get; set; }
    }
}
