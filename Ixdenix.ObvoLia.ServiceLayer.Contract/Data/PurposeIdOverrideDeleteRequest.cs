/*
 * Request contract pairing a PurposeBaseData with a PurposeIdOverrideBaseData, the same two
 * members and types as the override create request.
 */
#region Using

using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeIdOverrideDeleteRequest
    {
        #region Properties

        [DataMember]
        public PurposeBaseData Purpose { get; set; }
        [DataMember]
        public PurposeIdOverrideBaseData PurposeOverride { get; set; }

        #endregion
    }
}
