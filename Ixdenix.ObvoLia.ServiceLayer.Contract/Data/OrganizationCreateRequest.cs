/*
 * Request carrying an OrganizationContract, a nullable parent organization Guid and a nullable
 * OrganizationTypeBaseData. The two nullable members can each be left null, apart from the
 * organization data.
 */
using System;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationCreateRequest
    {
        [DataMember]
        public OrganizationContract Organization { get; set; }

        [DataMember]
        public Guid? OrganizationParentId { get; set; }

        [DataMember]
        public OrganizationTypeBaseData? OrganizationTypeId { get; set; }
    }
}
