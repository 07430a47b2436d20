/*
 * Defines the request and response for reading one organization by id; OrganizationId is nullable,
 * so an omitted id deserializes as null rather than Guid.Empty, and the reply wraps one
 * OrganizationContract.
 */
using Ixdenix.Ccl.Contract;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using System;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationGetByIdRequest
    {
        [DataMember()]
        public Guid? OrganizationId { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationGetByIdResponse
    {
        [DataMember()]
        public OrganizationContract Result { get; set; }
    }
}
