/*
 * Wraps one NotificationAttachmentContract from the business entities namespace as the only member
 * of an attachment creation request.
 */
using Ixdenix.Notification.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationAttachmentCreateRequest
    {
        [DataMember]
        public NotificationAttachmentContract NotificationAttachment { get; set; }
    }
}
