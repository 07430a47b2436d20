/*
 * Request contract carrying a PurposeBaseData and two PurposeIdOverrideBaseData values,
 * PurposeOverride and PurposeOverrideNew. Without Order they are written alphabetically: Purpose,
 * PurposeOverride, PurposeOverrideNew.
 */
#region Using

using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeIdOverrideModifyRequest
    {
        #region Properties

        [DataMember]
        public PurposeBaseData Purpose { get; set; }
        [DataMember]
        public PurposeIdOverrideBaseData PurposeOverride { get; set; }
        [DataMember]
        public PurposeIdOverrideBaseData PurposeOverrideNew { get; set; }

        #endregion
    }
}
