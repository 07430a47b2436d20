/*
 * Request contract carrying one optional purchase Guid; null is written as a nil element.
 */
#region Using

using System;
using System.Runtime.Serialization;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseMessageGetRequest
    {
        #region Properties

        [DataMember]
        public Guid? PurchaseId { get; set; }

        #endregion
    }
}
