/*
 * Request combining a text query, a city name, nullable decimal latitude and longitude, and an int
 * range StartFrom to EndWith. Lat and Lng may be null, while the int bounds default to 0 when
 * omitted.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class FavoriteOrganizationGetByPositionRequest
    {
        [DataMember]
        public String Query { get; set; }

        [DataMember]
        public String City { get; set; }

        [DataMember]
        public decimal? Lat { get; set; }

        [DataMember]
        public decimal? Lng { get; set; }

        [DataMember]
        public int StartFrom { get; set; }

        [DataMember]
        public int EndWith { get; set; }
    }
}
