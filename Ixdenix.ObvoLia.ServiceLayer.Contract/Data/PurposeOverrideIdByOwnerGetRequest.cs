/*
 * Request contract with a single PurposeBaseData member named Purpose, null when missing from the
 * message.
 */
#region Using

using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeOverrideIdByOwnerGetRequest
    {
        #region Properties

        [DataMember]
        public PurposeBaseData Purpose { get; set; }

        #endregion
    }
}
