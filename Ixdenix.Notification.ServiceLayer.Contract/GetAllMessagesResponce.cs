/*
 * Reply to a message listing, with the MessageOut items and an optional total count. No Order is
 * set, so members serialize alphabetically: Messages, then TotalCount.
 */
using Ixdenix.Notification.BusinessLayer.Entities;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class GetAllMessagesResponce
    {
        [DataMember]
        public IList<MessageOut> Messages { get; set; }
        [DataMember]
        public long? TotalCount { get; set; }
    }
}
