/*
 * Request whose only member is the nullable Guid of the organization concerned.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationAppCreateRequest
    {
        [DataMember]
        public Guid? OrganizationId { get; set; }
    }
}
