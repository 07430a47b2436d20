/*
 * Response message that carries an IList of ProductOrganizationUnion records, each holding a
 * default and a second ProductOrganizationBaseData.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using Ixdenix.ObvoLia.BusinessLayer.Entities;


namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductSelectResponse
    {
        [DataMember]
        public IList<ProductOrganizationUnion> Result { get; set; }
    }
}
