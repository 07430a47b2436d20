/*
 * Reply to notification creation; the identifier is a non-nullable Guid, so it cannot be sent as
 * null.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationCreateResponse
    {
        [DataMember]
        public Guid NotificationId { get; set; }
    }
}
