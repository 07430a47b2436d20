// Stands in for the remote ObvoLia services (configuration, auth, owner, notification, alert): each action is POST <base>/<Action> with a JSON body.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Ixdenix.Alert.ServiceLayer.Contract;
using Ixdenix.Api.ServiceLayer.Contract;
using Ixdenix.Auth.ServiceLayer.Contract;
using Ixdenix.Ccl.Contract;
using Ixdenix.Notification.ServiceLayer.Contract;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace Ixdenix.Stubs.Server
{
    public static class Program
    {
        public const string TokenName = "ObvoLiaAuthToken";
        public const string ConfigurationPath = "/Obvolia/PooObvoLiaStartupService.svc";
        const string AuthPath = "/Auth/PooAuthService.svc";
        const string OwnerPath = "/Obvolia/PooObvoLiaService.svc";
        const string NotificationPath = "/Notification/PooNotificationService.svc";
        const string AlertPath = "/Alert/PooAlertService.svc";

        /// <summary>
        /// The same settings as ApiClient, so the wire format is the SDKs' own.
        /// </summary>
        public static readonly JsonSerializerSettings Json = new JsonSerializerSettings
        {
            DateFormatHandling = DateFormatHandling.IsoDateFormat
        };

        enum Access
        {
            Anyone,
            App,
            User
        }

        public static void Main(string[] args)
        {
            var app = Build(args, null);
            app.Start();
            Console.WriteLine("Server stand-in listening on " + string.Join(", ", app.Urls));
            app.WaitForShutdown();
        }

        /// <summary>
        /// Starts the server on the given URL (port 0 takes a free one); app.Urls gives the address
        /// and app.Services the Store.
        /// </summary>
        public static WebApplication Start(string url)
        {
            var app = Build(new string[0], url);
            app.Start();
            return app;
        }

        static WebApplication Build(string[] args, string url)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.UseUrls(url ?? builder.Configuration["urls"] ?? "http://127.0.0.1:5080");
            var store = Store.Load(Path.Combine(AppContext.BaseDirectory, "data.json"));
            builder.Services.AddSingleton(store);
            var app = builder.Build();

            app.MapPost(ConfigurationPath + "/GetApis", (HttpContext http) => Write(http, 200, new GetApisResponse { Result = GetApis(http.Request.Scheme + "://" + http.Request.Host) }));

            Api<AppSignInRequest>(app, store, AuthPath + "/AppSignIn", Access.Anyone, (c, r) => store.AppSignIn(r));
            Api<AddAlertRequest>(app, store, AlertPath + "/AddAlert", Access.Anyone, (c, r) => { store.AddAlert(r); return null; });
            Api<NotificationTokenRegisterRequest>(app, store, NotificationPath + "/NotificationTokenRegister", Access.App, (c, r) => { store.NotificationTokenRegister(c, r); return null; });
            Api<NotificationGetListRequest>(app, store, NotificationPath + "/NotificationGetList", Access.User, (c, r) => store.NotificationGetList(c.User, r));

            Api<PositionCreateRequest>(app, store, OwnerPath + "/PositionCreate", Access.App, (c, r) => store.PositionCreate(c, r));
            Api<ProductOrganizationFeedGetByPositionRequest>(app, store, OwnerPath + "/ProductOrganizationFeedGetByPosition", Access.App, (c, r) => store.Feed(r));
            Api<ProductAggregationGetLastByProductOrganizationRequest>(app, store, OwnerPath + "/ProductAggregationGetLastByProductOrganization", Access.App, (c, r) => store.ProductAggregation(r));
            Api<OrganizationGetByIdRequest>(app, store, OwnerPath + "/OrganizationGetById", Access.App, (c, r) => store.OrganizationGetById(r));
            Api<OrganizationGetIdsByPositionRequest>(app, store, OwnerPath + "/OrganizationGetIdsByPosition", Access.App, (c, r) => store.OrganizationGetIdsByPosition(r));
            Api<ProductOrganizationGetByOrganizationRequest>(app, store, OwnerPath + "/ProductGetByOrganization", Access.App, (c, r) => store.ProductGetByOrganization(r));
            Api<FavoriteOrganizationGetIdsRequest>(app, store, OwnerPath + "/FavoriteOrganizationGetIds", Access.User, (c, r) => store.FavoriteOrganizationGetIds(c.User, r));
            Api<FavoriteProductGetByPositionRequest>(app, store, OwnerPath + "/FavoriteProductGetByPosition", Access.User, (c, r) => store.FavoriteProductGetByPosition(c.User, r));
            Api<ProvisionCreateRequest>(app, store, OwnerPath + "/ProvisionCreate", Access.User, (c, r) => store.ProvisionCreate(c.User, r));
            Api<ProvisionGetRequest>(app, store, OwnerPath + "/ProvisionGet", Access.User, (c, r) => store.ProvisionGet(c.User, r));
            Api<ProvisionGetByIdRequest>(app, store, OwnerPath + "/ProvisionGetById", Access.User, (c, r) => new ProvisionGetByIdResponse { Result = store.Provision(c.User, r.ProvisionId) });
            Api<ProvisionRemoveRequest>(app, store, OwnerPath + "/ProvisionRemove", Access.User, (c, r) => { store.ProvisionRemove(c.User, r); return null; });
            Api<ProvisionArchiveRequest>(app, store, OwnerPath + "/ProvisionArchive", Access.User, (c, r) => { store.ProvisionSetState(c.User, r.ProvisionId, ProvisionType.DisableProvision); return null; });
            Api<ProvisionUnarchiveRequest>(app, store, OwnerPath + "/ProvisionUnarchive", Access.User, (c, r) => { store.ProvisionSetState(c.User, r.ProvisionId, ProvisionType.ActiveProvision); return null; });
            Api<ProvisionSuggestedProductGetByOwnerRequest>(app, store, OwnerPath + "/ProvisionSuggestedProductGetByOwner", Access.User, (c, r) => store.SuggestedByOwner(c.User, r));
            Api<ProvisionSuggestedProductGetByProvisionRequest>(app, store, OwnerPath + "/ProvisionSuggestedProductGetByProvision_new", Access.User, (c, r) => store.SuggestedByProvision(c.User, r));
            Api<PurchaseGetRequest>(app, store, OwnerPath + "/PurchaseGet", Access.User, (c, r) => store.PurchaseGet(c.User, r));
            Api<PurchaseGetByIdRequest>(app, store, OwnerPath + "/PurchaseGetById", Access.User, (c, r) => store.PurchaseGetById(c.User, r));

            Pages.Map(app, store);
            return app;
        }

        /// <summary>
        /// Every URL the client reads points back at the server that answered.
        /// </summary>
        static Apis GetApis(string b)
        {
            return new Apis
            {
                AuthServicePooUrl = b + AuthPath,
                ObvoLiaServicePooUrl = b + OwnerPath,
                AlertServicePooUrl = b + AlertPath,
                NotificationServicePooUrl = b + NotificationPath,
                AuthTokenName = TokenName,
                UserAuthPageUrl = b + "/Web/SignIn",
                UserLogoutPageUrl = b + "/Web/SignOut",
                ProductItemCropedUrlTemplate = b + "/Files/Crop?id={0}&x={1}&y={2}",
                NewProductUrlTemplate = b + "/Web/Product/{0}",
                ShopUrlTemplate = b + "/Web/Shop/{0}",
                AppSearchOffersUrlTemplate = b + "/Web/SearchOffers?q={0}&city={1}&lat={2}&lng={3}",
                AppSearchShopsUrlTemplate = b + "/Web/SearchShops?q={0}&city={1}&lat={2}&lng={3}"
            };
        }

        /// <summary>
        /// Reads the request, checks the token header (401 when unknown, or when the operation
        /// needs a user and there is none), runs the operation on the store and writes its answer;
        /// a Fault becomes 409 with an OperationError.
        /// </summary>
        static void Api<TRequest>(WebApplication app, Store store, string path, Access access, Func<Caller, TRequest, object> operation)
        {
            app.MapPost(path, async (HttpContext http) =>
            {
                var request = JsonConvert.DeserializeObject<TRequest>(await new StreamReader(http.Request.Body).ReadToEndAsync(), Json);
                int status = 200;
                object answer;
                lock (store)
                {
                    var caller = store.Identify(http.Request.Headers[TokenName]);
                    if (access != Access.Anyone && (caller == null || (access == Access.User && caller.User == null)))
                    {
                        status = 401;
                        answer = null;
                    }
                    else
                    {
                        try
                        {
                            answer = operation(caller, request);
                        }
                        catch (Fault f)
                        {
                            status = 409;
                            answer = new OperationError { Code = f.Code, Message = f.Message };
                        }
                    }
                }
                await Write(http, status, answer);
            });
        }

        static Task Write(HttpContext http, int status, object answer)
        {
            http.Response.StatusCode = status;
            http.Response.ContentType = "application/json";
            return http.Response.WriteAsync(answer == null ? "" : JsonConvert.SerializeObject(answer, Json));
        }
    }
}
