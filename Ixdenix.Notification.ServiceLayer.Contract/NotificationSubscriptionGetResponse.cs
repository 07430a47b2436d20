/*
 * Same shape as the internal response: one Subscription under Result.
 */
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationSubscriptionGetResponse
    {
        [DataMember(Order = 1)]
        public Subscription Result { get; set; }

    }
}
