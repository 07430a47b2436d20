/*
 * Response envelope whose single serialized member, Result, returns a BaseData value under the
 * shared contract namespace.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class CostAllGetResponse
    {
        [DataMember]
        public BaseData Result { get; set; }

    }
}
