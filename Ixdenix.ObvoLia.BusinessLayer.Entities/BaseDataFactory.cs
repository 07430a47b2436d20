using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.BusinessLayer
{
    /// <summary>
    /// Builds BaseData bundles that hold one parallel array per role, with every array the same
    /// Length, so index i across all arrays describes one item.
    /// </summary>
    public static class BaseDataFactory
    {
        /// <summary>
        /// Creates a bundle of one item with every selected role's element already constructed.
        /// </summary>
        public static BaseData Create(BaseDataRole en)
        {
            return Create(en, 1);
        }

        /// <summary>
        /// Creates a bundle of the given length with every selected role's elements already
        /// constructed.
        /// </summary>
        public static BaseData Create(BaseDataRole en, int length)
        {
            return Create(en, length, true);
        }

        /// <summary>
        /// With initArray false the selected arrays are allocated but every slot stays null, so the
        /// caller has to fill them.
        /// </summary>
        public static BaseData Create(BaseDataRole en, int length, bool initArray)
        {
            BaseData bd = new BaseData();
            bd.Length = length;
            bd = Create(bd, en, initArray);
            return bd;
        }

        /// <summary>
        /// Allocates an array for every role present in en. Arrays for roles not in en keep their
        /// current value, so calling this again on an existing bundle adds roles without dropping
        /// the others. ProductOrganization and ProductOrganizationInfo are never set here.
        /// </summary>
        public static BaseData Create(BaseData bd, BaseDataRole en, bool initArray)
        {
            // Every call reads bd.Length, so each new array matches the bundle's declared length.
            bd.Owner = InitBbPr<Owner>(bd, bd.Owner, BaseDataRole.Owner, bd.Length, en, initArray);
            bd.OwnerHierarchy = InitBbPr<OwnerHierarchyBaseData>(bd, bd.OwnerHierarchy, BaseDataRole.OwnerHierarchy, bd.Length, en, initArray);
            bd.Product = InitBbPr<ProductBaseData>(bd, bd.Product, BaseDataRole.Product, bd.Length, en, initArray);
            bd.Purpose = InitBbPr<PurposeBaseData>(bd, bd.Purpose, BaseDataRole.Purpose, bd.Length, en, initArray);
            bd.PurposeHierarchy = InitBbPr<PurposeHierarchyBaseData>(bd, bd.PurposeHierarchy, BaseDataRole.PurposeHierarchy, bd.Length, en, initArray);
            bd.PurposeIdOverride = InitBbPr<PurposeIdOverrideBaseData>(bd, bd.PurposeIdOverride, BaseDataRole.PurposeIdOverride, bd.Length, en, initArray);
            bd.OpGroup = InitBbPr<OpGroupBaseData>(bd, bd.OpGroup, BaseDataRole.OpGroup, bd.Length, en, initArray);
            bd.Cost = InitBbPr<CostBaseData>(bd, bd.Cost, BaseDataRole.Cost, bd.Length, en, initArray);
            bd.OpGroupHierarchy = InitBbPr<OpGroupHierarchyBaseData>(bd, bd.OpGroupHierarchy, BaseDataRole.OpGroupHierarchy, bd.Length, en, initArray);
            bd.OpGroupType = InitBbPr<OpGroupTypeBaseData>(bd, bd.OpGroupType, BaseDataRole.OpGroupType, bd.Length, en, initArray);
            bd.Purchase = InitBbPr<PurchaseBaseData>(bd, bd.Purchase, BaseDataRole.Purchase, bd.Length, en, initArray);
            bd.OpGroupVisibility = InitBbPr<OpGroupVisibilityBaseData>(bd, bd.OpGroupVisibility, BaseDataRole.OpGroupVisibility, bd.Length, en, initArray);
            bd.CostMovement = InitBbPr<CostMovementBaseData>(bd, bd.CostMovement, BaseDataRole.CostMovement, bd.Length, en, initArray);
            bd.PurposeOwnerHierarchy = InitBbPr<PurposeOwnerHierarchyBaseData>(bd, bd.PurposeOwnerHierarchy, BaseDataRole.PurposeOwnerHierarchy, bd.Length, en, initArray);
            bd.ProductPrice = InitBbPr<ProductOrganizationPriceBaseData>(bd, bd.ProductPrice, BaseDataRole.ProductPrice, bd.Length, en, initArray);
            bd.PriceUnitOfMeasure = InitBbPr<UnitOfMeasureBaseData>(bd, bd.PriceUnitOfMeasure, BaseDataRole.PriceUnitOfMeasure, bd.Length, en, initArray);
            bd.QuantityUnitOfMeasure = InitBbPr<UnitOfMeasureBaseData>(bd, bd.QuantityUnitOfMeasure, BaseDataRole.QuantityUnitOfMeasure, bd.Length, en, initArray);

            return bd;
        }

        /// <summary>
        /// Allocates a fresh array only when every bit of currentToInit is set in allEntities, and
        /// records that role in bd.Types. Otherwise it returns initialData unchanged. A role that
        /// is already present is reallocated, which discards its existing contents.
        /// </summary>
        private static T[] InitBbPr<T>(BaseData bd, T[] initialData, BaseDataRole currentToInit, int length, BaseDataRole allEntities, bool initArray) where T : new()
        {
            if ((allEntities & currentToInit) == currentToInit)
            {
                // Types must be updated together with the array, because GetByIndex rebuilds the
                // role set from Types alone.
                bd.Types = BaseDataEnumOr(bd.Types, currentToInit);
                T[] toReturn = new T[length];
                if (initArray == true)
                {
                    for (int i = 0; i < length; i++)
                        toReturn[i] = new T();
                }

                return toReturn;
            }
            else
                return initialData;
        }

        /// <summary>
        /// Adds roles to an existing bundle in place. Any role in en, including one already
        /// present, gets a new array of constructed default elements.
        /// </summary>
        public static BaseData AddRoles(BaseData ibd, BaseDataRole en)
        {
            return Create(ibd, en, true);
        }

        /// <summary>
        /// Takes item index from every role array into a new bundle of length one. Each element is
        /// shared with the source bundle, not cloned. The index must be below the length of every
        /// non-null array, or the array access throws.
        /// </summary>
        public static BaseData GetByIndex(BaseData ibd, int index)
        {
            // The arrays are left empty here because every role array is replaced just below by a
            // one-element slice.
            BaseData bb = Create((BaseDataRole)ibd.Types, 1, false);//set false not to init bbrs array
            bb.OpGroup = InitPr<OpGroupBaseData>(ibd.OpGroup, index);
            bb.Owner = InitPr<Owner>(ibd.Owner, index);
            bb.OwnerHierarchy = InitPr<OwnerHierarchyBaseData>(ibd.OwnerHierarchy, index);
            bb.Product = InitPr<ProductBaseData>(ibd.Product, index);
            bb.Purpose = InitPr<PurposeBaseData>(ibd.Purpose, index);
            bb.PurposeHierarchy = InitPr<PurposeHierarchyBaseData>(ibd.PurposeHierarchy, index);
            bb.Cost = InitPr<CostBaseData>(ibd.Cost, index);
            bb.OpGroupHierarchy = InitPr<OpGroupHierarchyBaseData>(ibd.OpGroupHierarchy, index);
            bb.OpGroupType = InitPr<OpGroupTypeBaseData>(ibd.OpGroupType, index);
            bb.Purchase = InitPr<PurchaseBaseData>(ibd.Purchase, index);
            bb.PurposeIdOverride = InitPr<PurposeIdOverrideBaseData>(ibd.PurposeIdOverride, index);
            bb.OpGroupVisibility = InitPr<OpGroupVisibilityBaseData>(ibd.OpGroupVisibility, index);
            bb.CostMovement = InitPr<CostMovementBaseData>(ibd.CostMovement, index);
            bb.PurposeOwnerHierarchy = InitPr<PurposeOwnerHierarchyBaseData>(ibd.PurposeOwnerHierarchy, index);
            bb.ProductPrice = InitPr<ProductOrganizationPriceBaseData>(ibd.ProductPrice, index);
            bb.PriceUnitOfMeasure = InitPr<UnitOfMeasureBaseData>(ibd.PriceUnitOfMeasure, index);
            bb.QuantityUnitOfMeasure = InitPr<UnitOfMeasureBaseData>(ibd.QuantityUnitOfMeasure, index);

            return bb;
        }

        /// <summary>
        /// A null role array stays null, so a role absent from the source stays absent in the
        /// result.
        /// </summary>
        private static T[] InitPr<T>(T[] from, int index)
        {
            if (from != null)
                return new T[] { from[index] };
            else
                return null;
        }

        /// <summary>
        /// Splits a bundle into Length single-item bundles, one per index. A bundle with Length 0
        /// gives an empty array.
        /// </summary>
        public static BaseData[] TransEntitiesToBds(BaseData ibd)
        {
            int length = ibd.Length;
            BaseData[] toReturn = new BaseData[length];
            for (int i = 0; i < length; i++)
            {
                toReturn[i] = BaseDataFactory.GetByIndex(ibd, i);
            }
            return toReturn;
        }

        /// <summary>
        /// Adds a role flag to the stored Types value. The result passes through an int cast, so
        /// only the low 32 bits of the flags survive.
        /// </summary>
        private static long BaseDataEnumOr(long original, BaseDataRole type)
        {
            BaseDataRole to = (BaseDataRole)original;
            to |= type;
            return (int)(long)to;
        }
    }
}
