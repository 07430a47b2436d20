/*
 * Request message that names a product and an organization by optional Guid, plus a nullable
 * ProductPublishStateBaseData value sent under the member name PublishStateId.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
	[DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationConnectRequest
    {
        [DataMember]
        public System.Guid? ProductId { get; set; }

        [DataMember]
        public System.Guid? OrganizationId { get; set; }

        [DataMember]
        public ProductPublishStateBaseData? PublishStateId { get; set; }
    }
}
