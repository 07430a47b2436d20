/*
 * Response returning a single OpGroupBaseData as Result, the same shape as
 * GlobalOpGroupGetResponse.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class GetByTypeResponse
    {
        [DataMember]
        public OpGroupBaseData Result { get; set; }
    }
}
