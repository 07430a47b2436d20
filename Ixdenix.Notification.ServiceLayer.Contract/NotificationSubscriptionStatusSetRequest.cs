/*
 * Sets the NotifyNewSuggestedProduct flag; because it is a plain bool, a missing element leaves it
 * false.
 */
using Ixdenix.Notification.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationSubscriptionStatusSetRequest
    {
        [DataMember]
        public bool NotifyNewSuggestedProduct { get; set; }
    }
}
