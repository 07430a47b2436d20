/*
 * Request message that wraps one business-layer ProvisionSuggestedProductBaseData record as its
 * only member.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
	[DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionSuggestedProductCreateRequest
    {
        [DataMember]
        public ProvisionSuggestedProductBaseData ProvisionSuggestedProduct { get; set; }
    }
}
