/*
 * Result wrapper pairing a BaseDataWithCount with a list of ProductItem values; CostOwnGetResponse
 * and CostInheritedGetResponse return it as their Result.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ExtendedBaseDataWithCount
    {
        [DataMember]
        public BaseDataWithCount BaseDataWithCount { get; set; }

        [DataMember]
        public List<ProductItem> ProductItems { get; set; }

    }
}
