/*
 * Runs the provisions, provision details, notifications, push and purchases screens of a device
 * against the shared server. The Provisions helper signs in a new user, opens the provisions
 * screen and inserts one provision. Each test then checks the screen text and the user's records
 * in the store. The purchase tests work on the seeded user or on a new user with added purchases.
 * Deleting and then restoring a user's tokens in the store makes the server refuse that user for a
 * while.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Provider;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.ObvoLia.Clients.Android;
using Ixdenix.Stubs.Device;
using Ixdenix.Stubs.Server;
using PushSharp.Client;
using Xunit;

namespace Ixdenix.Tests
{
    /// <summary>
    /// Provisions, their details, notifications, push and purchases, through the device; each
    /// provision test signs in a new user so the seeded one keeps its state.
    /// </summary>
    [Collection("Server")]
    public class ProvisionsTests
    {
        readonly ServerFixture server;

        public ProvisionsTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>A new user on the provisions screen, with one provision inserted by the screen.</summary>
        Device Provisions(string desc, out User user)
        {
            string login = "u" + Guid.NewGuid().ToString("N");
            var device = DeviceFixture.SignedIn(this.server, login);
            // The user is looked up by the new login so the test can inspect the provisions the
            // server stores for it.
            user = this.server.Store.Users.First(u => u.Login == login);
            device.Execute("menu mainmenu_provisions");
            device.Execute("type provisionText " + desc);
            device.Execute("tap insertButton");
            return device;
        }

        [Fact]
        public void ProvisionsInsertToggleAndRemove()
        {
            User user;
            var device = this.Provisions("pizza", out user);
            // Text made only of spaces inserts nothing: the list still holds the single provision.
            device.Execute("type provisionText   ");
            var screen = device.Execute("tap insertButton");
            Assert.Contains("provisionListView ListView 1 rows", screen);
            // A new provision shows the new flag and no archive button, and its disable button
            // shows the stop icon.
            Assert.Contains("[0] MessageText=\"pizza\" NewFlagCaption=\"(new)\" DateFlagCaption=\"0 min fa\" ArchiveButton=none DisableButton=@stop", screen);

            // Tapping the disable button leaves the device on the provisions screen. It switches
            // the icon and the stored provision type, and a second tap switches both back.
            Assert.Contains("MessageText=\"pizza\"", device.Execute("item provisionListView 0 DisableButton"));
            Assert.Contains("DisableButton=@start", device.Screen());
            Assert.Equal(ProvisionType.DisableProvision, user.Provisions[0].TypeId);
            Assert.Contains("DisableButton=@stop", device.Execute("item provisionListView 0 DisableButton"));
            Assert.Equal(ProvisionType.ActiveProvision, user.Provisions[0].TypeId);

            // Archiving removes the row from the screen and the provision from the server.
            Assert.Contains("provisionListView ListView 0 rows", device.Execute("item provisionListView 0 ArchiveButton"));
            Assert.Empty(user.Provisions);
        }

        [Fact]
        public void ProvisionInsertTheServerRefusesKeepsTheTextAndSaysSo()
        {
            User user;
            var device = this.Provisions("pizza", out user);
            lock (this.server.Store)
                foreach (var token in this.server.Store.UserTokens.Where(t => t.Value == user).Select(t => t.Key).ToList())
                    this.server.Store.UserTokens.Remove(token);

            device.Execute("type provisionText vino");
            var refused = device.Execute("tap insertButton");
            // A refused insert keeps the typed text in the box and adds no second provision.
            Assert.Contains("provisionText EditText \"vino\"", refused);
            Assert.Contains("dialog \"Nessuna connessione.\" [ok]", refused);
            Assert.Single(user.Provisions);
        }

        [Fact]
        public void ProvisionRowShowsItsSuggestionsPageByPage()
        {
            User user;
            // With the one-letter description a, the provision gets more suggestions than one page
            // holds. Scrolling then brings the list up to the user's full suggestion count.
            var device = this.Provisions("a", out user);
            var details = device.Execute("item provisionListView 0");
            Assert.StartsWith("ProvisionDetailsActivity\n", details);
            Assert.Contains("offersListView ListView 20 rows", details);
            Assert.Contains("[0] listprovision=\"a\"", details);
            Assert.Contains("offersListView ListView " + user.Suggestions.Count + " rows", device.Execute("scroll offersListView"));
            // Scrolling back to the top before the refresh shows that the refresh returns the list
            // to its first page of 20.
            device.Execute("scroll offersListView 0");
            Assert.Contains("offersListView ListView 20 rows", device.Execute("refresh refresher1"));
            Assert.StartsWith("ProductActivity\n", device.Execute("item offersListView 1"));
        }

        [Fact]
        public void NotificationOpensTheProvisionDetails()
        {
            User user;
            var device = this.Provisions("pizza", out user);
            var notifications = device.Execute("menu mainmenu_notifications");
            // The notification created for the new provision counts the offers found for it.
            Assert.Contains("[0] header=\"4 offerte per \"pizza\"\" date=\"0 min fa\"", notifications);
            var details = device.Execute("item notificationListView 0");
            Assert.StartsWith("ProvisionDetailsActivity\n", details);
            Assert.Contains("listprovision=\"pizza\" list_image=f2000000-0000-4000-8000-000000000005", details);
        }

        [Fact]
        public void PushRegistersTheDeviceAndOpensTheProvisionDetails()
        {
            User user;
            var device = this.Provisions("scarpe", out user);
            // The store keeps one registration per device, keyed by the device's Android ID. Its
            // token must match the one the push client registered.
            var registration = this.server.Store.Devices[Settings.Secure.GetString(null, Settings.Secure.AndroidId)].Item1;
            Assert.Equal(PushClient.GetRegistrationId(null), registration.Token);

            // A push of type 3 carries a provision id. It shows as a notification with the alert
            // text and the badge count.
            Assert.Contains("notification [0] \"Obvolia\" \"Nuove offerte\" (2)", device.Execute("push nt=3 no=" + user.Provisions[0].Id + " alert=Nuove offerte badge=2"));
            // A later offer for another provision does not change where the first one leads.
            device.Execute("push nt=3 no=" + Guid.NewGuid() + " alert=Altre offerte");
            // Opening the notification leads to the details of the first pushed provision.
            var details = device.Execute("notification 0");
            Assert.StartsWith("ProvisionDetailsActivity\n", details);
            Assert.Contains("[1] listprovision=\"scarpe\"", details);
        }

        [Fact]
        public void PurchasesListAndOnePurchase()
        {
            // The seeded user already has purchases, so this test needs no setup.
            var device = DeviceFixture.SignedIn(this.server, "mario");
            var purchases = device.Execute("start PurchasesActivity");
            Assert.Contains("productListView ListView 5 rows", purchases);
            Assert.Contains("[1] purchase_name=\"Due pizze margherita\" purchase_price=\"12.0\"", purchases);
            var purchase = device.Execute("item productListView 2");
            Assert.Contains("product_name TextView \"Scarpe da corsa\"\ntotal_desc TextView \"90.0\"", purchase);

            // A push of type 4 carries a purchase id, and opening the notification shows that
            // purchase.
            Assert.Contains("notification [0] \"Obvolia\" \"Acquisto\"", device.Execute("push nt=4 no=d0000000-0000-4000-8000-000000000002 alert=Acquisto"));
            Assert.Contains("PurchaseActivity\nproduct_image ImageView image=none\nproduct_name TextView \"Due pizze margherita\"", device.Execute("notification 0"));

            // A purchase the service has no result for is an empty model in the client's cache.
            var missing = Guid.NewGuid();
            // A lifetime of one day keeps the entry alive for the whole test.
            new CacheProvider(TimeSpan.FromDays(1)).GetFromCache(() => new PurchaseViewModel(), "OwnerService.PurchaseGetById", missing);
            var empty = device.Execute("start PurchaseActivity purchaseId=" + missing);
            // The empty model must show empty fields instead of crashing the screen.
            Assert.DoesNotContain("crash:", empty);
            Assert.Contains("PurchaseActivity\nproduct_image ImageView image=none\nproduct_name TextView \"\"", empty);
        }

        [Fact]
        public void PurchasesLoadTheNextPageAfterAFailedOne()
        {
            string login = "u" + Guid.NewGuid().ToString("N");
            var device = DeviceFixture.SignedIn(this.server, login);
            var store = this.server.Store;
            User user;
            List<string> tokens;
            lock (store)
            {
                user = store.Users.First(u => u.Login == login);
                // 15 purchases make a first page of 10 and a second page of 5.
                for (int i = 0; i < 15; i++)
                    user.Purchases.Add(new Purchase { Id = Guid.NewGuid(), OrganizationId = store.Organizations[0].Id.Value, DaysAgo = i, Desc = "acquisto " + i, Price = 1 });
                tokens = store.UserTokens.Where(t => t.Value == user).Select(t => t.Key).ToList();
            }
            Assert.Contains("productListView ListView 10 rows", device.Execute("start PurchasesActivity"));

            lock (store)
                tokens.ForEach(t => store.UserTokens.Remove(t));
            // With the tokens gone, loading the second page fails, and the list keeps its 10 rows.
            Assert.Contains("productListView ListView 10 rows", device.Execute("scroll productListView"));
            lock (store)
                tokens.ForEach(t => store.UserTokens[t] = user);
            // Once the tokens are restored, the next scroll asks for the page that failed and
            // loads all 15 rows.
            Assert.Contains("productListView ListView 15 rows", device.Execute("scroll productListView"));
        }
    }
}
