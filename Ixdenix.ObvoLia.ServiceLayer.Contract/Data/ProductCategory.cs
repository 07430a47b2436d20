/*
 * Category entry used in Product.Categories: a string id plus an optional CategoryIdType,
 * serialized in that order because of their Order values.
 */
#region Using

using System;
using System.Runtime.Serialization;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductCategory
    {
        #region Properties

        [DataMember(Order = 1)]
        public string Id { get; set; }
        [DataMember(Order = 2)]
        public CategoryIdType? Type { get; set; }

        #endregion
    }
}
