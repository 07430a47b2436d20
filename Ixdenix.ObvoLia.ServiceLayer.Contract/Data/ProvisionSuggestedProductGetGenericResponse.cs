/*
 * Response message that lists SearchProductItem entries under SuggestedProducts; the list may be
 * empty or null.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;


namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
	[DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionSuggestedProductGetGenericResponse
    {
        [DataMember]
        public List<SearchProductItem> SuggestedProducts { get; set; }
    }

 
}
