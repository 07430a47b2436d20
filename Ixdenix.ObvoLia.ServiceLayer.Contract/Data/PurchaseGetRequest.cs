/*
 * Request contract for fetching purchases in a date range, with an ordering choice and optional
 * start and end indexes.
 */
#region Using

using System;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseGetRequest
    {
        #region Properties

        /// <summary>
        /// DateFrom and DateTo are not nullable, so a message without them leaves
        /// DateTime.MinValue; with no Order set, members go on the wire alphabetically.
        /// </summary>
        [DataMember]
        public DateTime DateFrom { get; set; }
        [DataMember]
        public DateTime DateTo { get; set; }
        [DataMember]
        public PurchaseGetOrderBy OrderBy { get; set; }
        [DataMember]
        public long? StartIndex { get; set; }
        [DataMember]
        public long? EndIndex { get; set; }

        #endregion
    }
}
