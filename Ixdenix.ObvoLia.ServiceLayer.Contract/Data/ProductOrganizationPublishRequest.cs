/*
 * Request message with the same three members as ProductOrganizationConnectRequest plus an Order.
 * All four are nullable, so any of them can be omitted.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
	[DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationPublishRequest
    {
        [DataMember]
        public System.Guid? ProductId { get; set; }

        [DataMember]
        public System.Guid? OrganizationId { get; set; }

        [DataMember]
        public ProductPublishStateBaseData? PublishStateId { get; set; }

        /// <summary>
        /// Order is a nullable int, unlike the long bounds used by the product paging requests.
        /// </summary>
        [DataMember]
        public int? Order { get; set; }


    }
}
