/*
 * Builds and reshapes BaseData bundles from a set of BaseDataRole flags. The Create overloads
 * chain down to Create(bd, roles, initArray), which calls InitRoleArray once per role to allocate
 * an array of bd.Length and OR the role into bd.Types. GetByIndex rebuilds a one-row bundle from
 * the roles recorded in Types and copies element index of each non-null array. TransEntitiesToBds
 * repeats this for every index to split a bundle into rows. Types and Length are the shared state,
 * so Length must be set before arrays are allocated.
 */
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.BusinessLayer
{
    public static class BaseDataFactory
    {
        /// <summary>
        /// Builds a single-row bundle with constructed elements, the same as Create(roles, 1,
        /// true).
        /// </summary>
        public static BaseData Create(BaseDataRole roles)
        {
            return Create(roles, 1);
        }

        public static BaseData Create(BaseDataRole roles, int length)
        {
            return Create(roles, length, true);
        }

        /// <summary>
        /// Length is stored first because the four-argument Create sizes every role array from
        /// bd.Length; a negative length makes the allocation throw OverflowException. Types starts
        /// at 0, so afterwards it holds only the flags of the listed roles found in roles.
        /// </summary>
        public static BaseData Create(BaseDataRole roles, int length, bool initArray)
        {
            BaseData bd = new BaseData();
            bd.Length = length;
            bd = Create(bd, roles, initArray);
            return bd;
        }

        /// <summary>
        /// Allocates an array for every role present in roles. Arrays for roles not in it keep their
        /// current value, so calling this again on an existing bundle adds roles without dropping
        /// the others. ProductOrganization and ProductOrganizationInfo are never set here.
        /// </summary>
        public static BaseData Create(BaseData bd, BaseDataRole roles, bool initArray)
        {
            bd.Owner = InitRoleArray<Owner>(bd, bd.Owner, BaseDataRole.Owner, bd.Length, roles, initArray);
            bd.OwnerHierarchy = InitRoleArray<OwnerHierarchyBaseData>(bd, bd.OwnerHierarchy, BaseDataRole.OwnerHierarchy, bd.Length, roles, initArray);
            bd.Product = InitRoleArray<ProductBaseData>(bd, bd.Product, BaseDataRole.Product, bd.Length, roles, initArray);
            bd.Purpose = InitRoleArray<PurposeBaseData>(bd, bd.Purpose, BaseDataRole.Purpose, bd.Length, roles, initArray);
            bd.PurposeHierarchy = InitRoleArray<PurposeHierarchyBaseData>(bd, bd.PurposeHierarchy, BaseDataRole.PurposeHierarchy, bd.Length, roles, initArray);
            bd.PurposeIdOverride = InitRoleArray<PurposeIdOverrideBaseData>(bd, bd.PurposeIdOverride, BaseDataRole.PurposeIdOverride, bd.Length, roles, initArray);
            bd.OpGroup = InitRoleArray<OpGroupBaseData>(bd, bd.OpGroup, BaseDataRole.OpGroup, bd.Length, roles, initArray);
            bd.Cost = InitRoleArray<CostBaseData>(bd, bd.Cost, BaseDataRole.Cost, bd.Length, roles, initArray);
            bd.OpGroupHierarchy = InitRoleArray<OpGroupHierarchyBaseData>(bd, bd.OpGroupHierarchy, BaseDataRole.OpGroupHierarchy, bd.Length, roles, initArray);
            bd.OpGroupType = InitRoleArray<OpGroupTypeBaseData>(bd, bd.OpGroupType, BaseDataRole.OpGroupType, bd.Length, roles, initArray);
            bd.Purchase = InitRoleArray<PurchaseBaseData>(bd, bd.Purchase, BaseDataRole.Purchase, bd.Length, roles, initArray);
            bd.OpGroupVisibility = InitRoleArray<OpGroupVisibilityBaseData>(bd, bd.OpGroupVisibility, BaseDataRole.OpGroupVisibility, bd.Length, roles, initArray);
            bd.CostMovement = InitRoleArray<CostMovementBaseData>(bd, bd.CostMovement, BaseDataRole.CostMovement, bd.Length, roles, initArray);
            bd.PurposeOwnerHierarchy = InitRoleArray<PurposeOwnerHierarchyBaseData>(bd, bd.PurposeOwnerHierarchy, BaseDataRole.PurposeOwnerHierarchy, bd.Length, roles, initArray);
            bd.ProductPrice = InitRoleArray<ProductOrganizationPriceBaseData>(bd, bd.ProductPrice, BaseDataRole.ProductPrice, bd.Length, roles, initArray);
            bd.PriceUnitOfMeasure = InitRoleArray<UnitOfMeasureBaseData>(bd, bd.PriceUnitOfMeasure, BaseDataRole.PriceUnitOfMeasure, bd.Length, roles, initArray);
            bd.QuantityUnitOfMeasure = InitRoleArray<UnitOfMeasureBaseData>(bd, bd.QuantityUnitOfMeasure, BaseDataRole.QuantityUnitOfMeasure, bd.Length, roles, initArray);

            return bd;
        }

        /// <summary>
        /// Returns a fresh array of length when every bit of currentToInit is set in allEntities,
        /// and records the role in bd.Types. Otherwise it returns initialData untouched. With
        /// initArray false the elements stay default(T). Example: with roles Owner|Cost and
        /// currentToInit Product, the test fails and the existing Product array comes back.
        /// </summary>
        private static T[] InitRoleArray<T>(BaseData bd, T[] initialData, BaseDataRole currentToInit, int length, BaseDataRole allEntities, bool initArray) where T : new()
        {
            if ((allEntities & currentToInit) == currentToInit)
            {
                // Types is updated before the array is built, so the role is listed even when
                // length is 0 and the array is empty.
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
        /// Adds roles to an existing bundle in place. Any role in roles, including one already
        /// present, gets a new array of constructed default elements.
        /// </summary>
        public static BaseData AddRoles(BaseData ibd, BaseDataRole roles)
        {
            return Create(ibd, roles, true);
        }

        /// <summary>
        /// Slices row index out of ibd. Create with false only sets up the role set and Types, and
        /// TakeAt then overwrites each array. TakeAt tests for null rather than Types, so an array
        /// ibd carries outside its Types is copied too. ProductOrganization and
        /// ProductOrganizationInfo stay null. An index past the end of any non-null array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static BaseData GetByIndex(BaseData ibd, int index)
        {
            BaseData result = Create((BaseDataRole)ibd.Types, 1, false);//set false not to init the role arrays
            result.OpGroup = TakeAt<OpGroupBaseData>(ibd.OpGroup, index);
            result.Owner = TakeAt<Owner>(ibd.Owner, index);
            result.OwnerHierarchy = TakeAt<OwnerHierarchyBaseData>(ibd.OwnerHierarchy, index);
            result.Product = TakeAt<ProductBaseData>(ibd.Product, index);
            result.Purpose = TakeAt<PurposeBaseData>(ibd.Purpose, index);
            result.PurposeHierarchy = TakeAt<PurposeHierarchyBaseData>(ibd.PurposeHierarchy, index);
            result.Cost = TakeAt<CostBaseData>(ibd.Cost, index);
            result.OpGroupHierarchy = TakeAt<OpGroupHierarchyBaseData>(ibd.OpGroupHierarchy, index);
            result.OpGroupType = TakeAt<OpGroupTypeBaseData>(ibd.OpGroupType, index);
            result.Purchase = TakeAt<PurchaseBaseData>(ibd.Purchase, index);
            result.PurposeIdOverride = TakeAt<PurposeIdOverrideBaseData>(ibd.PurposeIdOverride, index);
            result.OpGroupVisibility = TakeAt<OpGroupVisibilityBaseData>(ibd.OpGroupVisibility, index);
            result.CostMovement = TakeAt<CostMovementBaseData>(ibd.CostMovement, index);
            result.PurposeOwnerHierarchy = TakeAt<PurposeOwnerHierarchyBaseData>(ibd.PurposeOwnerHierarchy, index);
            result.ProductPrice = TakeAt<ProductOrganizationPriceBaseData>(ibd.ProductPrice, index);
            result.PriceUnitOfMeasure = TakeAt<UnitOfMeasureBaseData>(ibd.PriceUnitOfMeasure, index);
            result.QuantityUnitOfMeasure = TakeAt<UnitOfMeasureBaseData>(ibd.QuantityUnitOfMeasure, index);

            return result;
        }

        /// <summary>
        /// Wraps from[index] in a new one-element array. The element itself is placed rather than
        /// copied, so for class elements, edits made through the row show in the source bundle. A
        /// null source stays null.
        /// </summary>
        private static T[] TakeAt<T>(T[] from, int index)
        {
            if (from != null)
                return new T[] { from[index] };
            else
                return null;
        }

        /// <summary>
        /// Splits a bundle into ibd.Length one-row bundles; every non-null array must hold at least
        /// Length elements. Example: Length 3 with Owner and Cost arrays of 3 gives three bundles,
        /// each with Length 1, Owner[1] and Cost[1]. Length 0 returns an empty array.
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
        /// Adds type to the stored flags with OR, so adding a role that is already present leaves
        /// Types unchanged.
        /// </summary>
        private static long BaseDataEnumOr(long original, BaseDataRole type)
        {
            BaseDataRole to = (BaseDataRole)original;
            to |= type;
            return (int)to;
        }
    }
}
