/*
 * Cost kinds; Undefined is -1, and no member has the value 0.
 */
namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    public enum CostTypeBaseData
    {
        Undefined = -1,
        Minus = 1,
        Plus = 2,
        MinusPlan = 3
    }
}
