/*
 * Drives a fresh device from launch to the offers list. It signs in through the web view, checks
 * the shop and offer rows, then sets a location and refreshes so the distance placeholder turns
 * into a real distance.
 */
using Xunit;

namespace Ixdenix.Tests
{
    [Collection("Server")]
    public class DeviceTests
    {
        readonly ServerFixture server;

        public DeviceTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void LauncherSignsInAndShowsOffersWithDistances()
        {
            var shop = this.server.Store.Organizations[0];
            var offer = this.server.Store.Offers[0];
            var device = DeviceFixture.Fresh(this.server);
            Assert.StartsWith("LoginActivity\nwb WebView " + this.server.BaseUrl + "/Web/SignIn", device.Screen());

            // Opening the sign-in page with a login in the web view completes sign-in, and the
            // device moves on to the offers screen.
            var offers = device.Execute("open wb /Web/SignIn?login=mario");
            Assert.StartsWith("OffersActivity\n", offers);
            // With no location known yet, the distance shows as three dots.
            Assert.Contains(" txt=\"" + shop.Name + "\" txtDescription=\"" + shop.About + "\" city=\"a " + shop.City + "\" distance=\"...\"", offers);
            Assert.Contains(" txt=\"" + offer.Info.Name + "\" ", offers);
            Assert.Contains(" price=\"Prezzo esclusivo € " + offer.Price.FinalPrice.Value.ToString("0.00") + "\" city=\"a " + shop.City + " nel negozio " + shop.Name + "\"", offers);

            device.Execute("location 44.49 11.34");
            // The pattern accepts any number with dots or commas, in metres or kilometres.
            Assert.Matches("city=\"a " + shop.City + "\" distance=\"[0-9.,]+k?m da te\"", device.Execute("refresh refresher"));
        }
    }
}
