/*
 * Serializable payment record: which owner paid for which service, order and invoice numbers,
 * activation, expiration and payment dates, units bought, total price, transaction status and
 * payment method.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PaymentBaseData
    {
        [DataMember]
        public Guid? Id { get; set; }

        [DataMember]
        public Guid? OwnerId { get; set; }

        [DataMember]
        public ServiceBaseData? ServiceId { get; set; }

        [DataMember]
        public string OrderNumber { get; set; }

        [DataMember]
        public string InvoiceNumber { get; set; }

        [DataMember]
        public DateTime? ActivationDate { get; set; }

        [DataMember]
        public DateTime? ExpirationDate { get; set; }

        [DataMember]
        public DateTime? PaymentDate { get; set; }

        /// <summary>
        /// UnitTypeId gives the kind of unit and UnitNumber the count; each is nullable on its own.
        /// </summary>
        [DataMember]
        public UnitTypeBaseData? UnitTypeId { get; set; }

        [DataMember]
        public int? UnitNumber { get; set; }

        /// <summary>
        /// TotalPrice is stored as given; no code here computes it from the unit fields.
        /// </summary>
        [DataMember]
        public decimal? TotalPrice { get; set; }

        [DataMember]
        public TransactionStatusBaseData? TransactionStatusId { get; set; }

        [DataMember]
        public PaymentMethod? Method { get; set; }
    }
}
