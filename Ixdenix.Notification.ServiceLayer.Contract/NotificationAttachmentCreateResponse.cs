/*
 * Reply to attachment creation; the nullable identifier lets the reply carry no id at all.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationAttachmentCreateResponse
    {
        [DataMember]
        public Guid? NotificationAttachmentId { get; set; }
    }
}
