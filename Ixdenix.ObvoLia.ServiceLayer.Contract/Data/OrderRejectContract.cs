/*
 * Matches OrderDoneContract in members and declaration order: owner name and surname, a
 * PurchaseBaseData, an OrganizationEntity and AdditionalText.
 */
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    public class OrderRejectContract
    {
        public string OwnerName { get; set; }

        public string OwnerSurname { get; set; }

        public PurchaseBaseData Purchase { get; set; }

        public OrganizationEntity Organization { get; set; }

        public string AdditionalText { get; set; }


    }
}
