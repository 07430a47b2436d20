/*
 * Purchase record with an optional Id, LocalId text, Date, decimal TotalPrice, two text fields,
 * the organization's Id, name and public id, and a nullable PurchaseStateType. It has all of
 * PurchaseCreateContract's members plus Id and the three organization fields.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;


namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseContract
    {
        [DataMember]
        public System.Guid? Id { get; set; }

        [DataMember]
        public string LocalId { get; set; }

        [DataMember]
        public System.DateTime? Date { get; set; }

        /// <summary>
        /// A decimal keeps the price exact in base ten; null means no total was sent.
        /// </summary>
        [DataMember]
        public decimal? TotalPrice { get; set; }

        [DataMember]
        public string TotalDesc { get; set; }

        [DataMember]
        public string Info { get; set; }

        [DataMember]
        public System.Guid? OrganizationId { get; set; }

        [DataMember]
        public string OrganizationName { get; set; }

        [DataMember]
        public string OrganizationPublicId { get; set; }

        [DataMember]
        public PurchaseStateType? StateId { get; set; }
    }
}
