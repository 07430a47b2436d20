/*
 * Request message that pairs an OrganizationEntity with an array of ProductOwnerIdenBaseData
 * identifiers, both serialized under the shared Ixdenix.DataContract namespace.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductGetLastByIdsRequest
    {
        [DataMember]
        public OrganizationEntity Organization { get; set; }

        [DataMember]
        public ProductOwnerIdenBaseData[] ProductIds { get; set; }

    }
}
