/*
 * Response message that lists ProvisionSuggestedProductBaseData records under the member name
 * SeletedSuggestedProductList, which is also the serialized element name.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionSuggestedProductGetSelectedResponse
    {
        [DataMember]
        public List<ProvisionSuggestedProductBaseData> SeletedSuggestedProductList { get; set; }
    }
}
