/*
 * Attachment record with an optional Id, an optional FileId Guid and a FileName string;
 * PurchaseAttachmentGetResponse and OrderAttachmentGetResponse both list it.
 */
using System.Runtime.Serialization;


namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseAttachmentContract
    {
        [DataMember]
        public System.Guid? Id { get; set; }

        [DataMember]
        public System.Guid? FileId { get; set; }

        [DataMember]
        public string FileName { get; set; }

    }
}
