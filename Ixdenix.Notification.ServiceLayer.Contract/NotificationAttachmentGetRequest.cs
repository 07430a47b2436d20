/*
 * Asks for attachments by notification id; the id is nullable, so it may be absent.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationAttachmentGetRequest
    {
        [DataMember]
        public Guid? NotificationId { get; set; }
    }
}
