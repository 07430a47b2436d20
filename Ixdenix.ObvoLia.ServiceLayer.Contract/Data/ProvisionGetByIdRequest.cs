/*
 * Request message that holds one optional ProvisionId Guid.
 */
using System.Runtime.Serialization;


namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionGetByIdRequest
    {

        [DataMember]
        public System.Guid? ProvisionId { get; set; }
    }
}
