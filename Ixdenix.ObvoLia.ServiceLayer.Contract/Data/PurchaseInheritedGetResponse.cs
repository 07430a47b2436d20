/*
 * Response contract wrapping one ExtendedBaseDataWithCount result, which is null when the member
 * is absent.
 */
#region Using

using System.Runtime.Serialization;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseInheritedGetResponse
    {
        #region Properties

        [DataMember]
        public ExtendedBaseDataWithCount Result { get; set; }

        #endregion
    }
}
