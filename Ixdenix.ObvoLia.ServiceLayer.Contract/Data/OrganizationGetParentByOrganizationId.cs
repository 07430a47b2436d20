/*
 * The request takes one nullable OrganizationId; the response returns a single
 * OrganizationContract in Result, which deserializes as null if the sender omits it or sends nil.
 */
using System;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationGetParentByOrganizationIdRequest
    {
        [DataMember]
        public Guid? OrganizationId { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationGetParentByOrganizationIdResponse
    {
        [DataMember]
        public OrganizationContract Result { get; set; }
    }
}
