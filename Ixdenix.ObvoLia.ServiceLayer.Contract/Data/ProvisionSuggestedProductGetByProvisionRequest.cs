/*
 * Two request messages keyed by one optional ProvisionId: the first adds a nullable
 * StartFrom/EndWith pair, while the _Obsolete variant carries only the ProvisionId.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
	[DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionSuggestedProductGetByProvisionRequest
    {
        [DataMember]
        public System.Guid? ProvisionId { get; set; }

        /// <summary>
        /// These bounds are int here, unlike the long bounds of the product requests.
        /// </summary>
        [DataMember]
        public int? StartFrom { get; set; }

        [DataMember]
        public int? EndWith { get; set; }

    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionSuggestedProductGetByProvisionRequest_Obsolete
    {
        [DataMember]
        public System.Guid? ProvisionId { get; set; }
    }
}
