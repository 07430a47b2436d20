/*
 * Names an operation by integer id along with a Subscribe flag; both are value types, written in
 * that order.
 */
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class SubscribeUnsubscribeRequest
    {
        [DataMember(Order = 1)]
        public int OperationId { get; set; }

        [DataMember(Order = 2)]
        public bool Subscribe { get; set; }
    }
}
