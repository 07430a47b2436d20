using Ixdenix.Api.ServiceLayer.Contract;
using Ixdenix.Ccl.Http;

namespace Ixdenix.Api.ServiceLayer.Sdk
{
    /// <summary>
    /// Asks the configuration service at configurationApiUrl for the Apis; the call carries no token.
    /// </summary>
    public class ObvoLiaStartupService : IObvoLiaStartupService
    {
        private readonly string configurationApiUrl;
        private readonly IApiClient apiClient = new ApiClient();

        public ObvoLiaStartupService(string configurationApiUrl)
        {
            this.configurationApiUrl = configurationApiUrl;
        }

        public GetApisResponse GetApis()
        {
            return apiClient.CallApi<GetApisResponse, object>(configurationApiUrl, "GetApis", null, null, null, null);
        }
    }
}
