/*
 * Carries a BaseData bundle with optional totals. TotalCount and CurrentSetTotalCount are nullable
 * Int64 counts, and CurrentSetCostsTotalPrice is a nullable Decimal sum.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class BaseDataWithCountAndTotal
    {
        [DataMember]
        public BaseData BaseData { get; set; }

        [DataMember]
        public Int64? TotalCount { get; set; }

        [DataMember]
        public Int64? CurrentSetTotalCount { get; set; }

        [DataMember]
        public Decimal? CurrentSetCostsTotalPrice { get; set; }
    }
}
