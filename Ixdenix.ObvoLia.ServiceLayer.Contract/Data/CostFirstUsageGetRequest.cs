/*
 * Request wrapping one CostBaseData as the sole serialized member of a first-usage query.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class CostFirstUsageGetRequest
    {
        [DataMember]
        public CostBaseData Cost { get; set; }
    }
}
