/*
 * Response returning a List of OrganizationContract in a member named Organizations rather than
 * Result, so clients read that element name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class FavoriteOrganizationGetResponse
    {
        [DataMember]
        public List<OrganizationContract> Organizations { get; set; }
    }
}
