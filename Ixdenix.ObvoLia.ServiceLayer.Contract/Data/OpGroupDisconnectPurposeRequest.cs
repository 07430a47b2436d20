/*
 * Request with the same members as OpGroupConnectPurposeRequest: an Owner, a PurposeBaseData and
 * an OpGroupBaseData named Opgroup, serialized under a different root name.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OpGroupDisconnectPurposeRequest
    {
        [DataMember]
        public Owner Owner { get; set; }

        [DataMember]
        public PurposeBaseData Purpose { get; set; }

        [DataMember]
        public OpGroupBaseData Opgroup { get; set; }
    }
}
