/*
 * Request contract for a purchase total: an optional organization id, a CostTypeBaseData value and
 * a date range.
 */
#region Using

using System;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseGetTotalRequest
    {
        #region Properties

        [DataMember]
        public Guid? OrganizationId { get; set; }
        [DataMember]
        public CostTypeBaseData CostTypeId { get; set; }
        /// <summary>
        /// The dates are not nullable, so if the message omits them they arrive as
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime DateFrom { get; set; }
        [DataMember]
        public DateTime DateTo { get; set; }

        #endregion
    }
}
