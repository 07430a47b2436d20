/*
 * Aggregate product record that groups one organization record, its identifier list, info, price
 * and photo list. It is the payload of several create, modify and get messages in this namespace.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductItem
    {


        [DataMember]
        public ProductOrganizationBaseData ProductOrganization { get; set; }

        /// <summary>
        /// Ids and Photos are lists, so each can hold any number of entries, including none, or be
        /// null.
        /// </summary>
        [DataMember]
        public List<ProductOwnerIdenBaseData> Ids { get; set; }

        [DataMember]
        public ProductOrganizationInfoBaseData Info { get; set; }

        [DataMember]
        public ProductOrganizationPriceBaseData Price { get; set; }

        [DataMember]
        public List<ProductOrganizationPhotoBaseData> Photos { get; set; }

    }
}
