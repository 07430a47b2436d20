/*
 * Request naming a cost to delete by the nullable Guid CostId.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class CostDeleteRequest
    {
        [DataMember]
        public Guid? CostId { get; set; }
    }
}
