/*
 * Cost creation kinds; Own is 0, so a default value reads as Own.
 */
namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    public enum CostCreationType
    {
        Own = 0,
        Auto = 1
    }
}
