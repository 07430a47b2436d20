namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    /// <summary>
    /// Long-based values, all powers of two, so roles can be combined as bits in a long mask.
    /// </summary>
    public enum BaseDataRole : long
    {
        /// <summary>
        /// Values up to 2097152 fit in an int too; the long base leaves room for more roles.
        /// </summary>
        Owner = 1,
        Product = 2,
        Purpose = 4,
        OpGroup = 8,
        Cost = 16,
        Location = 32,
        PurposeHierarchy = 64,
        OwnerHierarchy = 128,
        PurposeIdOverride = 256,
        Purchase = 512,
        /// <summary>
        /// EMPTY is an ordinary role bit, not 0.
        /// </summary>
        EMPTY = 1024,
        OpGroupType = 2048,
        PeriodType = 4096,
        OpGroupHierarchy = 8192,
        OpGroupVisibility = 16384,
        CostMovement = 32768,
        PurposeOwnerHierarchy = 65536,
        ProductPrice = 131072,
        ShopOrganization = 262144,
        OrganizationsTags = 524288,
        PriceUnitOfMeasure = 1048576,
        QuantityUnitOfMeasure = 2097152
    }
}
