/*
 * Request contract combining an Owner and a PurchaseBaseData with optional StartIndex, EndIndex
 * and TotalCount values.
 */
#region Using

using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class SearchImagesByPurchaseRequest
    {
        #region Properties

        [DataMember]
        public Owner Owner { get; set; }
        [DataMember]
        public PurchaseBaseData Purchase { get; set; }
        /// <summary>
        /// The three long members are nullable, so each can be left out independently of the
        /// others.
        /// </summary>
        [DataMember]
        public long? StartIndex { get; set; }
        [DataMember]
        public long? EndIndex { get; set; }
        [DataMember]
        public long? TotalCount { get; set; }

        #endregion
    }
}
