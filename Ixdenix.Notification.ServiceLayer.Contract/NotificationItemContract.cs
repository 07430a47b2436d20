/*
 * One notification as sent to clients: its id and type, optional sender details, the id, date and
 * status of its delivery record, and its header and content text.
 */
using Ixdenix.Notification.BusinessLayer.Data;
using Ixdenix.Notification.BusinessLayer.Entities;
using System;
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationItemContract
    {
        [DataMember]
        public Guid NotificationId { get; set; }

        [DataMember]
        public Guid? NotificationObjectId { get; set; }

        [DataMember]
        public NotificationType NotificationTypeId { get; set; }

        [DataMember]
        public Guid? NotificationSenderId { get; set; }

        [DataMember]
        public Guid? NotificationSenderObjectId { get; set; }

        /// <summary>
        /// Unlike the typed fields around it, this is a plain nullable int rather than an enum.
        /// </summary>
        [DataMember]
        public int? NotificationSenderObjectTypeId { get; set; }

        /// <summary>
        /// The delivery id is a non-nullable Guid separate from NotificationId, so one item names
        /// both the notification and its delivery.
        /// </summary>
        [DataMember]
        public Guid NotificationDeliveryId { get; set; }

        [DataMember]
        public DateTime? NotificationDeliveryDate { get; set; }

        [DataMember]
        public NotificationDeliveryStatusType? NotificationDeliveryStatusTypeId { get; set; }

        [DataMember]
        public string Header { get; set; }

        [DataMember]
        public string Content { get; set; }
    }
}
