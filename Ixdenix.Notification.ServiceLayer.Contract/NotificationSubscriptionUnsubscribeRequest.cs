/*
 * Carries the same single flag as the status set request, under a separate contract name.
 */
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationSubscriptionUnsubscribeRequest
    {
        [DataMember]
        public bool NotifyNewSuggestedProduct { get; set; }
    }
}
