/*
 * Request contract holding a single PurposeBaseData member, which is null if the message omits it.
 */
#region Using

using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeDeleteRequest
    {
        #region Properties

        [DataMember]
        public PurposeBaseData Purpose { get; set; }

        #endregion
    }
}
