/*
 * Pairs a nullable decimal total cost with a nullable long total count, so either can be sent as
 * nil independently.
 */
#region Using

using System.Runtime.Serialization;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class TotalCountAndSum
    {
        #region Properties

        [DataMember]
        public decimal? TotalCost { get; set; }
        [DataMember]
        public long? TotalCount { get; set; }

        #endregion
    }
}
