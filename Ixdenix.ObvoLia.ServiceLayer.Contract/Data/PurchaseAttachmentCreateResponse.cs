/*
 * Response message that returns a nullable PurchaseAttachmentId Guid, which may arrive null.
 */
using System.Runtime.Serialization;


namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseAttachmentCreateResponse
    {
        [DataMember]
        public System.Guid? PurchaseAttachmentId { get; set; }
    }
}
