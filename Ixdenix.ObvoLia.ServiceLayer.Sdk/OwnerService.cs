/*
 * Wraps owner-side operations that each forward one request to a remote service through the
 * injected IApiClient. Every public method first calls GetServiceDescription, which reads the
 * startup configuration from IObvoLiaStartupService and yields the service URL and the auth token
 * name. Nothing is cached, so configuration is read again on each call. The URL, a fixed
 * action-name string, the request object and the caller's app and user tokens then go to CallApi.
 * Methods with a response type return the generic CallApi result unchanged, while void methods use
 * the non-generic overload and hand nothing back.
 */
using System;
using System.Net.Http;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;
using Ixdenix.Api.ServiceLayer.Contract;
using Ixdenix.Ccl.Http;
using Ixdenix.Api.ServiceLayer.Sdk;

namespace Ixdenix.ObvoLia.ServiceLayer.Sdk
{
    public class OwnerService : IOwnerService
    {
        /// <summary>
        /// Queried afresh by GetServiceDescription on every operation, so a change in what GetApis
        /// returns takes effect on the very next call.
        /// </summary>
        readonly IObvoLiaStartupService startupService;
        /// <summary>
        /// Performs the remote call for every operation. This class adds no try/catch around it, so
        /// any exception from CallApi reaches the caller unchanged.
        /// </summary>
        readonly IApiClient apiClient;

        /// <summary>
        /// Both dependencies are stored as given without a null check, so a missing one shows up as
        /// a NullReferenceException on the first operation, not at construction.
        /// </summary>
        public OwnerService(IObvoLiaStartupService startupService, IApiClient apiClient)
        {
            this.startupService = startupService;
            this.apiClient = apiClient;
        }

        /// <summary>
        /// A null response or a null Result aborts with a plain Exception before any request is
        /// sent. A null ObvoLiaServicePooUrl or AuthTokenName is not checked here and is passed on
        /// to CallApi as it is.
        /// </summary>
        ServiceData GetServiceDescription()
        {
            var resp = startupService.GetApis();

            if (resp == null || resp.Result == null)
                throw new Exception("StartupConfiguration missing");

            var url = resp.Result.ObvoLiaServicePooUrl;

            var tokenName = resp.Result.AuthTokenName;

            return new ServiceData { Url = url, TokenName = tokenName };
        }

        #region IOwnerService

        /// <summary>
        /// Pattern for every method below: fetch ServiceData, then call the action named by the
        /// string literal. The literal, not the C# method name, selects the remote operation, so
        /// renaming a method leaves the endpoint unchanged.
        /// </summary>
        public PositionCreateResponce PositionCreate(string appToken, string userToken, PositionCreateRequest request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<PositionCreateResponce, PositionCreateRequest>(desc.Url, "PositionCreate", request, appToken, userToken, desc.TokenName);
        }

        public ProvisionGetResponse ProvisionGet(string appToken, string userToken, ProvisionGetRequest request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<ProvisionGetResponse, ProvisionGetRequest>(desc.Url, "ProvisionGet", request, appToken, userToken, desc.TokenName);
        }

        public ProvisionGetByIdResponse ProvisionGetById(string appToken, string userToken, ProvisionGetByIdRequest request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<ProvisionGetByIdResponse, ProvisionGetByIdRequest>(desc.Url, "ProvisionGetById", request, appToken, userToken, desc.TokenName);
        }

        public ProvisionCreateResponse ProvisionCreate(string appToken, string userToken, ProvisionCreateRequest request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<ProvisionCreateResponse, ProvisionCreateRequest>(desc.Url, "ProvisionCreate", request, appToken, userToken, desc.TokenName);
        }

        /// <summary>
        /// Void operations use the non-generic CallApi overload, and nothing from the remote side
        /// is returned to the caller of this method.
        /// </summary>
        public void ProvisionModify(string appToken, string userToken, ProvisionModifyRequest request)
        {
            var desc = GetServiceDescription();

            apiClient.CallApi(desc.Url, "ProvisionModify", request, appToken, userToken, desc.TokenName);
        }

        public void ProvisionRemove(string appToken, string userToken, ProvisionRemoveRequest request)
        {
            var desc = GetServiceDescription();

            apiClient.CallApi(desc.Url, "ProvisionRemove", request, appToken, userToken, desc.TokenName);
        }

        public void ProvisionArchive(string appToken, string userToken, ProvisionArchiveRequest request)
        {
            var desc = GetServiceDescription();

            apiClient.CallApi(desc.Url, "ProvisionArchive", request, appToken, userToken, desc.TokenName);
        }

        public void ProvisionUnarchive(string appToken, string userToken, ProvisionUnarchiveRequest request)
        {
            var desc = GetServiceDescription();

            apiClient.CallApi(desc.Url, "ProvisionUnarchive", request, appToken, userToken, desc.TokenName);
        }

        /// <summary>
        /// Same two steps as the other methods; the local is named serviceData instead of desc but
        /// holds the same ServiceData.
        /// </summary>
        public FavoriteShowcaseGetResponse FavoriteShowcaseGet(string appToken, string userToken, FavoriteShowcaseGetRequest request)
        {
            var serviceData = GetServiceDescription();

            return apiClient.CallApi<FavoriteShowcaseGetResponse, FavoriteShowcaseGetRequest>(serviceData.Url,
                "FavoriteShowcaseGet", request, appToken, userToken, serviceData.TokenName);
        }

        public ConnectedOrganizationGetChildrenResponse ConnectedOrganizationGetChildren(string appToken, string userToken, ConnectedOrganizationGetChildrenRequest request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<ConnectedOrganizationGetChildrenResponse, ConnectedOrganizationGetChildrenRequest>(desc.Url, "ConnectedOrganizationGetChildren", request, appToken, userToken, desc.TokenName);
        }

        public ProvisionSuggestedProductGetByProvisionResponse ProvisionSuggestedProductGetByProvision(string appToken, string userToken, ProvisionSuggestedProductGetByProvisionRequest request)
        {
            var desc = GetServiceDescription();

            // The action string carries a _new suffix that the method name lacks. This is one
            // place where method name and action differ, so a search for the endpoint by method
            // name will not find it.
            return apiClient.CallApi<ProvisionSuggestedProductGetByProvisionResponse, ProvisionSuggestedProductGetByProvisionRequest>(desc.Url, "ProvisionSuggestedProductGetByProvision_new", request, appToken, userToken, desc.TokenName);
        }

        public ProvisionSuggestedProductGetByOwnerResponse ProvisionSuggestedProductGetByOwner(string appToken, string userToken, ProvisionSuggestedProductGetByOwnerRequest request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<ProvisionSuggestedProductGetByOwnerResponse, ProvisionSuggestedProductGetByOwnerRequest>(desc.Url, "ProvisionSuggestedProductGetByOwner", request, appToken, userToken, desc.TokenName);
        }

        /// <summary>
        /// Each call fetches configuration again. Marking ten suggestions as seen one by one
        /// therefore queries the startup service ten times as well as the remote API.
        /// </summary>
        public void ProvisionSuggestedProductSetSeen(string appToken, string userToken, ProvisionSuggestedProductSetSeenRequest request)
        {
            var desc = GetServiceDescription();

            apiClient.CallApi(desc.Url, "ProvisionSuggestedProductSetSeen", request, appToken, userToken, desc.TokenName);
        }

        public void ProvisionSuggestedProductSetSelected(string appToken, string userToken, ProvisionSuggestedProductSetSelectedRequest request)
        {
            var desc = GetServiceDescription();

            apiClient.CallApi(desc.Url, "ProvisionSuggestedProductSetSelected", request, appToken, userToken, desc.TokenName);
        }

        /// <summary>
        /// Calls the ProductGetByPosition action with the _OLD request and response types.
        /// ProductOrganizationGetByPosition below uses the other type pair and a different action
        /// string, so the two reach separate endpoints and are not overloads of one call.
        /// </summary>
        public ProductOrganizationGetByPositionResponse_OLD ProductGetByPosition(string appToken, string userToken, ProductOrganizationGetByPositionRequest_OLD request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<ProductOrganizationGetByPositionResponse_OLD, ProductOrganizationGetByPositionRequest_OLD>(desc.Url, "ProductGetByPosition", request, appToken, userToken, desc.TokenName);
        }

        public ProductOrganizationGetByPositionResponse ProductOrganizationGetByPosition(string appToken, string userToken, ProductOrganizationGetByPositionRequest request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<ProductOrganizationGetByPositionResponse, ProductOrganizationGetByPositionRequest>(desc.Url, "ProductOrganizationGetByPosition", request, appToken, userToken, desc.TokenName);
        }

        public ProductOrganizationFeedGetByPositionResponse ProductOrganizationFeedGetByPosition(string appToken, string userToken, ProductOrganizationFeedGetByPositionRequest request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<ProductOrganizationFeedGetByPositionResponse, ProductOrganizationFeedGetByPositionRequest>(desc.Url, "ProductOrganizationFeedGetByPosition", request, appToken, userToken, desc.TokenName);
        }

        /// <summary>
        /// The action string matches the method name, but the request and response types are the
        /// ProductOrganizationGetLastPrice pair, so the types alone do not reveal which action is
        /// called.
        /// </summary>
        public ProductOrganizationGetLastPriceResponse ProductGetLastByProductOrganization(string appToken, string userToken, ProductOrganizationGetLastPriceRequest request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<ProductOrganizationGetLastPriceResponse, ProductOrganizationGetLastPriceRequest>(desc.Url, "ProductGetLastByProductOrganization", request, appToken, userToken, desc.TokenName);
        }

        public FavoriteProductGetByPositionResponse FavoriteProductGetByPosition(string appToken, string userToken, FavoriteProductGetByPositionRequest request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<FavoriteProductGetByPositionResponse, FavoriteProductGetByPositionRequest>(desc.Url, "FavoriteProductGetByPosition", request, appToken, userToken, desc.TokenName);
        }

        /// <summary>
        /// Returns whatever CallApi yields, with no mapping or null check, so a null result from
        /// CallApi reaches the caller as null.
        /// </summary>
        public ProductAggregationGetLastByProductOrganizationResponse ProductAggregationGetLastByProductOrganization(string appToken, string userToken, ProductAggregationGetLastByProductOrganizationRequest request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<ProductAggregationGetLastByProductOrganizationResponse, ProductAggregationGetLastByProductOrganizationRequest>(desc.Url, "ProductAggregationGetLastByProductOrganization", request, appToken, userToken, desc.TokenName);
        }

        public ProductAggregationGetByPositionResponse ProductAggregationGetByPosition(string appToken, string userToken, ProductAggregationGetByPositionRequest request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<ProductAggregationGetByPositionResponse, ProductAggregationGetByPositionRequest>(desc.Url, "ProductAggregationGetByPosition", request, appToken, userToken, desc.TokenName);
        }

        /// <summary>
        /// Method name and action are ProductGetByOrganization, while the types are the
        /// ProductOrganizationGetByOrganization pair; keep the string as it is if the types are
        /// renamed.
        /// </summary>
        public ProductOrganizationGetByOrganizationResponse ProductGetByOrganization(string appToken, string userToken, ProductOrganizationGetByOrganizationRequest request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<ProductOrganizationGetByOrganizationResponse, ProductOrganizationGetByOrganizationRequest>(desc.Url, "ProductGetByOrganization", request, appToken, userToken, desc.TokenName);
        }

        /// <summary>
        /// Removing several favorites in a loop repeats both the configuration lookup and the
        /// remote call for each item, because nothing is batched here.
        /// </summary>
        public void FavoriteOrganizationRemove(string appToken, string userToken, FavoriteOrganizationRemoveRequest request)
        {
            var desc = GetServiceDescription();

            apiClient.CallApi(desc.Url, "FavoriteOrganizationRemove", request, appToken, userToken, desc.TokenName);
        }

        public OrganizationGetByPositionResponse OrganizationGetByPosition(string appToken, string userToken, OrganizationGetByPositionRequest request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<OrganizationGetByPositionResponse, OrganizationGetByPositionRequest>(desc.Url, "OrganizationGetByPosition", request, appToken, userToken, desc.TokenName);
        }

        public FavoriteOrganizationGetByPositionResponse FavoriteOrganizationGetByPosition(string appToken, string userToken, FavoriteOrganizationGetByPositionRequest request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<FavoriteOrganizationGetByPositionResponse, FavoriteOrganizationGetByPositionRequest>(desc.Url, "FavoriteOrganizationGetByPosition", request, appToken, userToken, desc.TokenName);
        }

        /// <summary>
        /// The response object is passed back exactly as CallApi returns it; this class does not
        /// inspect or filter the ids.
        /// </summary>
        public OrganizationGetIdsByPositionResponse OrganizationGetIdsByPosition(string appToken, string userToken, OrganizationGetIdsByPositionRequest request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<OrganizationGetIdsByPositionResponse, OrganizationGetIdsByPositionRequest>(desc.Url, "OrganizationGetIdsByPosition", request, appToken, userToken, desc.TokenName);
        }

        public OrganizationGetByUserIdResponse OrganizationGetByUserId(string appToken, string userToken, OrganizationGetByUserIdRequest request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<OrganizationGetByUserIdResponse, OrganizationGetByUserIdRequest>(desc.Url, "OrganizationGetByUserId", request, appToken, userToken, desc.TokenName);
        }

        public OrganizationGetByIdResponse OrganizationGetById(string appToken, string userToken, OrganizationGetByIdRequest request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<OrganizationGetByIdResponse, OrganizationGetByIdRequest>(desc.Url, "OrganizationGetById", request, appToken, userToken, desc.TokenName);
        }

        public FavoriteOrganizationGetResponse FavoriteOrganizationGet(string appToken, string userToken, FavoriteOrganizationGetRequest request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<FavoriteOrganizationGetResponse, FavoriteOrganizationGetRequest>(desc.Url, "FavoriteOrganizationGet", request, appToken, userToken, desc.TokenName);
        }

        public FavoriteOrganizationGetIdsResponse FavoriteOrganizationGetIds(string appToken, string userToken, FavoriteOrganizationGetIdsRequest request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<FavoriteOrganizationGetIdsResponse, FavoriteOrganizationGetIdsRequest>(desc.Url, "FavoriteOrganizationGetIds", request, appToken, userToken, desc.TokenName);
        }

        /// <summary>
        /// Void write call that follows the same order: configuration is read first, so a missing
        /// startup configuration throws before the add request is ever sent.
        /// </summary>
        public void FavoriteOrganizationAdd(string appToken, string userToken, FavoriteOrganizationAddRequest request)
        {
            var desc = GetServiceDescription();

            apiClient.CallApi(desc.Url, "FavoriteOrganizationAdd", request, appToken, userToken, desc.TokenName);
        }

        /// <summary>
        /// The request is forwarded untouched. This class validates none of its fields, so any
        /// checks happen only on the remote side.
        /// </summary>
        public void PurchaseRemove(string appToken, string userToken, PurchaseRemoveRequest request)
        {
            var desc = GetServiceDescription();

            apiClient.CallApi(desc.Url, "PurchaseRemove", request, appToken, userToken, desc.TokenName);
        }

        public PurchaseGetByIdResponse PurchaseGetById(string appToken, string userToken, PurchaseGetByIdRequest request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<PurchaseGetByIdResponse, PurchaseGetByIdRequest>(desc.Url, "PurchaseGetById", request, appToken, userToken, desc.TokenName);
        }

        public PurchaseGetResponse PurchaseGet(string appToken, string userToken, PurchaseGetRequest request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<PurchaseGetResponse, PurchaseGetRequest>(desc.Url, "PurchaseGet", request, appToken, userToken, desc.TokenName);
        }

        /// <summary>
        /// Same two-step flow. The attachment response type comes straight from CallApi, so any
        /// size or content limits depend on that call, not on this method.
        /// </summary>
        public PurchaseAttachmentGetResponse PurchaseAttachmentGet(string appToken, string userToken, PurchaseAttachmentGetRequest request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<PurchaseAttachmentGetResponse, PurchaseAttachmentGetRequest>(desc.Url, "PurchaseAttachmentGet", request, appToken, userToken, desc.TokenName);
        }

        /// <summary>
        /// To add an operation here, its action string has to match the name the remote service
        /// expects; the generic type arguments must be the response type first, then the request
        /// type.
        /// </summary>
        public CostGetResponse CostGet(string appToken, string userToken, CostGetRequest request)
        {
            var desc = GetServiceDescription();

            return apiClient.CallApi<CostGetResponse, CostGetRequest>(desc.Url, "CostGet", request, appToken, userToken, desc.TokenName);
        }
        #endregion IOwnerService
    }

    /// <summary>
    /// Carries the two values GetServiceDescription copies from the startup configuration. Each
    /// instance lives for a single operation and is never stored on OwnerService.
    /// </summary>
    public class ServiceData
    {
        /// <summary>
        /// Copied from ObvoLiaServicePooUrl and passed as the first CallApi argument.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Copied from AuthTokenName and passed as the last CallApi argument, after the app and
        /// user tokens.
        /// </summary>
        public string TokenName { get; set; }
    }
}
