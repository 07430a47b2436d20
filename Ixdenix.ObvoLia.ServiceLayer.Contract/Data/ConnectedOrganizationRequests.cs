/*
 * Holds the create request, create response and delete request for a connection between an
 * organization and a parent organization. Create and delete take the same two nullable ids;
 * creation returns a ConnectionId, yet deletion names the connection by the id pair rather than by
 * ConnectionId.
 */
using System;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ConnectedOrganizationCreateRequest
    {
        [DataMember]
        public Guid? OrganizationId { get; set; }
        [DataMember]
        public Guid? ParentOrganizationId { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ConnectedOrganizationCreateResponse
    {
        [DataMember]
        public Guid? ConnectionId { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ConnectedOrganizationDeleteRequest
    {
        [DataMember]
        public Guid? OrganizationId { get; set; }
        [DataMember]
        public Guid? ParentOrganizationId { get; set; }
    }
}
