/*
 * Response message that returns an IList of ProductOrganizationUnion pairs. Its members match
 * ProductSelectResponse exactly; only the contract name, which defaults to the class name,
 * differs.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using Ixdenix.ObvoLia.BusinessLayer.Entities;


namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductSelectForDefaultOrganizationResponse
    {
        [DataMember]
        public IList<ProductOrganizationUnion> Result { get; set; }
    }
}
