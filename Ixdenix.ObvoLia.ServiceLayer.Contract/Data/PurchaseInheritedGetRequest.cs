/*
 * Request contract with the same filters as the purchase total request, plus optional StartIndex,
 * EndIndex and TotalCount values. All three are nullable, so any of them can be omitted.
 */
#region Using

using System;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseInheritedGetRequest
    {
        #region Properties

        [DataMember]
        public Guid? OrganizationId { get; set; }
        [DataMember]
        public CostTypeBaseData CostTypeId { get; set; }
        /// <summary>
        /// DateFrom and DateTo are plain DateTime values, defaulting to DateTime.MinValue when
        /// absent.
        /// </summary>
        [DataMember]
        public DateTime DateFrom { get; set; }
        [DataMember]
        public DateTime DateTo { get; set; }
        [DataMember]
        public long? StartIndex { get; set; }
        [DataMember]
        public long? EndIndex { get; set; }
        [DataMember]
        public long? TotalCount { get; set; }

        #endregion
    }
}
