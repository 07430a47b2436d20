/*
 * Provision record made of an optional Id, a nullable ProvisionType, free-text Desc, a linked
 * ProductOrganizationId, two timestamps and a NotificationPresent flag. It is the payload of the
 * provision create and modify requests and of the get and get-by-id responses.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionContract
    {

        [DataMember]
        public System.Guid? Id { get; set; }

        [DataMember]
        public ProvisionType? TypeId { get; set; }

        [DataMember]
        public string Desc { get; set; }


        [DataMember]
        public System.Guid? ProductOrganizationId { get; set; }

        /// <summary>
        /// Both DateTime members are nullable, so either timestamp can be absent independently of
        /// the other.
        /// </summary>
        [DataMember]
        public System.DateTime? CreateModifyDateTime { get; set; }

        [DataMember]
        public System.DateTime? SuggestedProductsUpdatedDateTime { get; set; }

        [DataMember]
        public bool? NotificationPresent { get; set; }
    }
}
