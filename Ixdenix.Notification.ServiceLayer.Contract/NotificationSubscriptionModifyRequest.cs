/*
 * Carries new contact details, email then mobile number by Order, with no user id in the request
 * itself.
 */
using Ixdenix.Notification.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationSubscriptionModifyRequest
    {
        [DataMember(Order = 1)]
        public string Email { get; set; }
        [DataMember(Order = 2)]
        public string MobileNumber { get; set; }
    }
}
