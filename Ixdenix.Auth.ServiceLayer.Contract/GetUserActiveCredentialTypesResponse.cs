/*
 * Response contract listing AvailableLoginMethods values in Result. The list is null unless
 * assigned, and the List type does not prevent duplicate entries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class GetUserActiveCredentialTypesResponse
    {
        [DataMember]
        public List<AvailableLoginMethods> Result { get; set; }
    }
}
