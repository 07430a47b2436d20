/*
 * Request carrying one CostBaseData to create, sent whole as a single nested data member.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class CostCreateRequest
    {
        [DataMember]
        public CostBaseData Cost { get; set; }

    }
}
