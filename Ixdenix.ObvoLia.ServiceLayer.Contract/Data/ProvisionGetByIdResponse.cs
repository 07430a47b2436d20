/*
 * Response message that returns one ProvisionContract in Result, which stays null when the sender
 * sets none.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionGetByIdResponse
    {
        [DataMember]
        public ProvisionContract Result { get; set; }
    }
}
