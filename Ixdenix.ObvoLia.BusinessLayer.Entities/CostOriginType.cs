/*
 * Cost origin kinds; Own, at 0, is the only member and the default.
 */
namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    public enum CostOriginType
    {
        Own = 0
    }
}
