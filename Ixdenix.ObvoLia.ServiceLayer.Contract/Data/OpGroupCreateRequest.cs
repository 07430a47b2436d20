/*
 * Request carrying an Owner, the OpGroupBaseData to create and an OpGroupHierarchyBaseData, all
 * three sent as separate members of one message.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OpGroupCreateRequest
    {
        [DataMember]
        public Owner Owner { get; set; }

        [DataMember]
        public OpGroupBaseData Opgroup { get; set; }

        [DataMember]
        public OpGroupHierarchyBaseData Hierarchy { get; set; }
    }
}
