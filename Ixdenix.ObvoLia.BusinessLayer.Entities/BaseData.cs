/*
 * Bundle of parallel entity arrays sent as one data contract. Length gives the element count per
 * role, and Types holds the BaseDataRole flags for the role arrays that BaseDataFactory has
 * allocated. Each array property carries one role. BaseDataFactory builds, extends and slices
 * these bundles, and index i across the arrays forms one row when the arrays are filled in step.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class BaseData
    {
        /// <summary>
        /// Length must be set before the arrays are allocated. Every array that BaseDataFactory
        /// creates has exactly this many elements.
        /// </summary>
        [DataMember]
        public int Length { get; set; }

        /// <summary>
        /// Stored as long but read back by casting to BaseDataRole, as GetByIndex does when it
        /// rebuilds a row.
        /// </summary>
        [DataMember]
        public long Types { get; set; }

        [DataMember]
        public Owner[] Owner { get; set; }

        [DataMember]
        public ProductBaseData[] Product { get; set; }

        [DataMember]
        public PurposeBaseData[] Purpose { get; set; }

        [DataMember]
        public OpGroupBaseData[] OpGroup { get; set; }

        [DataMember]
        public OpGroupHierarchyBaseData[] OpGroupHierarchy { get; set; }

        [DataMember]
        public OpGroupVisibilityBaseData[] OpGroupVisibility { get; set; }

        [DataMember]
        public CostBaseData[] Cost { get; set; }

        [DataMember]
        public PurposeHierarchyBaseData[] PurposeHierarchy { get; set; }

        [DataMember]
        public OwnerHierarchyBaseData[] OwnerHierarchy { get; set; }

        [DataMember]
        public PurposeIdOverrideBaseData[] PurposeIdOverride { get; set; }

        [DataMember]
        public PurchaseBaseData[] Purchase { get; set; }

        [DataMember]
        public OpGroupTypeBaseData[] OpGroupType { get; set; }

        [DataMember]
        public CostMovementBaseData[] CostMovement { get; set; }

        [DataMember]
        public PurposeOwnerHierarchyBaseData[] PurposeOwnerHierarchy { get; set; }

        [DataMember]
        public ProductOrganizationPriceBaseData[] ProductPrice { get; set; }

        [DataMember]
        public UnitOfMeasureBaseData[] PriceUnitOfMeasure { get; set; } // UnitOfMeasure of ProductOrganizationPrice

        [DataMember]
        public UnitOfMeasureBaseData[] QuantityUnitOfMeasure { get; set; } // UnitOfMeasure of ProductOrganizationPrice

        /// <summary>
        /// Unlike the arrays above, these two are never allocated or sliced by BaseDataFactory and
        /// are not recorded in Types.
        /// </summary>
        [DataMember]
        public ProductOrganizationBaseData[] ProductOrganization { get; set; }

        [DataMember]
        public ProductOrganizationInfoBaseData[] ProductOrganizationInfo { get; set; }
    }
}
