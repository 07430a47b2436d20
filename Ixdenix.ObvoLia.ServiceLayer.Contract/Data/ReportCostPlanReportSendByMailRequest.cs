/*
 * Request contract for mailing a cost plan report for one PurchaseBaseData, with a ToMe flag and
 * the free-text strings AdditionalMails and Notes. ToMe reads as false when absent.
 */
#region Using

using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ReportCostPlanReportSendByMailRequest
    {
        #region Properties

        [DataMember]
        public PurchaseBaseData Purchase { get; set; }
        [DataMember]
        public bool ToMe { get; set; }
        [DataMember]
        public string AdditionalMails { get; set; }
        [DataMember]
        public string Notes { get; set; }

        #endregion
    }
}
