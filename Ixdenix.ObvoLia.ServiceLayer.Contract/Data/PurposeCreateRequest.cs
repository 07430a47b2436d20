/*
 * Request contract pairing a PurposeBaseData with a PurposeHierarchyBaseData. On the wire
 * Hierarchy precedes Purpose, because members without Order are sorted alphabetically.
 */
#region Using

using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeCreateRequest
    {
        #region Properties

        [DataMember]
        public PurposeBaseData Purpose { get; set; }
        [DataMember]
        public PurposeHierarchyBaseData Hierarchy { get; set; }

        #endregion
    }
}
