/*
 * Request contract carrying the optional Guid of the purchase to remove.
 */
#region Using

using System;
using System.Runtime.Serialization;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseRemoveRequest
    {
        #region Properties

        [DataMember]
        public Guid? PurchaseId { get; set; }

        #endregion
    }
}
