/*
 * Marks one notification delivery as seen or unseen. The delivery id is non-nullable, while the
 * seen flag and the device type may both be null.
 */
using Ixdenix.Notification.BusinessLayer.Entities;
using System;
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationDeliverySetSeenRequest
    {
        [DataMember]
        public Guid NotificationDeliveryId { get; set; }

        [DataMember]
        public bool? Seen { get; set; }

        [DataMember]
        public NotificationDeliveryType? DeviceTypeId { get; set; }
    }
}
