/*
 * Runs the Feeds, Offers, Product and Showcase screens of a device against the shared in-process
 * server. Each test first signs a brand-new user in, so the seeded data keeps its state. Server
 * state is changed directly through the store: adding provisions or offers, or deleting the user's
 * tokens so the server refuses the user. The device's screen text is then checked after each
 * command. Every read or write of the store is made under a lock on the store.
 */
using System;
using System.Linq;
using Ixdenix.ObvoLia.Clients.Android;
using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;
using Ixdenix.Stubs.Device;
using Ixdenix.Stubs.Server;
using Newtonsoft.Json;
using Xunit;

namespace Ixdenix.Tests
{
    /// <summary>
    /// Feeds, Offers, Product and Showcase on the device against the in-process server.
    /// </summary>
    [Collection("Server")]
    public class FeedsOffersTests
    {
        readonly ServerFixture server;
        /// <summary>
        /// Set by SignIn. Each test calls SignIn before it uses the device.
        /// </summary>
        Device device;

        public FeedsOffersTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Signs a new user in on a fresh device, which then shows the offers.
        /// </summary>
        User SignIn()
        {
            // A new GUID in every login gives each test its own user, whose provisions and tokens
            // no other test touches.
            string login = "u" + Guid.NewGuid().ToString("N");
            this.device = DeviceFixture.SignedIn(this.server, login);
            // The store is shared with the server, which serves the device's calls on other
            // threads, so every access takes this lock.
            lock (this.server.Store)
                return this.server.Store.Users.Single(u => u.Login == login);
        }

        [Fact]
        public void FeedsShowsTheSuggestionsOfAProvisionAndPagesPastTwenty()
        {
            var user = this.SignIn();
            // The provision is created straight in the store, so the feeds screen is the first
            // place the client sees it.
            lock (this.server.Store)
                this.server.Store.ProvisionCreate(user, new ProvisionCreateRequest { Provision = new ProvisionContract { Desc = "e" } });

            var feeds = this.device.Execute("menu mainmenu_feeds");
            Assert.StartsWith("FeedsActivity\n", feeds);
            // The first page holds 20 rows. Scrolling to the end (the step after these asserts)
            // loads the next page and brings the list to 30.
            Assert.Contains("offersListView ListView 20 rows", feeds);
            Assert.Contains("[0] listprovision=\"e\" list_image=f1000000-0000-4000-8000-00000000000100 txtname=\"Forno Bianchi\" txtdescription=\"Panificio artigianale", feeds);
            // Row 6 is an offer row rather than a shop row. It carries the shop image, the full
            // price, the discount, the final price, and the shop name with its city.
            Assert.Contains("[6] listprovision=\"e\" list_image=f2000000-0000-4000-8000-000000000001 organization_image=f1000000-0000-4000-8000-00000000000100 txtname=\"Pane casereccio\" txtdescription=\"Pagnotta di pane casereccio da un chilo, farina di tipo 1\" fullprice=\"Prezzo in negozio € 4.50\" discount=\"Sconto vetrina online € 0.50\" price=\"Prezzo esclusivo € 4.00\" txtcity=\"a Bologna nel negozio Forno Bianchi\"", feeds);

            Assert.Contains("offersListView ListView 30 rows", this.device.Execute("scroll offersListView"));
            // Tapping the row opens the product page. After going back, tapping the shop image on
            // the same row opens the shop's showcase instead.
            Assert.Contains("page: Pane casereccio", this.device.Execute("item offersListView 6"));
            this.device.Execute("back");
            Assert.Contains("page: Forno Bianchi", this.device.Execute("item offersListView 6 organization_image"));
        }

        [Fact]
        public void FeedsSearchRecordsAProvisionOnlineAndOnlyClearsTheBoxOffline()
        {
            var user = this.SignIn();
            // A new user has no provisions yet, so the feeds list starts empty.
            Assert.Contains("emptyResult TextView \"Nessun risultato.\"", this.device.Execute("menu mainmenu_feeds"));

            this.device.Execute("type searchText pizza");
            // While online, the search is saved on the server as a provision of this user.
            Assert.Contains("dialog \"Fatto. Attendi gli aggiornamenti in seguito\" [ok]", this.device.Execute("tap buttonSearch"));
            Assert.Equal("pizza", user.Provisions.Single().Desc);

            // The dialog must be closed before the device can be taken offline and the box typed
            // into again.
            this.device.Execute("dialog ok");
            this.device.Execute("offline");
            this.device.Execute("type searchText vino");
            var offline = this.device.Execute("tap buttonSearch");
            // Offline, the box is emptied, and the next assert shows that nothing reaches the
            // server.
            Assert.Contains("searchText EditText \"\"", offline);
            Assert.Contains("dialog \"Non posso aggiungere la ricerca. Nessuna connessione\" [ok]", offline);
            Assert.Single(user.Provisions);
        }

        [Fact]
        public void FeedsSearchTheServerRefusesKeepsTheTermsAndSaysSo()
        {
            var user = this.SignIn();
            this.device.Execute("menu mainmenu_feeds");
            // Deleting the user's tokens makes the server refuse this user while the device still
            // counts as online.
            lock (this.server.Store)
                foreach (var token in this.server.Store.UserTokens.Where(t => t.Value == user).Select(t => t.Key).ToList())
                    this.server.Store.UserTokens.Remove(token);

            this.device.Execute("type searchText pizza");
            var refused = this.device.Execute("tap buttonSearch");
            // Unlike the offline case, a refused search keeps the typed terms. It shows the same
            // no-connection message.
            Assert.Contains("searchText EditText \"pizza\"", refused);
            Assert.Contains("dialog \"Non posso aggiungere la ricerca. Nessuna connessione\" [ok]", refused);
            Assert.Empty(user.Provisions);
        }

        [Fact]
        public void OffersSearchRecordsAProvisionAndRefreshShowsNewOffers()
        {
            var user = this.SignIn();
            // The search filters the offers list down to 4 rows and also records the terms as a
            // provision.
            var found = this.device.Execute("type offersSearchText pizza") + this.device.Execute("tap offersSearchButton");
            Assert.Contains("offersListView ListView 4 rows", found);
            Assert.Contains("[0] img=f1000000-0000-4000-8000-00000000000200 txt=\"Pizzeria Da Gino\"", found);
            Assert.Contains("txt=\"Pizza diavola\"", found);
            Assert.Equal("pizza", user.Provisions.Single().Desc);

            var store = this.server.Store;
            // The JSON round trip gives an independent copy, so renaming it leaves the original
            // offer unchanged.
            var offer = JsonConvert.DeserializeObject<ProductItem>(JsonConvert.SerializeObject(store.Offers[0]));
            offer.ProductOrganization.Id = Guid.NewGuid();
            offer.Info.Name = "Pane del giorno";
            lock (store)
                store.Offers.Insert(1, offer);
            try
            {
                // A refresh empties the search box and reloads the unfiltered list, which now
                // includes the new offer.
                var refreshed = this.device.Execute("refresh refresher");
                Assert.Contains("offersSearchText EditText \"\"", refreshed);
                Assert.Contains("[2] img=f2000000-0000-4000-8000-000000000001 organizationimg=f1000000-0000-4000-8000-00000000000100 txt=\"Pane del giorno\"", refreshed);
                // The extra offer turns the usual 30 rows after the second page into 31.
                Assert.Contains("offersListView ListView 31 rows", this.device.Execute("scroll offersListView"));
            }
            finally
            {
                // The store is shared by every test in the Server collection, so the added offer
                // is removed even when an assert fails.
                lock (store)
                    store.Offers.Remove(offer);
            }
        }

        [Fact]
        public void OffersNextPageKeepsTheShownQueryWhenTheBoxIsEditedWithoutSearching()
        {
            this.SignIn();
            // Typing without tapping search leaves the query behind the shown list unchanged. The
            // next page is still the unfiltered one, giving 30 rows.
            this.device.Execute("type offersSearchText pizza");
            Assert.Contains("offersListView ListView 30 rows", this.device.Execute("scroll offersListView"));
        }

        [Fact]
        public void ProductAndShowcasePagesLoadAndRetryAfterAFailedLoad()
        {
            this.SignIn();
            // The product image on row 1 opens the product page. The shop image on the same row
            // opens the shop's showcase.
            var product = this.device.Execute("item offersListView 1 img");
            Assert.StartsWith("ProductActivity\n", product);
            Assert.Contains("page: Pane casereccio", product);
            this.device.Execute("back");
            Assert.Contains("page: Forno Bianchi", this.device.Execute("item offersListView 1 organizationimg"));

            this.device.Execute("offline");
            // Started offline, the showcase shows a retry dialog instead of the page.
            Assert.Contains("dialog \"Nessuna connessione.\" [Riprovare]", this.device.Execute("start ShowcaseActivity organizationId=a0000000-0000-4000-8000-000000000006"));
            this.device.Execute("online");
            // Once the device is back online, retrying from the dialog loads the page.
            Assert.Contains("page: Enoteca Roma", this.device.Execute("dialog Riprovare"));
        }

        [Fact]
        public void MenuMovesBetweenTheListsAndStaysOnTheCurrentOne()
        {
            this.SignIn();
            Assert.StartsWith("ProvisionsActivity\n", this.device.Execute("menu mainmenu_provisions"));
            Assert.StartsWith("NotificationsActivity\n", this.device.Execute("menu mainmenu_notifications"));
            Assert.StartsWith("FeedsActivity\n", this.device.Execute("menu mainmenu_feeds"));
            // The back stack size is taken before choosing the screen that is already shown. The
            // next assert requires that this adds no screen.
            int screens = Android.DeviceHost.BackStack.Count;
            Assert.StartsWith("FeedsActivity\n", this.device.Execute("menu mainmenu_feeds"));
            Assert.Equal(screens, Android.DeviceHost.BackStack.Count);
            Assert.StartsWith("OffersActivity\n", this.device.Execute("menu mainmenu_offers"));
        }

        [Fact]
        public void UnknownUserTokenClearsBothTokensAndOpensLogin()
        {
            var user = this.SignIn();
            this.device.Execute("menu mainmenu_feeds");
            // The app token is read before the user's tokens are deleted, so the next asserts can
            // show it was replaced.
            string appToken = new GlobalInfo().GetAppToken();
            lock (this.server.Store)
                foreach (var token in this.server.Store.UserTokens.Where(t => t.Value == user).Select(t => t.Key).ToList())
                    this.server.Store.UserTokens.Remove(token);

            // When the server no longer knows the user token, a refresh sends the device to the
            // login screen.
            Assert.StartsWith("LoginActivity\n", this.device.Execute("refresh refresher"));
            Assert.Null(new GlobalInfo().GetUserToken());
            // Both tokens are dropped: the user token is gone and the app token has changed.
            Assert.NotEqual(appToken, new GlobalInfo().GetAppToken());
        }
    }
}
