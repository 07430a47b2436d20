/*
 * Filter for listing notifications: a required delivery type plus an optional user, local id,
 * notification type and object id. Optional members that are not set stay null.
 */
using Ixdenix.Notification.BusinessLayer.Data;
using Ixdenix.Notification.BusinessLayer.Entities;
using System;
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationGetListRequest
    {
        [DataMember]
        public Guid? UserId { get; set; }
        [DataMember]
        public NotificationDeliveryType NotificationDeliveryType { get; set; }
        [DataMember]
        public string LocalId { get; set; }
        [DataMember]
        public NotificationType? NotificationTypeId { get; set; }
        [DataMember]
        public Guid? ObjectId { get; set; }
        /// <summary>
        /// Both index bounds are nullable, so a caller may send either, both or neither.
        /// </summary>
        [DataMember]
        public int? StartIndex { get; set; }
        [DataMember]
        public int? EndIndex { get; set; }
    }
}
