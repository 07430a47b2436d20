/*
 * Posts a JSON request to a service action and turns the HTTP reply into either a deserialized
 * result or an exception from Errors.cs. Both overloads follow the same path. Each builds a client
 * with a JSON Accept header and an optional token header, and serializes the request with the
 * shared settings. It then sends and waits synchronously, reads the whole body and branches on the
 * status code. The settings field is the only state kept between calls.
 */
using System.Text;
using Newtonsoft.Json;
using Ixdenix.Ccl.Contract;

namespace Ixdenix.Ccl.Http
{
    public class ApiClient : IApiClient
    {
        /// <summary>
        /// Every serialize and deserialize call in both overloads uses these settings, so DateTime
        /// values go out as ISO 8601 text. Changing them changes the wire format of every call.
        /// </summary>
        private readonly JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings
        {
            DateFormatHandling = DateFormatHandling.IsoDateFormat
        };

        /// <summary>
        /// Requires setup of reference to "System.Net.Http" in the PCL
        /// </summary>
        public TOutput CallApi<TOutput, TInput>(string serviceUrl, string action, TInput request, string appToken, string userToken, string authTokenName) where TOutput : class where TInput : class
        {
            // Each call builds its own client, so the token header set below applies to this
            // request only; client, request and reply are disposed when the call returns.
            using var httpClient = new System.Net.Http.HttpClient();

            httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

            // The header is sent only when appToken is non-empty. Its value is appToken followed
            // directly by userToken, so "ab" and "cd" give "abcd", and a null userToken adds
            // nothing.
            if (!string.IsNullOrEmpty(appToken))
            {
                httpClient.DefaultRequestHeaders.Add(authTokenName, appToken + userToken);
            }

            // The endpoint is serviceUrl, a slash and action, so "/orders" and "Save" give
            // "/orders/Save". System.Uri throws unless the result is an absolute URI.
            var endpoint = serviceUrl + "/" + action;
            using var httpRequest = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, new System.Uri(endpoint));

            // This text is used only in the unsupported-status message. With a null request the
            // POST has no body and the text stays empty.
            var serializedRequest = string.Empty;
            if (request != null)
            {
                serializedRequest = JsonConvert.SerializeObject(request,jsonSerializerSettings);
                httpRequest.Content = new System.Net.Http.StringContent(serializedRequest,
                        Encoding.UTF8, "application/json");
            }

            // Wait blocks until the reply arrives, and a transport failure surfaces as an
            // AggregateException rather than a type from Errors.cs.
            var httpPostTask = httpClient.SendAsync(httpRequest);
            httpPostTask.Wait();
            using var httpResult = httpPostTask.Result;

            // The body is read before the status check because every branch works from this text.
            var result = httpResult.Content.ReadAsStringAsync();
            result.Wait();
            var serializedResult = result.Result;

            if (httpResult.IsSuccessStatusCode)
            {
                return JsonConvert.DeserializeObject<TOutput>(serializedResult,jsonSerializerSettings);
            }
            
            // A 409 reply carries an OperationError payload, which is wrapped for the caller.
            if (httpResult.StatusCode == System.Net.HttpStatusCode.Conflict)
            {
                var error = JsonConvert.DeserializeObject<OperationError>(serializedResult, jsonSerializerSettings);
                throw new OperationErrorException(error);
            }
                
            if (httpResult.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                throw new OperationSecurityErrorException();
            }
            if (httpResult.StatusCode == System.Net.HttpStatusCode.InternalServerError)
            {
                OperationFatalError error;
                // If a 500 body doesn't parse as OperationFatalError, the raw body becomes the
                // message of a plain Exception.
                try
                {
                    error = JsonConvert.DeserializeObject<OperationFatalError>(serializedResult,jsonSerializerSettings);
                }
                catch
                {
                    throw new System.Exception(serializedResult);
                }
                throw new OperationFatalErrorException(error);
            }
            // Any other failing status, such as 404, ends here, with the request and response text
            // in the message.
            throw new System.Exception("Status code not supported = " + httpResult.StatusCode + "; request=" + serializedRequest + " response=" + serializedResult);
        }

        /// <summary>
        /// This overload handles the request and status codes like the one above. The body of a
        /// success reply is read but discarded, and the unsupported-status message leaves out the
        /// request.
        /// </summary>
        public void CallApi<TInput>(string serviceUrl, string action, TInput request, string appToken, string userToken, string authTokenName) where TInput : class
        {
            using var httpClient = new System.Net.Http.HttpClient();

            httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

            if (!string.IsNullOrEmpty(appToken))
            {
                httpClient.DefaultRequestHeaders.Add(authTokenName, appToken + userToken);
            }

            var endpoint = serviceUrl + "/" + action;
            using var httpRequest = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, new System.Uri(endpoint));

            if (request != null)
            {
                httpRequest.Content = new System.Net.Http.StringContent(JsonConvert.SerializeObject(request,jsonSerializerSettings),
                        Encoding.UTF8, "application/json");
            }

            var httpPostTask = httpClient.SendAsync(httpRequest);
            httpPostTask.Wait();
            using var httpResult = httpPostTask.Result;

            var result = httpResult.Content.ReadAsStringAsync();
            result.Wait();
            var serializedResult = result.Result;

            if (httpResult.IsSuccessStatusCode)
            {
                return;
            }
            if (httpResult.StatusCode == System.Net.HttpStatusCode.Conflict)
            {
                var error = JsonConvert.DeserializeObject<OperationError>(serializedResult, jsonSerializerSettings);
                throw new OperationErrorException(error);
            }
            if (httpResult.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                throw new OperationSecurityErrorException();
            }
            if (httpResult.StatusCode == System.Net.HttpStatusCode.InternalServerError)
            {
                OperationFatalError error;
                try
                {
                    error = JsonConvert.DeserializeObject<OperationFatalError>(serializedResult, jsonSerializerSettings);
                }
                catch
                {
                    throw new System.Exception(serializedResult);
                }
                throw new OperationFatalErrorException(error);
            }
            throw new System.Exception("Status code not supported = " + httpResult.StatusCode+"; response="+serializedResult);
        }
    }
}
