/*
 * Response returning the matched organizations as a List of OrganizationContract, the element type
 * the other favorite organization responses use too.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class FavoriteOrganizationGetByPositionResponse
    {
        [DataMember]
        public List<OrganizationContract> Organizations { get; set; }
    }
}
