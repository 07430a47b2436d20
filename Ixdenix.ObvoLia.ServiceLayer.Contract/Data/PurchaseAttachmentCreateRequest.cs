/*
 * Request message that wraps a business-layer PurchaseAttachmentBaseData, not the
 * PurchaseAttachmentContract used in the get responses.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;


namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
	[DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseAttachmentCreateRequest
    {
        [DataMember]
        public PurchaseAttachmentBaseData PurchaseAttachment { get; set; }
    }
}
