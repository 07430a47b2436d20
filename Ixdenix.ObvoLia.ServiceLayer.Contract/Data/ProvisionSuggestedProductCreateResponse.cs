/*
 * Response message that returns a nullable ProvisionSuggestedProductId Guid, which may arrive
 * null.
 */
using System.Runtime.Serialization;


namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionSuggestedProductCreateResponse
    {
        [DataMember]
        public System.Guid? ProvisionSuggestedProductId { get; set; }
    }
}
