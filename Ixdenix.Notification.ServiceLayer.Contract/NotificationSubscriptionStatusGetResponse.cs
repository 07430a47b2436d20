/*
 * Reply wrapping a SubscriptionStatus object, which holds the single NotifyNewSuggestedProduct
 * flag.
 */
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationSubscriptionStatusGetResponse
    {
        [DataMember]
        public SubscriptionStatus SubscriptionStatus { get; set; }
    }
}
