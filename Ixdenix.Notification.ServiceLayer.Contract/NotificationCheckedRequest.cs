/*
 * Same shape as the check request, a single non-nullable delivery type, but kept as a separate
 * contract class.
 */
using Ixdenix.Notification.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationCheckedRequest
    {
        [DataMember]
        public NotificationDeliveryType NotificationDeliveryType { get; set; }
    }
}
