/*
 * Request contract pairing a PurposeBaseData with one PurposeIdOverrideBaseData; the modify
 * request adds a PurposeOverrideNew member beside these two.
 */
#region Using

using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeOverrideIdCreateRequest
    {
        #region Properties

        [DataMember]
        public PurposeBaseData Purpose { get; set; }
        [DataMember]
        public PurposeIdOverrideBaseData PurposeOverride { get; set; }

        #endregion
    }
}
