/*
 * Request message with the same filter members and StartFrom/EndWith bounds as ProductGetRequest,
 * plus a nullable TotalCount. All seven members are nullable or reference types, so a sender may
 * leave any of them unset.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationGetShowcaseCatalogRequest
    {
        [DataMember]
        public System.Guid? OrganizationId { get; set; }

        [DataMember]
        public string Query { get; set; }

        [DataMember]
        public System.Guid? GlobalPurposeId { get; set; }

        [DataMember]
        public ProductPublishStateBaseData? PublishState { get; set; }

        [DataMember]
        public long? StartFrom { get; set; }

        [DataMember]
        public long? EndWith { get; set; }

        /// <summary>
        /// TotalCount is the one member this request adds beyond ProductGetRequest's set.
        /// </summary>
        [DataMember]
        public long? TotalCount { get; set; }
    }
}
