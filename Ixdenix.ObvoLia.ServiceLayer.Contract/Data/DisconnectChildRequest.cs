/*
 * Request carrying two Owner values, OwnerParent and Owner, so the parent and the other owner
 * travel as separate members.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class DisconnectChildRequest
    {
        [DataMember]
        public Owner OwnerParent { get; set; }

        [DataMember]
        public Owner Owner { get; set; }

    }
}
