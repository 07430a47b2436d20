/*
 * Pairs an OrganizationId with a nullable OrganizationPublishStateBaseData; since both are
 * nullable, an omitted member arrives as null rather than as a default.
 */
using System;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationPublishRequest
    {
        [DataMember]
        public Guid? OrganizationId { get; set; }

        [DataMember]
        public OrganizationPublishStateBaseData? PublishStateId { get; set; }
    }
}
