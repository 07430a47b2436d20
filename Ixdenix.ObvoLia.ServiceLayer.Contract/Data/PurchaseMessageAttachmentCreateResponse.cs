/*
 * Response contract returning the id of a created purchase message attachment; the id is nullable,
 * so a response can carry no id.
 */
#region Using

using System;
using System.Runtime.Serialization;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseMessageAttachmentCreateResponse
    {
        #region Properties

        [DataMember]
        public Guid? PurchaseMessageAttachmentId { get; set; }

        #endregion
    }
}
