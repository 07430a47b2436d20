/*
 * Request contract with an optional PurposeType and an int HierarchyDepth. The depth is not
 * nullable, so a message without it yields zero.
 */
#region Using

using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeDictionaryGetRequest
    {
        #region Properties

        [DataMember]
        public PurposeType? PurposeTypeId { get; set; }
        [DataMember]
        public int HierarchyDepth { get; set; }

        #endregion
    }
}
