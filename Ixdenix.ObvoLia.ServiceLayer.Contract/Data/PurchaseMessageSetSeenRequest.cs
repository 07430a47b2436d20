/*
 * Request contract pairing an optional purchase Guid with an optional Seen flag. Both are
 * nullable, so false and absent stay distinguishable.
 */
#region Using

using System;
using System.Runtime.Serialization;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseMessageSetSeenRequest
    {
        #region Properties

        [DataMember]
        public Guid? PurchaseId { get; set; }
        [DataMember]
        public bool? Seen { get; set; }

        #endregion
    }
}
