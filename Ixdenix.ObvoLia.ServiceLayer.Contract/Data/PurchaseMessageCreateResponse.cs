/*
 * Response contract returning the id of a created purchase message; the id is nullable and may be
 * absent.
 */
#region Using

using System;
using System.Runtime.Serialization;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseMessageCreateResponse
    {
        #region Properties

        [DataMember]
        public Guid? PurchaseMessageId { get; set; }

        #endregion
    }
}
