/*
 * Reply with an optional integer result, which is null when no value is set.
 */
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationCheckResponse
    {
        [DataMember]
        public int? Result { get; set; }
    }
}
