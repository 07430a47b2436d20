/*
 * Response message that returns one PurchaseContract in Result, which stays null when none is set.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
	[DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseGetByIdResponse
    {
        [DataMember]
        public PurchaseContract Result { get; set; }
    }
}
