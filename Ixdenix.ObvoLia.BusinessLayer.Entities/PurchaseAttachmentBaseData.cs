/*
 * A file attached to a purchase, tied by PurchaseId, with the file id and its name kept alongside.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseAttachmentBaseData
    {
        [DataMember]
        public Guid? Id { get; set; }

        [DataMember]
        public Guid? PurchaseId { get; set; }

        [DataMember]
        public Guid? FileId { get; set; }

        [DataMember]
        public string FileName { get; set; }
    }
}
