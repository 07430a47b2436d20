/*
 * Request whose only serialized member is the nullable Guid OrganizationId.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationGetByIdOwnerIdRequest
    {
        [DataMember]
        public Guid? OrganizationId { get; set; }
    }
}
