/*
 * Wraps one Apis instance as the serializable Result of a response.
 */
using System.Runtime.Serialization;

namespace Ixdenix.Api.ServiceLayer.Contract
{
	[DataContract(Namespace = "Ixdenix.DataContract")]
	public class GetApisResponse
	{
		[DataMember]
		public Apis Result { get; set; }
	}
}
