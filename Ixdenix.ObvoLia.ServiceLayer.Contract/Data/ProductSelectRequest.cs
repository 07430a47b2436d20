/*
 * Request message of nullable filters, a StartIndex/EndIndex pair of long bounds and a nullable
 * TotalCount. ProductGetRequest uses StartFrom/EndWith for its bounds instead, so the serialized
 * member names differ between the two.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductSelectRequest
    {
        [DataMember]
        public System.Guid? OrganizationId { get; set; }


        [DataMember]
        public System.Guid? GlobalPurposeId { get; set; }

        [DataMember]
        public ProductPublishStateBaseData? PublishState { get; set; }

        [DataMember]
        public long? StartIndex { get; set; }

        [DataMember]
        public long? EndIndex { get; set; }

        [DataMember]
        public long? TotalCount { get; set; }


    }
}
