/*
 * Request contract whose only member is a single PurchaseBaseData instance, left null if absent
 * from the message.
 */
#region Using

using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseModifyRequest
    {
        #region Properties

        [DataMember]
        public PurchaseBaseData Purchase { get; set; }

        #endregion
    }
}
