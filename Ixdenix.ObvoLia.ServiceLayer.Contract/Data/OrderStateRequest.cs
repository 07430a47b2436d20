/*
 * Names a purchase by PurchaseId together with a PurchaseStateType and Text; StateId is nullable,
 * so an omitted state arrives as null, not the enum's zero value.
 */
using System;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrderStateRequest
    {
        [DataMember]
        public Guid? PurchaseId { get; set; }

        [DataMember]
        public PurchaseStateType? StateId { get; set; }

        [DataMember]
        public string Text { get; set; }
    }
}
