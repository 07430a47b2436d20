/*
 * Message bundling a ProductOrganizationBaseData, a ProductBaseData and a
 * ProductOrganizationPriceBaseData into one serialized object. No member is marked IsRequired, so
 * any of the three may be absent.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class IdentifyProductPriceMessage
    {
        [DataMember]
        public ProductOrganizationBaseData ProductOrganization { get; set; }

        [DataMember]
        public ProductBaseData Product { get; set; }

        [DataMember]
        public ProductOrganizationPriceBaseData ProductOrganizationPrice { get; set; }
    }
}
