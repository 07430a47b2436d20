/*
 * Wrapper that holds one ProductOrganizationBaseData and is used for both members of
 * ProductOrganizationItemUnion.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationItem
    {
        [DataMember]
        public ProductOrganizationBaseData ProductOrganization { get; set; }
    }
}
