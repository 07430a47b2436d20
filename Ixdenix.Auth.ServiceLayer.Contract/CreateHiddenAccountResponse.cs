/*
 * Response contract returning a HiddenAccountContract in Result, where Order 1 makes it the first
 * serialized member of this type.
 */
using System.Runtime.Serialization;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class CreateHiddenAccountResponse
    {
        [DataMember(Order = 1)]
        public HiddenAccountContract Result { get; set; }
        
    }
}
