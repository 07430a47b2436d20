/*
 * Pairs two ProductOrganizationBaseData records, DefaultProductOrganization and
 * ProductOrganization, directly, without the ProductOrganizationItem wrappers that
 * ProductOrganizationItemUnion uses.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;


namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationUnion
    {
        [DataMember]
        public ProductOrganizationBaseData DefaultProductOrganization { get; set; }

        [DataMember]
        public ProductOrganizationBaseData ProductOrganization { get; set; }
    }
}
