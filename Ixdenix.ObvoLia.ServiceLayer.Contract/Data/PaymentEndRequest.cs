/*
 * Request naming a payment by nullable Guid; same shape as PaymentFailedRequest.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PaymentEndRequest
    {
        [DataMember]
        public Guid? PaymentId { get; set; }
    }
}
