/*
 * Response with a single non-nullable Boolean; when the member is absent on deserialization it
 * stays false.
 */
using System;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class FavoriteOrganizationGetByOrganizationResponse
    {
        [DataMember]
        public Boolean IsFavorite { get; set; }
    }
}
