/*
 * Reports the outcome of a transmission, with one result item for the sender and one for each
 * customer. Each item carries a message id, an optional status and an optional error report.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class TransmitionResult
    {
        [DataMember(Order = 1)]
        public TransmitionResultItem Sender { get; set; }

        [DataMember(Order = 2)]
        public List<TransmitionResultItem> Customers { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public enum TransmitionStatus
    {
        [EnumMember]
        Verified = 1,
        [EnumMember]
        Rejected = 2,
        [EnumMember]
        Accepted = 3
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class TransmitionResultItem
    {
        [DataMember(Order = 1)]
        public string MessageId { get; set; }

        /// <summary>
        /// Nullable, so an item can be returned with only its message id or an error.
        /// </summary>
        [DataMember(Order = 2)]
        public TransmitionStatus? Status { get; set; }

        [DataMember(Order = 3)]
        public TransmitionError Error { get; set; }
    }
}
