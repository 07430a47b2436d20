/*
 * Fetches one notification by its id for a given delivery type. Both members are value types, so
 * neither can be sent as null.
 */
using Ixdenix.Notification.BusinessLayer.Entities;
using System;
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationGetByIdRequest
    {
        [DataMember]
        public Guid NotificationId { get; set; }
        [DataMember]
        public NotificationDeliveryType NotificationDeliveryType { get; set; }
    }
}
