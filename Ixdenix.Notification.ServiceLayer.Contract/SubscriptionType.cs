/*
 * Enum data contract with one member; the serializer writes the member's name, not the value 3.
 */
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract {
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public enum SubscriptionType {
        [EnumMember]
        NotifyNewSuggestedProduct = 3
    }
}
