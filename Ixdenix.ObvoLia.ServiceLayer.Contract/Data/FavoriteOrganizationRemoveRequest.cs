/*
 * Request naming, by nullable Guid, the organization to remove; its shape matches
 * FavoriteOrganizationAddRequest.
 */
using System;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class FavoriteOrganizationRemoveRequest
    {
        [DataMember]
        public Guid? OrganizationId { get; set; }
    }
}
