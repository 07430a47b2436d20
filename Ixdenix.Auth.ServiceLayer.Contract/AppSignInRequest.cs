/*
 * Request contract carrying an application's AppId and AppSecret strings, where Order 1 and Order
 * 2 fix their serialized sequence.
 */
using Ixdenix.Auth.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class AppSignInRequest
    {
        [DataMember(Order = 1)]
		public string AppId { get; set; }


        [DataMember(Order = 2)]
        public string AppSecret { get; set; }
    }
}
