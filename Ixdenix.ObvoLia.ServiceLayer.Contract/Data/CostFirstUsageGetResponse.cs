/*
 * Response returning an array of PurposeOwnerHierarchyBaseData as Result; the array may arrive
 * null or empty.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class CostFirstUsageGetResponse
    {
        [DataMember]
        public PurposeOwnerHierarchyBaseData[] Result { get; set; }
    }
}
