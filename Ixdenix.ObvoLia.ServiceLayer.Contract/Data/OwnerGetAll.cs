/*
 * Requests owners by an OwnerOriginType with optional long? StartIndex and EndIndex, and returns
 * Owner entities in Result. OriginTypeId is not nullable, so an omitted value deserializes as the
 * type's default.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerGetAllRequest
    {
        [DataMember]
        public OwnerOriginType OriginTypeId { get; set; }

        [DataMember]
        public long? StartIndex { get; set; }

        [DataMember]
        public long? EndIndex { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerGetAllResponse
    {
        [DataMember]
        public List<Owner> Result { get; set; }
    }
}
