/*
 * Column names for OwnerDayPurchaseNumBaseData; the Date column is PurchaseDate.
 */
namespace Ixdenix.ObvoLia.BusinessLayer.Entities.Unbound
{
    public class OwnerDayPurchaseNumColumns
    {
        public const string Date = "PurchaseDate";
        public const string TotalPurchase = "TotalPurchase";
    }
}
