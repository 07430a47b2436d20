/*
 * The request takes Query, City, optional Lat and Lng, and long? StartFrom and EndWith. The
 * response lists entries that each pair a ProductItem with an OrganizationContract. The request
 * has the same six members as the product organization feed and position requests.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductAggregationGetByPositionContract
    {
        [DataMember]
        public ProductItem Item { get; set; }

        [DataMember]
        public OrganizationContract Organization { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductAggregationGetByPositionRequest
    {
        [DataMember]
        public string Query { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public decimal? Lat { get; set; }

        [DataMember]
        public decimal? Lng { get; set; }


        /// <summary>
        /// Unlike the int bounds of the organization id queries, these are long?, so omitted bounds
        /// stay null.
        /// </summary>
        [DataMember]
        public long? StartFrom { get; set; }


        [DataMember]
        public long? EndWith { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductAggregationGetByPositionResponse
    {
        [DataMember]
        public List<ProductAggregationGetByPositionContract> Result { get; set; }
    }
}
