/*
 * Contract for fetching email bodies from the remote service, each returned as a string.
 * HtmlServiceSdk implements it by posting either the given contract or a freshly built one.
 */
using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;

namespace Ixdenix.ObvoLia.ServiceLayer.Sdk
{
    public interface IHtmlServiceSdk
    {
        string GetShopWelcomeEmailHtml();

        string GetBuyerWelcomeEmailHtml();

        string NewOrderHtml(NewOrderContract orderMailInfo);

        string OrderConfirmationHtml(OrderConfirmationContract orderConfirmation);

        string OrderRejectHtml(OrderRejectContract orderReject);

        string OrderDoneHtml(OrderDoneContract orderDone);

        string GetBuyerHiddenWelcomeEmailHtml(string tempPassword);

        string Newsletter1(string email);

        string NewProvisionHtml(NewProvisionContract model);
    }
}
