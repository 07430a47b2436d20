/*
 * Request message of optional product filters plus a StartFrom/EndWith pair of long bounds. Every
 * member is a nullable or reference type, so any of them may arrive unset.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductGetRequest
    {
        [DataMember]
        public System.Guid? OrganizationId { get; set; }

        [DataMember]
        public string Query { get; set; }

        [DataMember]
        public System.Guid? GlobalPurposeId { get; set; }

        /// <summary>
        /// PublishState is a nullable value type, so it can be absent as well as set to one of its
        /// values.
        /// </summary>
        [DataMember]
        public ProductPublishStateBaseData? PublishState { get; set; }

        [DataMember]
        public long? StartFrom { get; set; }

        [DataMember]
        public long? EndWith { get; set; }


    }
}
