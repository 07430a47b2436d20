/*
 * Response message that returns the ProductOrganizationBaseData record alone, without the ids,
 * info, price or photos that ProductItem adds.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;


namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationCreateResponse
    {
        [DataMember]
        public ProductOrganizationBaseData ProductOrganization { get; set; }
    }
}
