/*
 * Implements the notification operations as thin forwards to an API client. Each public method
 * first looks up the service address and the auth token name from the startup service. It then
 * hands the request, both tokens and a fixed operation name to CallApi, and returns CallApi's
 * result where the operation has a response. Nothing is kept between calls beyond the two injected
 * services, so the address is fetched again on every call.
 */
using System;

using Ixdenix.Api.ServiceLayer.Contract;
using Ixdenix.Api.ServiceLayer.Sdk;
using Ixdenix.Ccl.Http;

namespace Ixdenix.Notification.ServiceLayer.Sdk
{
    using Ixdenix.Notification.ServiceLayer.Contract;

    public class NotificationService : INotificationService
    {
        /// <summary>
        /// Source of the startup configuration, queried once per operation through
        /// GetServiceDescription.
        /// </summary>
        readonly IObvoLiaStartupService startupService;
        /// <summary>
        /// Makes the calls: CallApi takes one type argument for operations without a response, and
        /// two, response type first, for operations that return one.
        /// </summary>
        readonly IApiClient apiClient;

        /// <summary>
        /// Neither dependency is checked for null here, so a null one only fails when an operation
        /// first uses it.
        /// </summary>
        public  NotificationService( IObvoLiaStartupService startupService, IApiClient apiClient)
        {
            this.startupService = startupService;
            this.apiClient = apiClient;
        }

        /// <summary>
        /// GetServiceDescription
        /// </summary>
        ServiceData GetServiceDescription()
        {
            GetApisResponse getApisResponse = this.startupService.GetApis();
            if (getApisResponse == null || getApisResponse.Result == null)
                throw new Exception("StartupConfiguration missing");

            string url = getApisResponse.Result.NotificationServicePooUrl;//BASE_URL
            string tokenName = getApisResponse.Result.AuthTokenName;
            
            return new ServiceData { Url = url , TokenName = tokenName};
        }
        /// <summary>
        /// The second CallApi argument is the operation name, spelled the same as the method. The
        /// last argument is the token name from configuration, not a token value.
        /// </summary>
        public void NotificationTokenRegister(string appToken, string userToken, NotificationTokenRegisterRequest request)
        {
            ServiceData serviceData = this.GetServiceDescription();
            this.apiClient.CallApi<NotificationTokenRegisterRequest>(serviceData.Url, "NotificationTokenRegister", request, appToken, userToken, serviceData.TokenName);
        }

        public void NotificationTokenUnregister(string appToken, string userToken, NotificationTokenUnregisterRequest request)
        {
            ServiceData serviceData = this.GetServiceDescription();
            this.apiClient.CallApi<NotificationTokenUnregisterRequest>(serviceData.Url, "NotificationTokenUnregister", request, appToken, userToken, serviceData.TokenName);
        }

        public NotificationCheckResponse NotificationCheck(string appToken, string userToken, NotificationCheckRequest request)
        {
            ServiceData serviceData = this.GetServiceDescription();
            return this.apiClient.CallApi<NotificationCheckResponse, NotificationCheckRequest>(serviceData.Url, "NotificationCheck", request, appToken, userToken, serviceData.TokenName);
        }

        public void NotificationChecked(string appToken, string userToken, NotificationCheckedRequest request)
        {
            ServiceData serviceData = this.GetServiceDescription();
            this.apiClient.CallApi<NotificationCheckedRequest>(serviceData.Url, "NotificationChecked", request, appToken, userToken, serviceData.TokenName);
        }
        public void NotificationSetSeenAll(string appToken, string userToken, NotificationSetSeenAllRequest request)
        {
            ServiceData serviceData = this.GetServiceDescription();
            this.apiClient.CallApi<NotificationSetSeenAllRequest>(serviceData.Url, "NotificationSetSeenAll", request, appToken, userToken, serviceData.TokenName);
        }

        public NotificationGetListResponse NotificationGetList(string appToken, string userToken, NotificationGetListRequest request)
        {
            ServiceData serviceData = this.GetServiceDescription();
            return this.apiClient.CallApi<NotificationGetListResponse, NotificationGetListRequest>(serviceData.Url, "NotificationGetList", request, appToken, userToken, serviceData.TokenName);
        }

        public NotificationGetByIdResponse NotificationGetById(string appToken, string userToken, NotificationGetByIdRequest request)
        {
            ServiceData serviceData = this.GetServiceDescription();
            return this.apiClient.CallApi<NotificationGetByIdResponse, NotificationGetByIdRequest>(serviceData.Url, "NotificationGetById", request, appToken, userToken, serviceData.TokenName);
        }

        public void NotificationDeliverySetSeen(string appToken, string userToken, NotificationDeliverySetSeenRequest request)
        {
            ServiceData serviceData = this.GetServiceDescription();
            this.apiClient.CallApi<NotificationDeliverySetSeenRequest>(serviceData.Url, "NotificationDeliverySetSeen", request, appToken, userToken, serviceData.TokenName);
        }

        public NotificationAttachmentGetResponse NotificationAttachmentGet(string appToken, string userToken, NotificationAttachmentGetRequest request)
        {
            ServiceData serviceData = this.GetServiceDescription();
            return this.apiClient.CallApi<NotificationAttachmentGetResponse, NotificationAttachmentGetRequest>(serviceData.Url, "NotificationAttachmentGet", request, appToken, userToken, serviceData.TokenName);
        }
    }
    /// <summary>
    /// Carrier for the two values read from startup configuration; each call builds a new instance
    /// and does not reuse it.
    /// </summary>
    public class ServiceData {
        public string Url { get; set; }
		public string TokenName { get; set; }
    }
}
