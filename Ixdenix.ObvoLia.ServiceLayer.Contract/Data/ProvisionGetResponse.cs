/*
 * Response message that lists ProvisionContract records; the list may be empty or null.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
	[DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionGetResponse
    {
        [DataMember]
        public List<ProvisionContract> Provisions { get; set; }
    }
}
