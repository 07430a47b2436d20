/*
 * Calls the startup, owner, notification, alert and HTML SDKs, and the Android client's provision
 * repository, against the shared stub server. The tests check the returned contracts and the
 * server's Store. Most tests get an app token from AppSignIn and a user token by signing in a
 * login with a fresh Guid suffix. Data they create therefore belongs to a user no other test
 * touches, and a Single() over that user's list is sound. The error tests check that a missing
 * user token and an unknown provision come back as different exception types.
 */
using System;
using System.Linq;
using Ixdenix.Alert.BusinessLayer.Entities;
using Ixdenix.Alert.ServiceLayer.Contract;
using Ixdenix.Alert.ServiceLayer.Sdk;
using Ixdenix.Ccl.Http;
using Ixdenix.Notification.BusinessLayer.Data;
using Ixdenix.Notification.BusinessLayer.Entities;
using Ixdenix.Notification.ServiceLayer.Contract;
using Ixdenix.Notification.ServiceLayer.Sdk;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;
using Ixdenix.ObvoLia.ServiceLayer.Sdk;
using Xunit;

namespace Ixdenix.Tests
{
    /// <summary>
    /// The SDKs against the server stand-in, as the client calls them.
    /// </summary>
    [Collection("Server")]
    public class ServerTests
    {
        readonly ServerFixture server;

        public ServerTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// A new OwnerService built from the server's configuration for each call.
        /// </summary>
        OwnerService Owner()
        {
            return new OwnerService(this.server.Startup(), new ApiClient());
        }

        [Fact]
        public void GetApisPointsEveryServiceBackAtTheServer()
        {
            var apis = this.server.Startup().GetApis().Result;

            foreach (var url in new[] { apis.ObvoLiaServicePooUrl, apis.AuthServicePooUrl, apis.AlertServicePooUrl, apis.NotificationServicePooUrl, apis.UserAuthPageUrl, apis.UserLogoutPageUrl, apis.ProductItemCropedUrlTemplate, apis.NewProductUrlTemplate, apis.ShopUrlTemplate, apis.AppSearchOffersUrlTemplate, apis.AppSearchShopsUrlTemplate })
                Assert.StartsWith(this.server.BaseUrl + "/", url);
            Assert.False(string.IsNullOrEmpty(apis.AuthTokenName));
        }

        [Fact]
        public void AppSignInGivesATokenTheOwnerServiceTakes()
        {
            // No user token is passed, only the app token. StartFrom 1 to EndWith 20 yields 20
            // ids, so the range counts both ends.
            var feed = this.Owner().ProductOrganizationFeedGetByPosition(this.server.AppToken(), null, new ProductOrganizationFeedGetByPositionRequest { StartFrom = 1, EndWith = 20 });

            Assert.Equal(20, feed.ProductOrganizationIds.Count);
        }

        [Fact]
        public void ProvisionCreatedIsListedWithItsSuggestedProducts()
        {
            var app = this.server.AppToken();
            var user = this.server.UserToken("owner-" + Guid.NewGuid());
            var owner = this.Owner();

            // Listing and suggestions are read before the archive. The final ProvisionGetById then
            // shows the archive turned the provision to DisableProvision.
            var id = owner.ProvisionCreate(app, user, new ProvisionCreateRequest { Provision = new ProvisionContract { Desc = "Pizza", TypeId = ProvisionType.SearchProduct } }).ProvisionId;
            var listed = owner.ProvisionGet(app, user, new ProvisionGetRequest()).Provisions.Single();
            var suggested = owner.ProvisionSuggestedProductGetByProvision(app, user, new ProvisionSuggestedProductGetByProvisionRequest { ProvisionId = id, StartFrom = 1, EndWith = 20 }).SuggestedProducts;
            owner.ProvisionArchive(app, user, new ProvisionArchiveRequest { ProvisionId = id });

            Assert.Equal(id, listed.Id);
            Assert.Equal(ProvisionType.ActiveProvision, listed.TypeId);
            Assert.True(listed.NotificationPresent);
            // Suggestions are resolved by relation type: organization links by the shop name, the
            // others by the name of the last product aggregation. The expected array also fixes
            // their order.
            Assert.Equal(new[] { "Pizzeria Da Gino", "Pizza margherita", "Pizza diavola", "Menu pizza e bibita" }, suggested.Select(s => s.RelationTypeId == SuggestedProductRelationType.Organization
                ? owner.OrganizationGetById(app, user, new OrganizationGetByIdRequest { OrganizationId = s.ProductOrganizationId }).Result.OrganizationEntity.Name
                : owner.ProductAggregationGetLastByProductOrganization(app, user, new ProductAggregationGetLastByProductOrganizationRequest { ProductOrganizationId = s.ProductOrganizationId }).Result.Item.Info.Name));
            Assert.Equal(ProvisionType.DisableProvision, owner.ProvisionGetById(app, user, new ProvisionGetByIdRequest { ProvisionId = id }).Result.TypeId);
        }

        [Fact]
        public void ProvisionRepositoryListsChangesAndPassesOnTheServersRefusal()
        {
            // Signing in stores the user token in the client's GlobalInfo, which the repository's
            // calls then use.
            DeviceFixture.SignedIn(this.server, "lists8");
            Ixdenix.ObvoLia.Clients.Android.IProvisionRepository repository = new Ixdenix.ObvoLia.Clients.Android.ProvisionRepository();
            Assert.Empty(repository.GetProvisions(ProvisionType.ActiveProvision));

            repository.CreateProvision("latte", ProvisionType.ActiveProvision);

            Assert.Equal("latte", repository.GetProvisions(ProvisionType.ActiveProvision).Single().Provision.Desc);
            lock (this.server.Store)
                this.server.Store.UserTokens.Remove(new Ixdenix.ObvoLia.Clients.Android.GlobalInfo().GetUserToken());
            Assert.Throws<OperationSecurityErrorException>(() => repository.GetProvisions());
        }

        [Fact]
        public void NotificationGetListShowsTheProvisionsNotification()
        {
            var app = this.server.AppToken();
            var user = this.server.UserToken("notified-" + Guid.NewGuid());
            var id = this.Owner().ProvisionCreate(app, user, new ProvisionCreateRequest { Provision = new ProvisionContract { Desc = "scarpe corsa" } }).ProvisionId;

            // Android delivery, positions 1 to 20. The fresh user's only notification must be a
            // SuggestedProductFound pointing at the new provision.
            var list = new NotificationService(this.server.Startup(), new ApiClient()).NotificationGetList(app, user, new NotificationGetListRequest { NotificationDeliveryType = NotificationDeliveryType.Android, StartIndex = 1, EndIndex = 20 }).NotificationList;

            Assert.Equal(NotificationType.SuggestedProductFound, list.Single().NotificationTypeId);
            Assert.Equal(id, list.Single().NotificationObjectId);
        }

        [Fact]
        public void AddAlertReachesTheAlertService()
        {
            var message = "test alert " + Guid.NewGuid();

            new AlertService(this.server.Startup(), new ApiClient()).AddAlert(new AddAlertRequest { Alert = new AlertData { Context = "Android", Message = message, Level = "INFO" } });

            // ToList takes a copy of the alerts before they are searched.
            Assert.Contains(this.server.Store.Alerts.ToList(), a => a.Message == message && a.Level == "INFO");
        }

        [Fact]
        public void HtmlServiceSdkRendersThePostedContract()
        {
            var id = Guid.NewGuid();

            // The SDK posts the contract to the server's "/Html/" path. The rendered table has one
            // row per property, with its name as header and its value as cell.
            var html = new HtmlServiceSdk(this.server.BaseUrl + "/Html/").NewProvisionHtml(new NewProvisionContract { ProvisionId = id });

            Assert.Contains("<th>ProvisionId</th><td>" + id + "</td>", html);
        }

        [Fact]
        public void ApiClientMapsUnauthorizedAndConflict()
        {
            var app = this.server.AppToken();
            var owner = this.Owner();

            // A null user token gives a security error. A valid token with an unknown provision id
            // gives an OperationErrorException with code Client0002.
            Assert.Throws<OperationSecurityErrorException>(() => owner.ProvisionGet(app, null, new ProvisionGetRequest()));
            var error = Assert.Throws<OperationErrorException>(() => owner.ProvisionGetById(app, this.server.UserToken("mario"), new ProvisionGetByIdRequest { ProvisionId = Guid.NewGuid() }));
            Assert.Equal(ErrorCode.Client0002, error.Error.Code);
        }
    }
}
