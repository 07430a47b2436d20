/*
 * Pairs two ProductOrganizationItem wrappers, DefaultProductOrganizationItem and
 * ProductOrganizationItem, so one message can carry both records side by side; either may be null.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;


namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationItemUnion
    {
        [DataMember]
        public ProductOrganizationItem DefaultProductOrganizationItem { get; set; }

        [DataMember]
        public ProductOrganizationItem ProductOrganizationItem { get; set; }
    }
}
