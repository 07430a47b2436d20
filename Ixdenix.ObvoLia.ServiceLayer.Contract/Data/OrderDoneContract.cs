/*
 * Has the same five properties as the confirmation and reject contracts, declared in a different
 * order than the confirmation, with no serialization attributes.
 */
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    public class OrderDoneContract
    {
        public string OwnerName { get; set; }

        public string OwnerSurname { get; set; }

        public PurchaseBaseData Purchase { get; set; }

        public OrganizationEntity Organization { get; set; }

        public string AdditionalText { get; set; }

    }
}
