/*
 * Request carrying the modified CostBaseData as one nested member, serialized whole.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class CostModifyRequest
    {
        [DataMember]
        public CostBaseData Cost { get; set; }
    }
}
