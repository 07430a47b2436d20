/*
 * Plain holder for a TempPassword string, with no data contract attributes.
 */
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    public class BuyerHiddenWelcomeContract
    {
        public string TempPassword { get; set; }
    }
}
