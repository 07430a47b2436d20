/*
 * Request contract naming one purchase message by its nullable Guid id; null is serialized as a
 * nil element.
 */
#region Using

using System;
using System.Runtime.Serialization;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseMessageGetByIdRequest
    {
        #region Properties

        [DataMember]
        public Guid? PurchaseMessageId { get; set; }

        #endregion
    }
}
