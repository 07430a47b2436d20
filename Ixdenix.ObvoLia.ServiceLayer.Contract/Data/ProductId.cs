/*
 * Identifier entry used in Product.Ids, pairing a string id with an optional
 * ProductIdenTypeBaseData type; the Order values keep Id before Type in the serialized element.
 */
#region Using

using System;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductId
    {
        #region Properties

        [DataMember(Order = 1)]
        public string Id { get; set; }
        [DataMember(Order = 2)]
        public ProductIdenTypeBaseData? Type { get; set; }

        #endregion
    }
}
