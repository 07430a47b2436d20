/*
 * Minimal product record with id, ProduserId, name and description.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductBaseData
    {
        [DataMember]
        public Guid? Id { get; set; }

        [DataMember]
        public Guid? ProduserId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Desc { get; set; }
    }
}
