/*
 * Response returning a BaseData as Result, the same envelope shape as CostAllGetResponse.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OpGroupsGetResponse
    {
        [DataMember]
        public BaseData Result { get; set; }
    }
}
