/*
 * Response returning one OpGroupBaseData as Result, matching GetByTypeResponse in shape but not in
 * root type name.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class GlobalOpGroupGetResponse
    {
        [DataMember]
        public OpGroupBaseData Result { get; set; }
    }
}
