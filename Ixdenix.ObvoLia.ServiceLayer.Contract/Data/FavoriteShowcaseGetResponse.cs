/*
 * Response returning a List of OrganizationContract named Organizations, the same shape as the
 * favorite organization responses.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class FavoriteShowcaseGetResponse
    {
        [DataMember]
        public List<OrganizationContract> Organizations { get; set; }
    }
}
