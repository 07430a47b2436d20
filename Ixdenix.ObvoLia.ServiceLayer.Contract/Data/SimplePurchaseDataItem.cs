/*
 * Flat purchase row serialized in declaration order, whose non-nullable int and decimal members
 * read as zero when absent.
 */
#region Using

using System.Runtime.Serialization;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class SimplePurchaseDataItem
    {
        #region Properties

        [DataMember(Order = 1)]
        public int PurchaseId { get; set; }
        [DataMember(Order = 2)]
        public int CostType { get; set; }
        [DataMember(Order = 3)]
        public string CostDesc { get; set; }
        [DataMember(Order = 4)]
        public decimal CostPrice { get; set; }
        /// <summary>
        /// PurchaseDate is a string here rather than a DateTime, so its format is whatever the
        /// producer writes.
        /// </summary>
        [DataMember(Order = 5)]
        public string PurchaseDate { get; set; }
        [DataMember(Order = 6)]
        public string PurposeCode { get; set; }

        #endregion
    }
}
