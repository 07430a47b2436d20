/*
 * Total purchases for one date; its field names match the constants in OwnerDayPurchaseNumColumns.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities.Unbound
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerDayPurchaseNumBaseData
    {
        [DataMember]
        public DateTime? Date { get; set; }

        [DataMember]
        public long? TotalPurchase { get; set; }
    }
}
