/*
 * Fetches email bodies from a remote HTTP service. Each method POSTs a payload to an action path
 * appended to the configured base URL and returns the response body unparsed, as a string. Most
 * methods go through Post<T>, which wraps the data in Request<T>, sends it as JSON and asks for
 * JSON back. The two welcome-email methods instead post an empty WelcomeEmailContract serialized
 * by InMemorySerializer, without those headers. Every call blocks on .Result and throws when the
 * status is not a success code.
 */
using System.Net.Http;
using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;
using Ixdenix.Ccl.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;

namespace Ixdenix.ObvoLia.ServiceLayer.Sdk
{
    public class HtmlServiceSdk : IHtmlServiceSdk
    {
        /// <summary>
        /// Joined to the action by plain concatenation. A base ending in "/api/" gives
        /// ".../api/Email/ShopWelcome", but a base without the trailing slash runs the two segments
        /// together.
        /// </summary>
        readonly string apiUrl;

        public HtmlServiceSdk(string apiUrl)
        {
            this.apiUrl = apiUrl;
        }

        #region IHtmlServiceSdk

        public string GetShopWelcomeEmailHtml()
        {
            var url = string.Format("{0}{1}", apiUrl, "Email/ShopWelcome");

            using (var httpClient = new HttpClient())
            {
                // No Request<T> wrapper and no Content-Type are set here, so StringContent's
                // default text/plain header is sent, unlike the JSON requests built by Post<T>.
                var dataJson = InMemorySerializer.ToJson(new WelcomeEmailContract());

                var response = httpClient.PostAsync(url, new StringContent(dataJson)).Result;

                // Throws HttpRequestException on a non-2xx status, so an error page is never
                // returned as the email body.
                response.EnsureSuccessStatusCode();

                return response.Content.ReadAsStringAsync().Result;
            }
        }

        public string GetBuyerWelcomeEmailHtml()
        {
            var url = string.Format("{0}{1}", apiUrl, "Email/BuyerWelcome");

            using (var httpClient = new HttpClient())
            {
                var dataJson = InMemorySerializer.ToJson(new WelcomeEmailContract());

                var response = httpClient.PostAsync(url, new StringContent(dataJson)).Result;

                response.EnsureSuccessStatusCode();

                return response.Content.ReadAsStringAsync().Result;
            }
        }

        public string GetBuyerHiddenWelcomeEmailHtml(string tempPassword)
        {
            var BuyerHiddenWelcomeContract = new BuyerHiddenWelcomeContract
            {
                TempPassword = tempPassword
            };

            return this.Post("Email/BuyerHiddenWelcome", BuyerHiddenWelcomeContract);
        }

        public string NewOrderHtml(NewOrderContract orderMailInfo)
        {
            return this.Post("Email/NewOrderHtml", orderMailInfo);
        }

        public string OrderConfirmationHtml(OrderConfirmationContract orderConfirmation)
        {
            return this.Post("Email/OrderConfirmationHtml", orderConfirmation);
        }

        public string OrderRejectHtml(OrderRejectContract orderReject)
        {
            return this.Post("Email/OrderRejectHtml", orderReject);
        }

        public string NewProvisionHtml(NewProvisionContract model)
        {
            return this.Post("Email/NewProvision", model);
        }

        public string OrderDoneHtml(OrderDoneContract orderDone)
        {
            return this.Post("Email/OrderDoneHtml", orderDone);
        }

        public string Newsletter1(string email)
        {
            var Newsletter1Contract = new Newsletter1Contract
            {
                Email = email
            };

            return this.Post("Email/Newsletter1", Newsletter1Contract);
        }

        /// <summary>
        /// Shared path for the remaining methods. The data is wrapped in Request&lt;T&gt; before
        /// Newtonsoft serialization, so the server receives the wrapper's shape rather than the
        /// bare contract.
        /// </summary>
        private string Post<T>(string action, T data)
        {
            var url = string.Format("{0}{1}", apiUrl, action);

            using (var httpClient = new HttpClient())
            {
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                var dataJson = JsonConvert.SerializeObject(new Request<T>(data));

                var content = new StringContent(dataJson);
                // Replaces StringContent's default text/plain; charset=utf-8 header so the body is
                // labelled as JSON.
                content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                // Because the call blocks on .Result, transport failures arrive as an
                // AggregateException around the inner exception.
                var response = httpClient.PostAsync(url, content).Result;

                response.EnsureSuccessStatusCode();

                return response.Content.ReadAsStringAsync().Result;
            }
        }
        #endregion IHtmlServiceSdk
    }
}
