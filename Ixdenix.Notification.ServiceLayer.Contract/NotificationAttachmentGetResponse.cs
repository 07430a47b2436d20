/*
 * Reply that lists attachments as a concrete List of NotificationAttachmentContract, so the
 * receiver gets an indexable, growable list.
 */
using Ixdenix.Notification.BusinessLayer.Entities;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationAttachmentGetResponse
    {
        [DataMember]
        public List<NotificationAttachmentContract> NotificationAttachments { get; set; }
    }
}
