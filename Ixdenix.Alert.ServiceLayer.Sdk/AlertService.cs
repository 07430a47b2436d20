/*
 * Forwards an add-alert request to a remote API. Each call fetches startup configuration first,
 * takes the alert endpoint URL and auth token name from its result, and hands both with the
 * request to the injected API client.
 */
using System;
using Ixdenix.Alert.ServiceLayer.Contract;
using Ixdenix.Api.ServiceLayer.Sdk;
using Ixdenix.Ccl.Http;

namespace Ixdenix.Alert.ServiceLayer.Sdk
{
    public class AlertService : IAletService
    {
        private readonly IObvoLiaStartupService startupService;
        private readonly IApiClient apiClient;

        public AlertService(IObvoLiaStartupService startupService, IApiClient apiClient)
        {
            this.startupService = startupService;
            this.apiClient = apiClient;
        }
        public void AddAlert(AddAlertRequest request)
        {
            var response = startupService.GetApis();
            
            // A null response or a null result stops the call before any request is sent.
            if (response == null || response.Result == null)
                throw new Exception("StartupConfiguration missing");

            var url = response.Result.AlertServicePooUrl;
            var auth = response.Result.AuthTokenName;

            apiClient.CallApi<AddAlertRequest>(url, "AddAlert", request, null, null, auth);
           
        }
    }
}
