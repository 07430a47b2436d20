/*
 * Request message of nullable filters with a StartIndex/EndIndex pair of long bounds. It has
 * ProductSelectRequest's members except TotalCount, and unlike ProductGetRequest it has no Query
 * string.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;


namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductSelectForDefaultOrganizationRequest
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


    }
}
