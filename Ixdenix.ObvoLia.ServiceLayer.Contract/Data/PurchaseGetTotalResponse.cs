/*
 * Response contract wrapping one TotalCountAndSum result, whose cost and count are both nullable.
 */
#region Using

using System.Runtime.Serialization;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseGetTotalResponse
    {
        #region Properties

        [DataMember]
        public TotalCountAndSum Result { get; set; }

        #endregion
    }
}
