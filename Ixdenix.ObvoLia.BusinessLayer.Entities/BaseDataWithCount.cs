/*
 * Pairs a BaseData bundle with an optional total count held as a nullable Int64.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class BaseDataWithCount
    {
        [DataMember]
        public BaseData BaseData { get; set; }

        [DataMember]
        public Int64? TotalCount { get; set; }
    }
}
