/*
 * Response message that returns a list of SearchProductItem entries and a TotalCount, which is a
 * separate nullable number and not read from the list's length.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;


namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductGetResponse
    {
        [DataMember]
        public List<SearchProductItem> SearchProduct { get; set; }

        [DataMember]
        public long? TotalCount { get; set; }
    }
}
