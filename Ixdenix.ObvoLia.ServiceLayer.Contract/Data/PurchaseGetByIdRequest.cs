/*
 * Request message that holds one optional PurchaseId Guid.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
	[DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseGetByIdRequest
    {
        [DataMember]
        public System.Guid? PurchaseId { get; set; }
    }
}
