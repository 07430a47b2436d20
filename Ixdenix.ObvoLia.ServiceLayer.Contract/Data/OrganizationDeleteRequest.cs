/*
 * Request whose only member is the nullable Guid naming the organization to delete.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationDeleteRequest
    {
        [DataMember]
        public Guid? OrganizationId { get; set; }
    }
}
