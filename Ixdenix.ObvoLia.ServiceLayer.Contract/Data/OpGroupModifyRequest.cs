/*
 * Request carrying the whole modified OpGroupBaseData in Opgroup, the same shape as
 * OpGroupDeleteRequest.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OpGroupModifyRequest
    {
        [DataMember]
        public OpGroupBaseData Opgroup { get; set; }
    }
}
