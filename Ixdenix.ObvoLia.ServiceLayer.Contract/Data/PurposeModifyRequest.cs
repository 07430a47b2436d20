/*
 * Request contract whose sole member is a PurposeBaseData named Purpose, left null when the
 * message omits it.
 */
#region Using

using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeModifyRequest
    {
        #region Properties

        [DataMember]
        public PurposeBaseData Purpose { get; set; }

        #endregion
    }
}
