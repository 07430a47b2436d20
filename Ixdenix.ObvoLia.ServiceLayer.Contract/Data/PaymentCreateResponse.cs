/*
 * Response returning one PaymentBaseData as Result for a payment creation call.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PaymentCreateResponse
    {
        [DataMember]
        public PaymentBaseData Result { get; set; }

    }
}
