/*
 * Pairs an optional operation id with an enabled flag. With no Order set, Enabled serializes
 * before OperationId.
 */
using System.Runtime.Serialization;

namespace Ixdenix.Notification.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class Operation
    {
        [DataMember]
        public int? OperationId { get; set; }

        [DataMember]
        public bool Enabled { get; set; }
    }
}
