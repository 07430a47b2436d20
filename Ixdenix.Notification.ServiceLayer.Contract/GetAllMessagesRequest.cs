/*
 * Request filter for listing messages: a delivery type and a date window, plus optional number
 * bounds and a count. Each member has an explicit Order value, which fixes the element sequence on
 * the wire.
 */
using Ixdenix.Notification.BusinessLayer.Entities;
using System;
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class GetAllMessagesRequest
    {
        [DataMember(Order = 1)]
        public NotificationDeliveryType DeliveryType { get; set; }
        [DataMember(Order = 2)]
        public DateTime DateFrom { get; set; }
        [DataMember(Order = 3)]
        public DateTime DateTo { get; set; }
        /// <summary>
        /// The bounds and count are nullable, so a caller may leave any of them out.
        /// </summary>
        [DataMember(Order = 4)]
        public long? StartNumber { get; set; }
        [DataMember(Order = 5)]
        public long? EndNumber { get; set; }
        [DataMember(Order = 6)]
        public long? TotalCount { get; set; }
    }
}
