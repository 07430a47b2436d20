/*
 * Looks up a subscription by user id; the id is nullable and may be absent.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationSubscriptionGetInternalRequest
    {
        [DataMember(Order = 1)]
        public Guid? UserId { get; set; }
    }
}
