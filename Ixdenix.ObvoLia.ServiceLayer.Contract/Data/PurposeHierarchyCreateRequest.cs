/*
 * Request contract carrying an array of PurposeHierarchyBaseData entries in one message; the array
 * is null when the member is missing.
 */
#region Using

using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeHierarchyCreateRequest
    {
        #region Properties

        [DataMember]
        public PurposeHierarchyBaseData[] Hierarchies { get; set; }

        #endregion
    }
}
