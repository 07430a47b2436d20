/*
 * Drives the Android client through a device fixture against the shared stub server. Each test
 * sends text commands such as "start", "tap", "type", "scroll", "item", "dialog" and "location",
 * and checks the text dumps of the screens they return. Tests seed the server's Store directly
 * while holding a lock on it, mostly by giving favourites to a login only that test signs in.
 * Configure and Answered write into the client's cache, so a screen sees a changed configuration
 * or a canned service answer while the server itself stays unchanged. Every test in the "Server"
 * collection shares one server, so tests that change shared Store data put it back in a finally
 * block.
 */
using System;
using System.IO;
using System.Linq;
using Ixdenix.Api.ServiceLayer.Contract;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.ObvoLia.Clients.Android;
using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;
using Ixdenix.Stubs.Server;
using Xunit;

namespace Ixdenix.Tests
{
    /// <summary>
    /// The home hub and the screens only it (or an intent) opens, on the device against the server.
    /// </summary>
    [Collection("Server")]
    public class ScreensTests
    {
        /// <summary>
        /// Injected by xUnit; the same fixture instance serves every test in the "Server"
        /// collection.
        /// </summary>
        readonly ServerFixture server;

        public ScreensTests(ServerFixture server)
        {
            this.server = server;
        }

        Store Store
        {
            get { return this.server.Store; }
        }

        /// <summary>
        /// First throws if no user has this login, so tests call this only after signing that login
        /// in. The lock is re-entrant, so callers that already hold the Store lock can still call
        /// it.
        /// </summary>
        User UserOf(string login)
        {
            lock (this.Store)
                return this.Store.Users.First(u => u.Login == login);
        }

        [Fact]
        public void HomeButtonsOpenTheirScreens()
        {
            var device = DeviceFixture.SignedIn(this.server, "home8");
            // Each entry is "buttonId ExpectedActivity", split on the space. The hub is started
            // again before every tap, so each button is tapped from the hub, including logout,
            // which leaves it.
            foreach (var button in new[] { "searchProduct OffersActivity", "searchShop SearchShopsActivity", "searchProductFavorite SearchProductFavoriteActivity", "searchShopFavorite SearchShopsFavoriteActivity", "btnLogout LoginActivity" })
            {
                Assert.StartsWith("HomeActivity1\n", device.Execute("start HomeActivity1"));
                Assert.StartsWith(button.Split(' ')[1] + "\n", device.Execute("tap " + button.Split(' ')[0]));
            }
        }

        [Fact]
        public void ShopSearchListsShopsPagesFavouritesAndOpensAShop()
        {
            var device = DeviceFixture.SignedIn(this.server, "shops8");
            lock (this.Store)
                this.UserOf("shops8").FavouriteOrganizations.AddRange(this.Store.Organizations.Concat(this.Store.Organizations).Select(o => o.Id));

            var shops = device.Execute("start SearchShopsActivity");
            Assert.Contains("organizations ListView 6 rows", shops);
            // Row 5 is the sixth and last shop row.
            Assert.Contains("[5] productImage=f1000000-0000-4000-8000-000000000006", shops);
            Assert.Contains("NameText=\"Enoteca Roma\" NotesText=\"Enoteca\"", shops);
            // Typing alone does not search; the tap on btnSearch runs the search and narrows the
            // list to one shop.
            device.Execute("type textSearch vini");
            Assert.Contains("organizations ListView 1 rows", device.Execute("tap btnSearch"));
            Assert.Contains("product_image ImageView image=f1000000-0000-4000-8000-000000000006", device.Execute("item organizations 0"));
            // After "item" opens the shop, Screen() returns the dump of the screen now showing.
            Assert.Contains("product_name TextView \"Enoteca Roma\"\nabout_organization TextView \"Vini italiani, olio extravergine e prodotti tipici del Lazio.\"", device.Screen());

            // The favourites list loads 10 rows first. The scroll fetches the next page up to the
            // 12 ids, and item 11 is a row from that second page.
            Assert.Contains("organizations ListView 10 rows", device.Execute("start SearchShopsFavoriteActivity"));
            Assert.Contains("organizations ListView 12 rows", device.Execute("scroll organizations"));
            Assert.StartsWith("OrganizationActivity\n", device.Execute("item organizations 11"));
        }

        [Fact]
        public void FavouriteOffersListSearchPageAndOpenTheOffer()
        {
            var device = DeviceFixture.SignedIn(this.server, "offers8");
            lock (this.Store)
                this.UserOf("offers8").FavouriteOffers.AddRange(this.Store.Offers.Take(12).Select(p => p.ProductOrganization.Id));

            var offers = device.Execute("start SearchProductFavoriteActivity");
            Assert.Contains("products_list ListView 10 rows", offers);
            Assert.Contains("txt=\"Pane casereccio\"", offers);
            Assert.Contains("products_list ListView 12 rows", device.Execute("scroll products_list"));
            device.Execute("type text_search fumetto");
            Assert.Contains("products_list ListView 1 rows", device.Execute("tap search_button"));
            // A favourite offer opens in a WebView. The dump shows the product page URL, then the
            // page text.
            Assert.Contains("webView WebView " + this.server.BaseUrl + "/Web/Product/b0000000-0000-4000-8000-000000000010\n  page: Fumetto Tex", device.Execute("item products_list 0"));
        }

        /// <summary>
        /// Favourites follow the signed-in user, not the device: fav8 sees all 6 shops, and after
        /// switching to fav9, who was given none, the list is empty.
        /// </summary>
        [Fact]
        public void FavouriteShopsAreEachUsersOwn()
        {
            var device = DeviceFixture.SignedIn(this.server, "fav8");
            lock (this.Store)
                this.UserOf("fav8").FavouriteOrganizations.AddRange(this.Store.Organizations.Select(o => o.Id));
            Assert.Contains("organizations ListView 6 rows", device.Execute("start SearchShopsFavoriteActivity"));

            device.Execute("start LogoutActivity");
            // Loading the auth page with a login in the "wb" web view signs the device in as that
            // login.
            device.Execute("open wb " + this.server.Startup().GetApis().Result.UserAuthPageUrl + "?login=fav9");

            Assert.Contains("organizations ListView 0 rows", device.Execute("start SearchShopsFavoriteActivity"));
        }

        [Fact]
        public void LogoutEndsTheSessionAndAsksForSignIn()
        {
            var device = DeviceFixture.SignedIn(this.server, "logout8");
            // The client's token and the server's registration for this device are captured first,
            // so they can be compared after logout.
            var info = new GlobalInfo();
            string token = info.GetUserToken();
            var registration = this.Store.Devices[info.GetDeviceId()];

            var screen = device.Execute("start LogoutActivity");

            Assert.StartsWith("LoginActivity\n", screen);
            Assert.Contains("form /Web/SignIn?login=", screen);
            Assert.Null(info.GetUserToken());
            lock (this.Store)
            {
                // Logout must remove the token on the server as well as on the device.
                Assert.False(this.Store.UserTokens.ContainsKey(token));
                // The ids were cleared, so the device registers again.
                Assert.NotSame(registration, this.Store.Devices[info.GetDeviceId()]);
            }
        }

        [Fact]
        public void WebSearchScreensShowTheResultPageForTheTerms()
        {
            var device = DeviceFixture.SignedIn(this.server, "mario");
            // The search screen opens the offer search page at once, with an empty q term.
            Assert.Contains("webView WebView " + this.server.BaseUrl + "/Web/SearchOffers?q=&", device.Execute("start SearchProductActivity1"));
            device.Execute("type textSearch pane");
            var offers = device.Execute("tap buttonSearch");
            Assert.Contains("page: Offerte: pane Pane casereccio € 4.00\n", offers);
            // A successful search shows no dialog.
            Assert.DoesNotContain("\ndialog ", offers);

            device.Execute("start SearchShopsActivity1");
            device.Execute("type textSearch vini");
            var shops = device.Execute("tap buttonSearch");
            Assert.Contains("page: Negozi: vini Enoteca Roma , Roma\n", shops);
            Assert.DoesNotContain("\ndialog ", shops);
            // Terms containing '&' must reach the page whole rather than being cut at the
            // ampersand, for both the shop and the offer search screens.
            device.Execute("type textSearch vini & olio");
            Assert.Contains("page: Negozi: vini & olio\n", device.Execute("tap buttonSearch"));
            device.Execute("start SearchProductActivity1");
            device.Execute("type textSearch pane & olio");
            Assert.Contains("page: Offerte: pane & olio\n", device.Execute("tap buttonSearch"));
        }

        /// <summary>
        /// The dialog shown when a fetch fails; Down is a service URL the tests expect to be
        /// unreachable.
        /// </summary>
        const string NoInternet = "dialog \"Non va internet. Riprovare piu' tardi\" [Ok]";
        const string Down = "http://127.0.0.1:1/Obvolia/PooObvoLiaService.svc";

        /// <summary>Puts the server's configuration, changed, in the client's cache, as if the server had sent it.</summary>
        void Configure(Action<Apis> change)
        {
            // Fetches the live configuration, applies the change and stores the result under the
            // GetApis cache key, so the client reads the changed copy. Configure(a => { }) puts
            // back an unchanged copy.
            var response = this.server.Startup().GetApis();
            change(response.Result);
            Answered(response, "ObvoLiaStartupService.GetApis");
        }

        [Fact]
        public void WebSearchScreensAlertAndCloseTheirDialogWithoutTheirTemplate()
        {
            var device = DeviceFixture.SignedIn(this.server, "mario");
            // With the offer URL template gone, both opening the screen and searching show the
            // failure dialog, and no "Cerchiamo" text appears.
            this.Configure(a => a.AppSearchOffersUrlTemplate = null);
            Assert.Contains(NoInternet, device.Execute("start SearchProductActivity1"));
            // The dialog is dismissed so that the next tap reaches the screen.
            device.Execute("dialog Ok");
            var offers = device.Execute("tap buttonSearch");
            Assert.Contains(NoInternet, offers);
            Assert.DoesNotContain("Cerchiamo", offers);

            this.Configure(a => a.AppSearchShopsUrlTemplate = null);
            Assert.Contains(NoInternet, device.Execute("start SearchShopsActivity1"));
            device.Execute("dialog Ok");
            var shops = device.Execute("tap buttonSearch");
            Assert.Contains(NoInternet, shops);
            Assert.DoesNotContain("Cerchiamo", shops);
        }

        [Fact]
        public void SearchListsPageTheSearchedTermsNotTheTypedOnes()
        {
            var device = DeviceFixture.SignedIn(this.server, "typed8");
            int shops;
            // The Store lists are changed under one lock: 12 favourite shops and 12 favourite
            // offers, plus the 6 organizations doubled to 12. ToList takes a copy before the list
            // is appended to itself.
            lock (this.Store)
            {
                this.UserOf("typed8").FavouriteOrganizations.AddRange(this.Store.Organizations.Concat(this.Store.Organizations).Select(o => o.Id));
                this.UserOf("typed8").FavouriteOffers.AddRange(this.Store.Offers.Take(12).Select(p => p.ProductOrganization.Id));
                shops = this.Store.Organizations.Count;
                this.Store.Organizations.AddRange(this.Store.Organizations.ToList());
            }
            try
            {
                Assert.Contains("organizations ListView 10 rows", device.Execute("start SearchShopsActivity"));
                // "vini" is typed but never searched. The scroll still pages to 12 rows, so paging
                // uses the last searched terms (empty) rather than the typed text, which matches
                // one shop.
                device.Execute("type textSearch vini");
                Assert.Contains("organizations ListView 12 rows", device.Execute("scroll organizations"));
            }
            finally
            {
                // Removes the appended copies at indexes shops to 2*shops-1, leaving the original
                // organizations for the other tests.
                lock (this.Store)
                    this.Store.Organizations.RemoveRange(shops, shops);
            }

            // The same rule is checked for favourite shops and favourite offers, which were not
            // doubled in the Store.
            Assert.Contains("organizations ListView 10 rows", device.Execute("start SearchShopsFavoriteActivity"));
            device.Execute("type textSearch vini");
            Assert.Contains("organizations ListView 12 rows", device.Execute("scroll organizations"));

            Assert.Contains("products_list ListView 10 rows", device.Execute("start SearchProductFavoriteActivity"));
            device.Execute("type text_search pane");
            Assert.Contains("products_list ListView 12 rows", device.Execute("scroll products_list"));
        }

        [Fact]
        public void FavouriteOffersTellAFailedFetchAndPageAgain()
        {
            var device = DeviceFixture.SignedIn(this.server, "down8");
            lock (this.Store)
                this.UserOf("down8").FavouriteOffers.AddRange(this.Store.Offers.Take(12).Select(p => p.ProductOrganization.Id));
            // With the service URL pointed at Down, the first load and a search of favourite
            // offers both fail and show the dialog.
            this.Configure(a => a.ObvoLiaServicePooUrl = Down);
            Assert.Contains(NoInternet, device.Execute("start SearchProductFavoriteActivity"));
            device.Execute("dialog Ok");
            device.Execute("type text_search pane");
            var search = device.Execute("tap search_button");
            Assert.Contains(NoInternet, search);
            Assert.DoesNotContain("Cerchiamo", search);
            device.Execute("dialog Ok");

            // The working configuration is restored. An empty "type" clears the field, so the
            // search brings back the first 10 rows.
            this.Configure(a => { });
            device.Execute("type text_search");
            Assert.Contains("products_list ListView 10 rows", device.Execute("tap search_button"));
            // Only the page fetch fails here. After restoring the configuration, the same scroll
            // loads the page that failed, reaching 12 rows.
            this.Configure(a => a.ObvoLiaServicePooUrl = Down);
            Assert.Contains(NoInternet, device.Execute("scroll products_list"));
            device.Execute("dialog Ok");
            this.Configure(a => { });
            Assert.Contains("products_list ListView 12 rows", device.Execute("scroll products_list"));
        }

        [Fact]
        public void ShopSearchTellsAFailedFetch()
        {
            var device = DeviceFixture.SignedIn(this.server, "downshops8");
            device.Execute("start SearchShopsActivity");
            // Configured after the screen has opened, so the first list load succeeds and only the
            // search fails.
            this.Configure(a => a.ObvoLiaServicePooUrl = Down);
            device.Execute("type textSearch vini");
            var shops = device.Execute("tap btnSearch");
            Assert.Contains(NoInternet, shops);
            Assert.DoesNotContain("Cerchiamo", shops);
        }

        [Fact]
        public void Product1ShowsTheOffer()
        {
            // The offer's id is passed to the screen as an extra of the start command.
            var screen = DeviceFixture.SignedIn(this.server, "mario").Execute("start Product1Activity productOrganizationId=b0000000-0000-4000-8000-000000000001");

            Assert.Contains("product_image ImageView image=f2000000-0000-4000-8000-000000000001", screen);
            Assert.Contains("organizationImage ImageView image=f2000000-0000-4000-8000-000000000001", screen);
            Assert.Contains("product_name TextView \"Pane casereccio\"\ndesc_organization TextView \"Pagnotta di pane casereccio da un chilo, farina di tipo 1\"", screen);
        }

        [Fact]
        public void MainActivitySignsInAndAsksBeforeCalling()
        {
            // A fresh device is not signed in, so MainActivity shows the sign-in page. Signing in
            // through it must register a device on the server whose user has this login.
            var device = DeviceFixture.Fresh(this.server);
            Assert.Contains("wb WebView " + this.server.BaseUrl + "/Web/SignIn", device.Execute("start MainActivity"));
            device.Execute("open wb /Web/SignIn?login=caller8");
            lock (this.Store)
                Assert.Contains(this.Store.Devices.Values, d => d.Item2.User != null && d.Item2.User.Login == "caller8");

            device.Execute("type phone_number_text 3331234567");
            Assert.Contains("dialog \"Call 3331234567?\" [Call] [Cancel]", device.Execute("tap call_button"));
            // The call intent is written to Console.Out. Console is process-wide, so the original
            // writer is restored in finally even if the dialog command throws.
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                device.Execute("dialog Call");
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("[intent] android.intent.action.CALL tel:3331234567", output.ToString());
        }

        [Fact]
        public void LocationUpdateReachesTheServer()
        {
            var device = DeviceFixture.SignedIn(this.server, "walker8");
            var user = this.UserOf("walker8");

            // A fix must be stored as a PURCHASE position for the user, with decimal coordinates,
            // and logged as an INFO alert.
            device.Execute("location 45.4701 9.2001");

            lock (this.Store)
            {
                Assert.Contains(this.Store.Positions, p => p.OwnerId == user.Id && p.Lat == 45.4701m && p.Lng == 9.2001m && p.TypeId == PositionTypeBaseData.PURCHASE);
                Assert.Contains(this.Store.Alerts, a => a.Level == "INFO" && a.Message == "Location set by gps / 45.4701 / 9.2001");
            }
        }

        /// <summary>Puts a value in the client's cache as if the service had answered it.</summary>
        static void Answered<T>(T value, string key, params object[] pars) where T : class
        {
            var cache = new CacheProvider(TimeSpan.FromDays(1));
            cache.Delete(key, pars);
            cache.GetFromCache(() => value, key, pars);
        }

        [Fact]
        public void LogoutWithoutALogoutPageStillSignsOut()
        {
            var device = DeviceFixture.SignedIn(this.server, "logout9");
            // Without a logout page, logout must still reach LoginActivity, clear the token and
            // produce no "crash:" line.
            this.Configure(a => a.UserLogoutPageUrl = null);

            var screen = device.Execute("start LogoutActivity");

            Assert.DoesNotContain("crash:", screen);
            Assert.StartsWith("LoginActivity\n", screen);
            Assert.Null(new GlobalInfo().GetUserToken());
        }

        [Fact]
        public void MainActivityStopsItsLocationUpdatesWhenClosed()
        {
            var device = DeviceFixture.Fresh(this.server);
            // Alerts are counted before the first fix because earlier tests may have logged the
            // same message. One fix while MainActivity runs adds one alert; after "back", a second
            // fix must add none.
            Func<int> fixes = () => { lock (this.Store) return this.Store.Alerts.Count(a => a.Message == "Location set by gps"); };
            device.Execute("start MainActivity");
            int before = fixes();
            device.Execute("location 45.47 9.2");
            Assert.Equal(before + 1, fixes());

            device.Execute("back");
            device.Execute("location 45.48 9.2");
            Assert.Equal(before + 1, fixes());
        }

        [Fact]
        public void ShopRowShowsTheIconWhenItsLogoFailsToLoad()
        {
            var device = DeviceFixture.SignedIn(this.server, "shops9");
            var first = this.Store.Organizations[0];
            // The logo id is a fresh Guid that no stored image has, so loading the logo fails.
            var shop = new OrganizationEntity { Id = first.Id, Name = "Senza logo", LogoImgId = Guid.NewGuid() };
            // The canned answer applies to the first shop only, so row 0 shows "Senza logo" with
            // the fallback icon while the list keeps its 6 rows.
            Answered(new OrganizationViewModel { OrganizationId = first.Id, Organization = new OrganizationContract { OrganizationEntity = shop } }, "OwnerService.OrganizationGetById", first.Id);

            var shops = device.Execute("start SearchShopsActivity");

            Assert.DoesNotContain("crash:", shops);
            Assert.Contains("organizations ListView 6 rows", shops);
            Assert.Contains("[0] productImage=@Icon NameText=\"Senza logo\"", shops);
        }

        [Fact]
        public void OrganizationWithoutAResultOrUnknownDoesNotCrash()
        {
            var device = DeviceFixture.SignedIn(this.server, "mario");
            var missing = Guid.NewGuid();
            // An empty view model for this id gives a screen with an empty name. The second Guid
            // has no canned answer and reaches the server, which reports it with a dialog; neither
            // case crashes.
            Answered(new OrganizationViewModel(), "OwnerService.OrganizationGetById", missing);

            var empty = device.Execute("start OrganizationActivity organizationId=" + missing);
            Assert.DoesNotContain("crash:", empty);
            Assert.Contains("product_name TextView \"\"", empty);

            var unknown = device.Execute("start OrganizationActivity organizationId=" + Guid.NewGuid());
            Assert.DoesNotContain("crash:", unknown);
            Assert.Contains("dialog \"Nessuna connessione.\" [ok]", unknown);
        }

        [Fact]
        public void OfferWithoutADiscountStillFillsItsRow()
        {
            // The first offer's discount is saved, set to null and restored in finally, because
            // the offer is shared by all tests.
            var offer = this.Store.Offers[0];
            var discount = offer.Price.Discount;
            lock (this.Store)
                offer.Price.Discount = null;
            try
            {
                // A unique login gives a new user, whose first screen shows this offer with
                // nothing after the discount's "€ ".
                string login = "u" + Guid.NewGuid().ToString("N");
                var device = DeviceFixture.SignedIn(this.server, login);
                Assert.Contains("txtDescription=\"Pagnotta di pane casereccio da un chilo, farina di tipo 1\" fullPrice=\"Prezzo in negozio € 4.50\" discount=\"Sconto vetrina online € \" price=\"Prezzo esclusivo € 4.00\"", device.Screen());

                lock (this.Store)
                    this.Store.ProvisionCreate(this.UserOf(login), new ProvisionCreateRequest { Provision = new ProvisionContract { Desc = "e" } });
                Assert.Contains("discount=\"Sconto vetrina online € \" price=\"Prezzo esclusivo € 4.00\" txtcity=\"a Bologna nel negozio Forno Bianchi\"", device.Execute("menu mainmenu_feeds"));
            }
            finally
            {
                lock (this.Store)
                    offer.Price.Discount = discount;
            }
        }
    }
}
