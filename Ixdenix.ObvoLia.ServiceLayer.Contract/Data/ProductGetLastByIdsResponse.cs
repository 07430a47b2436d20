/*
 * Response message that carries one ProductItem in Result, which stays null when the sender sets
 * none.
 */
using System.Runtime.Serialization;


namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductGetLastByIdsResponse
    {
        [DataMember]
        public ProductItem Result { get; set; }
    }
}
