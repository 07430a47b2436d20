/*
 * Registers a device token with three members, the token string, a device string and a delivery
 * type used as the token type, serialized in that order.
 */
using Ixdenix.Notification.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationTokenRegisterRequest
    {
        [DataMember(Order = 1)]
        public string Token { get; set; }
        [DataMember(Order = 2)]
        public string Device { get; set; }
        [DataMember(Order = 3)]
        public NotificationDeliveryType TokenType { get; set; }
    }
}
