/*
 * Request contract with the same four bool switches and optional PurposeType as the globals
 * children request, but without a parent purpose.
 */
#region Using

using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeGlobalsGetRequest
    {
        #region Properties

        /// <summary>
        /// None of the switches is nullable, so each one defaults to false when absent.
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
