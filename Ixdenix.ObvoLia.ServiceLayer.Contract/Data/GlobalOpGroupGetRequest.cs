/*
 * Request carrying only an Owner; GlobalOpGroupGetResponse returns a single OpGroupBaseData as
 * Result.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class GlobalOpGroupGetRequest
    {
        [DataMember]
        public Owner Owner { get; set; }
    }
}
