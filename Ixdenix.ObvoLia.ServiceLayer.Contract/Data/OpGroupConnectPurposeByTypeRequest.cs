/*
 * Request naming an Owner, a PurposeBaseData and an OpGroupTypeBaseData. It gives the group as a
 * type, whereas OpGroupConnectPurposeRequest passes an OpGroupBaseData directly.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OpGroupConnectPurposeByTypeRequest
    {
        [DataMember]
        public Owner Owner { get; set; }

        [DataMember]
        public PurposeBaseData Purpose { get; set; }

        [DataMember]
        public OpGroupTypeBaseData OpgroupType { get; set; }
    }
}
