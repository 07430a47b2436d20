/*
 * Creates a subscription for a user with a notify flag, an email and a mobile number. Order values
 * fix the wire sequence as NotifyNewSuggestedProduct, Email, MobileNumber, UserId.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationSubscriptionCreateRequest
    {
        [DataMember(Order = 1)]
        public bool NotifyNewSuggestedProduct { get; set; }

        [DataMember(Order = 2)]
        public string Email { get; set; }
        [DataMember(Order = 3)]
        public string MobileNumber { get; set; }
        [DataMember(Order = 4)]
        public Guid UserId { get; set; }
    }
}
