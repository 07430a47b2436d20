/*
 * Request message that carries one complete ProductItem as its only member.
 */
using System.Runtime.Serialization;
namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationCreateRequest
    {
        [DataMember]
        public ProductItem ProductItem { get; set; }

    }
}
