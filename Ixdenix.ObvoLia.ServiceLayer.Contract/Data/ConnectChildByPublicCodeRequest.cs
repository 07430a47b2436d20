/*
 * Pairs two Owner entities, OwnerParent and Owner, in one message; without an explicit Order,
 * DataContractSerializer writes them alphabetically, Owner before OwnerParent.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ConnectChildByPublicCodeRequest
    {
        [DataMember]
        public Owner OwnerParent { get; set; }

        [DataMember]
        public Owner Owner { get; set; }
    }
}
