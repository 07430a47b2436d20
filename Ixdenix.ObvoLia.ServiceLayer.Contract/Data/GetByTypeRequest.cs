/*
 * Request pairing an Owner with an OpGroupTypeBaseData; the matching response returns one
 * OpGroupBaseData rather than a list.
 */
using System;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class GetByTypeRequest
    {
        [DataMember]
        public Owner Owner { get; set; }

        [DataMember]
        public OpGroupTypeBaseData Type { get; set; }

    }
}
