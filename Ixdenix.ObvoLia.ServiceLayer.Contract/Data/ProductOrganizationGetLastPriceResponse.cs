/*
 * Response message that returns a whole ProductItem in Result; it has the same shape as
 * ProductGetLastByIdsResponse.
 */
using System.Runtime.Serialization;


namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationGetLastPriceResponse
    {
        [DataMember]
        public ProductItem Result { get; set; }
    }
}
