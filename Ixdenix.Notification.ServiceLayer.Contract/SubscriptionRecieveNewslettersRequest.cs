/*
 * Carries a single Subscribed flag; as a bool, it cannot be null.
 */
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class SubscriptionRecieveNewslettersRequest
    {
        [DataMember]
        public bool Subscribed { get; set; }
    }
}
