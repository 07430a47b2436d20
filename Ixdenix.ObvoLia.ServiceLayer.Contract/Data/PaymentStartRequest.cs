/*
 * Request naming a payment by nullable Guid together with a ServiceBaseData, a PaymentMethod, a
 * UnitTypeBaseData and an int UnitNumber.
 */
using System;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PaymentStartRequest
    {
        [DataMember]
        public Guid? PaymentId { get; set; }

        [DataMember]
        public ServiceBaseData ServiceId { get; set; }

        [DataMember]
        public PaymentMethod PaymentMethod { get; set; }

        [DataMember]
        public UnitTypeBaseData UnitTypeId { get; set; }

        /// <summary>
        /// UnitNumber is a non-nullable int, so an omitted value deserializes as 0 rather than
        /// null.
        /// </summary>
        [DataMember]
        public int UnitNumber { get; set; }
    }
}
