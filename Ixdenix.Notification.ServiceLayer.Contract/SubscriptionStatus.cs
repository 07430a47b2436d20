/*
 * Holds the notify flag returned by the subscription status get response.
 */
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class SubscriptionStatus
    {
        [DataMember]
        public bool NotifyNewSuggestedProduct { get; set; }
    }
}
