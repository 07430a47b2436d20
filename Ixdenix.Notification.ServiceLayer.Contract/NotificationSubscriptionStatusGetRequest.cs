/*
 * Asks for one user's subscription status; the user id is a non-nullable Guid, so it cannot be
 * sent as null.
 */
using Ixdenix.Notification.BusinessLayer.Entities;
using System;
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationSubscriptionStatusGetRequest
    {
        [DataMember]
        public Guid UserId { get; set; }
    }
}
