/*
 * Contact details returned by the subscription responses: an email, then a mobile number, both
 * strings that may be null.
 */
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class Subscription
    {
        [DataMember(Order = 1)]
        public string Email { get; set; }

        [DataMember(Order = 2)]
        public string MobileNumber { get; set; }

    }
}
