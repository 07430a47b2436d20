/*
 * Request whose only member is the OpGroupBaseData named Opgroup, passed whole rather than by id.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OpGroupDeleteRequest
    {
        [DataMember]
        public OpGroupBaseData Opgroup { get; set; }
    }
}
