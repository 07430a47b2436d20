/*
 * Response contract holding one string, TempPassword, serialized with Order 1 under the
 * Ixdenix.DataContract namespace.
 */
using System.Runtime.Serialization;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ActivateHiddenAccountResponse
    {
        [DataMember(Order = 1)]
        public string TempPassword { get; set; }

    }    
}
