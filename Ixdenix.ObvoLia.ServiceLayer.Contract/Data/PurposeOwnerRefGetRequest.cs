/*
 * Request contract carrying a GlobalPurpose of type PurposeBaseData and an optional PurposeType;
 * null leaves the type unset.
 */
#region Using

using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeOwnerRefGetRequest
    {
        #region Properties

        [DataMember]
        public PurposeBaseData GlobalPurpose { get; set; }
        [DataMember]
        public PurposeType? PurposeTypeId { get; set; }

        #endregion
    }
}
