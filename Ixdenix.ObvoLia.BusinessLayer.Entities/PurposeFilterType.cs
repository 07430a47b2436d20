/*
 * Purpose filter kinds; Null is 0 and the others are powers of two.
 */
namespace Ixdenix.ObvoLia.BusinessLayer
{
    public enum PurposeFilterType
    {
        Null = 0,
        None = 1,
        MyAndCase = 2,
        ParentOwner = 4,
        My = 8,
        Case = 16
    }
}
