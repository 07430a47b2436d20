/*
 * Flat row joining a notification, one of its deliveries and the receiver, keeping type and status
 * ids as raw ints.
 */
namespace Ixdenix.Notification.BusinessLayer.Entities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationDbModel
    {
        [DataMember]
        public Guid NotificationId { get; set; }

        [DataMember]
        public Guid? NotificationObjectId { get; set; }

        /// <summary>
        /// Int form of NotificationType, e.g. 3 for SuggestedProductFound.
        /// </summary>
        [DataMember]
        public int NotificationTypeId { get; set; }

        [DataMember]
        public Guid NotificationSenderId { get; set; }

        [DataMember]
        public Guid? NotificationSenderObjectId { get; set; }

        [DataMember]
        public int? NotificationSenderObjectTypeId { get; set; }

        [DataMember]
        public Guid DeliveryId { get; set; }

        /// <summary>
        /// Email is 5 in NotificationDeliveryType but 3 in TrasportTypeContract, so converting
        /// needs the right enum.
        /// </summary>
        [DataMember]
        public int DeliveryTypeId { get; set; }

        /// <summary>
        /// Nullable, so a delivery may have no date yet.
        /// </summary>
        [DataMember]
        public DateTime? DeliveryDate { get; set; }

        [DataMember]
        public int? DeliveryStatusTypeId { get; set; }

        [DataMember]
        public Guid RecieverId { get; set; }

        [DataMember]
        public string RecieverEmail { get; set; }

        [DataMember]
        public string RecieverMobilePhone { get; set; }

        [DataMember]
        public string Header { get; set; }

        [DataMember]
        public string Content { get; set; }
    }
}
