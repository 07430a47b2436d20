/*
 * Returns the Subscription contract, holding an email and a mobile number, as its single ordered
 * Result member.
 */
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationSubscriptionGetInternalResponse
    {
        [DataMember(Order = 1)]
        public Subscription Result { get; set; }

    }
}
