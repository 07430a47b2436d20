/*
 * Request contract with an optional PurposeType, an int HierarchyDepth and a PurposeFilterType
 * filter. When the message omits them, the depth is zero and the filter holds its default value.
 */
#region Using

using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeGetRequest
    {
        #region Properties

        [DataMember]
        public PurposeType? PurposeTypeId { get; set; }
        [DataMember]
        public int HierarchyDepth { get; set; }
        [DataMember]
        public PurposeFilterType Filter { get; set; }

        #endregion
    }
}
