/*
 * Request whose only serialized member is the nullable Guid OrganizationId naming the organization
 * to query.
 */
using System;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class FavoriteShowcaseGetRequest
    {
        [DataMember]
        public Guid? OrganizationId { get; set; }
    }
}
