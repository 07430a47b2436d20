/*
 * Response wrapping an OrganizationAppCredentials pair of AppId and AppSecret strings as Result.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationCreateAppResponse
    {
        [DataMember]
        public OrganizationAppCredentials Result { get; set; }
    }
}
