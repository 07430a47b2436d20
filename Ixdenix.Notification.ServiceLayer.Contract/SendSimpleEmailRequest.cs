/*
 * Plain email request with a sender, a recipient, a subject and a body.
 */
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class SendSimpleEmailRequest
    {
        [DataMember(Order = 1)]
        public string From { get; set; }

        /// <summary>
        /// Shares Order 1 with From; members with equal Order sort by name, so From is written
        /// before To.
        /// </summary>
        [DataMember(Order = 1)]
        public string To { get; set; }

        [DataMember(Order = 2)]
        public string Subject { get; set; }

        [DataMember(Order = 3)]
        public string Body { get; set; }
    }
}
