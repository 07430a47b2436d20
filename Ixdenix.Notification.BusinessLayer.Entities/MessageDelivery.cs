/*
 * Carries the header, body and channel of one message; NotificationContract holds a list of these
 * in Delivery.
 */
namespace Ixdenix.Notification.BusinessLayer.Entities
{
    using System.Runtime.Serialization;

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class MessageDelivery
    {
        [DataMember]
        public string Header { get; set; }
        [DataMember]
        public string Body { get; set; }
        /// <summary>
        /// TrasportTypeContract numbers channels differently from NotificationDeliveryType: Email
        /// is 3 here, 5 there.
        /// </summary>
        [DataMember]
        public TrasportTypeContract DeliveryTypeId { get; set; }
    }
}
