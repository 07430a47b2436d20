/*
 * Reply carrying the listed notifications as a List of NotificationItemContract, the same item
 * type the by-id reply uses.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationGetListResponse
    {
        [DataMember]
        public List<NotificationItemContract> NotificationList { get; set; }
    }
}
