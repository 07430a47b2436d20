/*
 * Request to send one message, made of a subject, a body and an HTML string, to a list of mail
 * addresses. With no Order set, members serialize alphabetically by name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class MessageSendRequest
    {
        [DataMember]
        public string Subject { get; set; }
        [DataMember]
        public string Body { get; set; }
        [DataMember]
        public string HtmlAsAttachment { get; set; }
        [DataMember]
        public IList<string> Mails { get; set; }
    }
}
