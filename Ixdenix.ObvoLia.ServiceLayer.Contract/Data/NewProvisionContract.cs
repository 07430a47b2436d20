/*
 * Plain holder for a nullable ProvisionId, with no data contract attributes.
 */
using System;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    public class NewProvisionContract
    {
        public Guid? ProvisionId { get; set; }
    }
}
