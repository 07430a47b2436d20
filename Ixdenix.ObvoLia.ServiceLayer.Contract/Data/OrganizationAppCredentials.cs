/*
 * Pair of strings, AppId and AppSecret, returned inside OrganizationCreateAppResponse as its
 * Result member.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationAppCredentials
    {
        [DataMember]
        public string AppId { get; set; }

        [DataMember]
        public string AppSecret { get; set; }
    }
}
