/*
 * Cost states from Requested to Done; no member is 0, so a default value matches none of them.
 */
namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    public enum CostStateType
    {
        Requested = 1,
        Confirmed = 2,
        Rejected = 3,
        Done = 4
    }
}
