/*
 * Request naming one organization by nullable Guid; the matching response answers with a single
 * Boolean, IsFavorite.
 */
using System;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class FavoriteOrganizationGetByOrganizationRequest
    {
        [DataMember]
        public Guid? OrganizationId { get; set; }
    }
}
