/*
 * Two response messages listing suggested products. The first holds
 * ProvisionSuggestedProductBaseData records, while the _Obsolete variant holds SearchProductItem
 * entries, the same shape as ProvisionSuggestedProductGetGenericResponse.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
	[DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionSuggestedProductGetByProvisionResponse
    {
        [DataMember]
        public List<ProvisionSuggestedProductBaseData> SuggestedProducts { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionSuggestedProductGetByProvisionResponse_Obsolete
    {
        [DataMember]
        public List<SearchProductItem> SuggestedProducts { get; set; }
    }
}
