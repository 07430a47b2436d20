/*
 * Data contract for a message as its receiver sees it: sender details, header, short content,
 * delivery status and publication date.
 */
namespace Ixdenix.Notification.BusinessLayer.Entities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class MessageOut
    {
        [DataMember]
        public Guid MessageId { get; set; }
        [DataMember]
        public Guid SenderId { get; set; }
        [DataMember]
        public string SenderName { get; set; }
        /// <summary>
        /// Nullable, so a sender may have no logo.
        /// </summary>
        [DataMember]
        public Guid? SenderLogoId { get; set; }
        [DataMember]
        public string Header { get; set; }
        [DataMember]
        public string ContentShort { get; set; }
        /// <summary>
        /// Takes NotificationDeliveryStatusType values, Sent (1) through Failed (4).
        /// </summary>
        [DataMember]
        public NotificationDeliveryStatusType Status { get; set; }
        [DataMember]
        public DateTime PublicationDate { get; set; }

    }
}
