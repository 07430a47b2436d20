/*
 * Data contract describing a product: category and identifier lists, descriptions, price, quantity
 * and discount each paired with a unit-of-measure value, an expiry date, tags, a publish state and
 * a link. The explicit Order values, 1 through 14, fix the element sequence on the wire to the
 * declaration order instead of the serializer's default alphabetical sorting.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class Product
    {
        #region Properties

        [DataMember(Order = 1)]
        public List<ProductCategory> Categories { get; set; }
        [DataMember(Order = 2)]
        public List<ProductId> Ids { get; set; }
        [DataMember(Order = 3)]
        public string ShortDesc { get; set; }
        [DataMember(Order = 4)]
        public string LongDesc { get; set; }
        /// <summary>
        /// Every numeric, enum and date member is nullable, so an unset value is sent as nil
        /// instead of zero or a default enum value.
        /// </summary>
        [DataMember(Order = 5)]
        public decimal? UnitPrice { get; set; }
        [DataMember(Order = 6)]
        public UnitOfMeasureType? UnitPriceUMId { get; set; }
        [DataMember(Order = 7)]
        public decimal? UnitQuantity { get; set; }
        [DataMember(Order = 8)]
        public UnitOfMeasureType? UnitQuantityUMId { get; set; }
        [DataMember(Order = 9)]
        public DateTime? PriceExpirationDate { get; set; }
        [DataMember(Order = 10)]
        public decimal? Discount { get; set; }
        [DataMember(Order = 11)]
        public UnitOfMeasureType? DiscountUMId { get; set; }
        [DataMember(Order = 12)]
        public string Tags { get; set; }
        [DataMember(Order = 13)]
        public ProductPublishStateBaseData? PublishState { get; set; }
        [DataMember(Order = 14)]
        public string WebLink { get; set; }

        #endregion
    }
}
