/*
 * Reply holding one NotificationItemContract, which stays null when the member is left unset.
 */
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationGetByIdResponse
    {
        [DataMember]
        public NotificationItemContract Notification { get; set; }
    }
}
