/*
 * Request with the same three members as OpGroupConnectPurposeByTypeRequest: an Owner, a
 * PurposeBaseData and an OpGroupTypeBaseData, under a different root name.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OpGroupDisconnectPurposeByTypeRequest
    {
        [DataMember]
        public Owner Owner { get; set; }

        [DataMember]
        public PurposeBaseData Purpose { get; set; }

        [DataMember]
        public OpGroupTypeBaseData OpgroupType { get; set; }
    }
}
