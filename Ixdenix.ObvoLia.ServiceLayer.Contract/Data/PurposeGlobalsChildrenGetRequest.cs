/*
 * Request contract naming a parent PurposeBaseData and an optional PurposeType, plus four bool
 * switches: GetOverride, GetOwnerPurposeRef, GetDictionary and LoadDefault.
 */
#region Using

using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeGlobalsChildrenGetRequest
    {
        #region Properties

        [DataMember]
        public PurposeBaseData ParentPurpose { get; set; }
        /// <summary>
        /// The switches are plain bools, so any switch missing from the message reads as false.
        /// </summary>
        [DataMember]
        public bool GetOverride { get; set; }
        [DataMember]
        public bool GetOwnerPurposeRef { get; set; }
        [DataMember]
        public bool GetDictionary { get; set; }
        [DataMember]
        public bool LoadDefault { get; set; }
        [DataMember]
        public PurposeType? PurposeTypeId { get; set; }

        #endregion
    }
}
