/*
 * Response contract returning a list of AppCredentials in Result. The list is null unless
 * assigned, which serializes differently from an empty list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class GetAppsResponse
    {
        [DataMember]
        public List<AppCredentials> Result { get; set; }
    }
}
