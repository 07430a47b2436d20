/*
 * Request scoped by one NotificationDeliveryType; the enum is not nullable, so a missing element
 * leaves its default value.
 */
using Ixdenix.Notification.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationCheckRequest
    {
        [DataMember]
        public NotificationDeliveryType NotificationDeliveryType { get; set; }
    }
}
