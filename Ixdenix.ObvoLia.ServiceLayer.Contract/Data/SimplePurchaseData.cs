/*
 * Wrapper contract exposing a public list field of SimplePurchaseDataItem. The initializer gives
 * new instances an empty list, but deserialization skips initializers, so an absent member leaves
 * null.
 */
#region Using

using System.Collections.Generic;
using System.Runtime.Serialization;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class SimplePurchaseData
    {
        #region Properties

        [DataMember]
        public List<SimplePurchaseDataItem> PurchaseList = new List<SimplePurchaseDataItem>();

        #endregion
    }
}
