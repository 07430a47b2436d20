/*
 * Two request messages, each with a single optional PurchaseId member. They differ only in
 * contract name, which defaults to the class name.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseAttachmentGetRequest
    {
        [DataMember]
        public System.Guid? PurchaseId { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrderAttachmentGetRequest
    {
        [DataMember]
        public System.Guid? PurchaseId { get; set; }
    }
}
