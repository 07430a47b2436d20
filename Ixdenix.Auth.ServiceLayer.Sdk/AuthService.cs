/*
 * Sends an app sign-in request to the auth service. Each call reads the URL and token name from
 * the startup configuration, then hands the request to the API client under the "AppSignIn"
 * operation name and returns its typed response.
 */
using System;
using Ixdenix.Api.ServiceLayer.Sdk;
using Ixdenix.Auth.ServiceLayer.Contract;
using Ixdenix.Ccl.Http;

namespace Ixdenix.Auth.ServiceLayer.Sdk
{
    /// <inheritdoc />
    public class AuthService : IAuthService
    {
        private readonly IObvoLiaStartupService startupService;

        private readonly IApiClient apiClient;

        public AuthService(IObvoLiaStartupService startupService, IApiClient apiClient)
        {
            this.startupService = startupService;
            this.apiClient = apiClient;
        }

        /// <inheritdoc />
        public AppSignInResponse AppSignIn(AppSignInRequest request)
        {
            var appConfigs = startupService.GetApis();
            // Stops before any API call when the configuration or its result is missing.
            if (appConfigs == null || appConfigs.Result == null) throw new Exception("StartupConfiguration missing");

            var url = appConfigs.Result.AuthServicePooUrl;
            var tokenName = appConfigs.Result.AuthTokenName;

            return apiClient.CallApi<AppSignInResponse, AppSignInRequest>(url, "AppSignIn", request, null, null, tokenName);
        }
    }
}
