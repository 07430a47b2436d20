/*
 * A code an owner uses to identify a product, with the code's type; each row links one owner id
 * and one product id.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOwnerIdenBaseData
    {
        [DataMember]
        public Guid? Id { get; set; }

        [DataMember]
        public Guid? OwnerId { get; set; }

        [DataMember]
        public Guid? ProductId { get; set; }

        [DataMember]
        public ProductIdenTypeBaseData? TypeId { get; set; }

        [DataMember]
        public string Code { get; set; }
    }
}
