/*
 * Response message that returns a nullable PurchaseId Guid, which may arrive null.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseCreateResponse
    {
        [DataMember]
        public System.Guid? PurchaseId { get; set; }

    }
}
