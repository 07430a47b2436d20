/*
 * Two response messages, each with a list of PurchaseAttachmentContract records. Because the
 * contract name defaults to the class name, they serialize under different names even though their
 * members match.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
	[DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseAttachmentGetResponse
    {
        [DataMember]
        public List<PurchaseAttachmentContract> PurchaseAttachments { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrderAttachmentGetResponse
    {
        [DataMember]
        public List<PurchaseAttachmentContract> PurchaseAttachments { get; set; }
    }
}
