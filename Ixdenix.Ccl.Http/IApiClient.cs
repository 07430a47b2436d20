/*
 * Contract for ApiClient's two POST calls: one returns the reply as TOutput, the other only checks
 * the status.
 */
namespace Ixdenix.Ccl.Http
{
    public interface IApiClient
    {
        TOutput CallApi<TOutput, TInput>(string serviceUrl, string action, TInput request, string appToken, string userToken, string authTokenName) where TOutput : class where TInput : class;
        void CallApi<TInput>(string serviceUrl, string action, TInput request, string appToken, string userToken, string authTokenName) where TInput : class;
    }
}
