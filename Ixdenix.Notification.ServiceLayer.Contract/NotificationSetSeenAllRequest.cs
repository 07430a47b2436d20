/*
 * Request naming only a delivery type; it carries no user or notification id of its own.
 */
using Ixdenix.Notification.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationSetSeenAllRequest
    {
        [DataMember]
        public NotificationDeliveryType NotificationDeliveryType { get; set; }
    }
}
