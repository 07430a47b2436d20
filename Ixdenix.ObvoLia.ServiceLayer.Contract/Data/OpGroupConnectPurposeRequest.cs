/*
 * Request naming an Owner, a PurposeBaseData and an OpGroupBaseData named Opgroup; the by-type
 * variant swaps the last member for an OpGroupTypeBaseData.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OpGroupConnectPurposeRequest
    {
        [DataMember]
        public Owner Owner { get; set; }

        [DataMember]
        public PurposeBaseData Purpose { get; set; }

        [DataMember]
        public OpGroupBaseData Opgroup { get; set; }
    }
}
