/*
 * Request message that holds a single nullable ProvisionType value named Type, which may be left
 * unset.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
	[DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionGetRequest
    {
        [DataMember]
        public ProvisionType? Type { get; set; }
    }
}
