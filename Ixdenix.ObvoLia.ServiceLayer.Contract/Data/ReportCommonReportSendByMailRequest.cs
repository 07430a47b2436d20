/*
 * Request contract for mailing a common report. It carries organization, purpose type, cost type
 * and date range filters, three bool flags, and the free-text strings AdditionalMails and Notes.
 */
#region Using

using System;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ReportCommonReportSendByMailRequest
    {
        #region Properties

        [DataMember]
        public Guid? OrganizationId { get; set; }
        [DataMember]
        public PurposeType? PurposeTypeId { get; set; }
        [DataMember]
        public CostTypeBaseData CostTypeId { get; set; }
        [DataMember]
        public DateTime DateFrom { get; set; }
        [DataMember]
        public DateTime DateTo { get; set; }
        /// <summary>
        /// ReportType is a bool, so it holds only two values and reads as false when absent, like
        /// GetOnlyDetails and ToMe.
        /// </summary>
        [DataMember]
        public bool ReportType { get; set; }
        [DataMember]
        public bool GetOnlyDetails { get; set; }
        [DataMember]
        public bool ToMe { get; set; }
        [DataMember]
        public string AdditionalMails { get; set; }
        [DataMember] 
        public string Notes { get; set; }

        #endregion
    }
}
