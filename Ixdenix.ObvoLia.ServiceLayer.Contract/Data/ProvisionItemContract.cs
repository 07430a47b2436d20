/*
 * Pairs a ProvisionSuggestedProductBaseData record with a SearchProductItem, so one entry carries
 * both shapes side by side; either member may be null.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;


namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
	[DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionItemContract
    {
        [DataMember]
        public ProvisionSuggestedProductBaseData ProvisionSuggestedProductItem { get; set; }

        [DataMember]
        public SearchProductItem SearchItem { get; set; }

    }
}
