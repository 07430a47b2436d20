/*
 * A position saved for an owner: coordinates, city, search text, a timestamp and a position type,
 * plus when suggested products were last updated for it.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PositionBaseData
    {
        [DataMember]
        public Guid? Id { get; set; }

        [DataMember]
        public Guid? OwnerId { get; set; }

        [DataMember]
        public decimal? Lat { get; set; }

        [DataMember]
        public decimal? Lng { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string SearchText { get; set; }

        [DataMember]
        public DateTime? DateTime { get; set; }

        [DataMember]
        public PositionTypeBaseData? TypeId { get; set; }

        /// <summary>
        /// ProvisionBaseData carries a field with the same name and type.
        /// </summary>
        [DataMember]
        public DateTime? SuggestedProductsUpdatedDateTime { get; set; }
    }
}
