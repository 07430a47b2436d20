/*
 * Request to create a notification for an optional app and user. Order values fix the wire
 * sequence as AppId, UserId, then the NotificationContract payload.
 */
using Ixdenix.Notification.BusinessLayer.Entities;
using System;
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationCreateRequest
    {
        [DataMember(Order = 1)]
        public Guid? AppId { get; set; }
        [DataMember(Order = 2)]
        public Guid? UserId { get; set; }
        [DataMember(Order = 3)]
        public NotificationContract Notification { get; set; }
    }
}
