/*
 * Removes a token by its string and delivery type; unlike the register request, it sends no
 * device.
 */
using Ixdenix.Notification.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationTokenUnregisterRequest
    {
        [DataMember(Order = 1)]
        public string Token { get; set; }
        [DataMember(Order = 2)]
        public NotificationDeliveryType TokenType { get; set; }
    }
}
