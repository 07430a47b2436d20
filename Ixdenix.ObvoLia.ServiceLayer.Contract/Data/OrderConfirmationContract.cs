/*
 * Bundles a PurchaseBaseData, an OrganizationEntity, owner name and surname, and free
 * AdditionalText; OrderDoneContract and OrderRejectContract carry the same five properties.
 */
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    public class OrderConfirmationContract
    {
        public string AdditionalText { get; set; }

        public OrganizationEntity Organization { get; set; }

        public PurchaseBaseData Purchase { get; set; }

        public string OwnerName { get; set; }

        public string OwnerSurname { get; set; }
    }
}
