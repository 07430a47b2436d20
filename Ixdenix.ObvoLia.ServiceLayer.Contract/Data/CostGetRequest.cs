/*
 * Request whose only serialized member is the nullable Guid PurchaseId.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class CostGetRequest
    {
        [DataMember]
        public Guid? PurchaseId { get; set; }
    }
}
