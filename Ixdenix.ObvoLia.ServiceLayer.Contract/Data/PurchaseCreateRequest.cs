/*
 * Request message that wraps one PurchaseCreateContract as its only member.
 */
using System.Runtime.Serialization;
namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseCreateRequest
    {
        [DataMember]
        public PurchaseCreateContract Purchase { get; set; }

    }
}
