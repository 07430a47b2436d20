/*
 * Tests two client helpers directly, with no device or server. One reads a query parameter out of
 * a sign-in redirect URL. The other is the cache: when it runs a loader and when it reuses a
 * result, how a key is built from a base name and parameters, and how entries are dropped by exact
 * key or by prefix.
 */
using Ixdenix.ObvoLia.Clients.Android;
using Xunit;

namespace Ixdenix.Tests
{
    public class ClientTests
    {
        [Fact]
        public void SignInRedirectGivesTheUserToken()
        {
            var utilities = new RequestUtilities();

            // The name is matched without regard to case. The second '?' and the extra '=' inside
            // the back value must not cut off the token, and the '#top' fragment must stay out of
            // the value.
            Assert.Equal("u42", utilities.GetQueryParameterValue("http://localhost/Auth/SignIn?back=/x?a=b=c&ObvoliaToken=u42#top", "obvoliatoken"));
            // A parameter that is not in the query at all gives null, not an empty string.
            Assert.Null(utilities.GetQueryParameterValue("http://localhost/Auth/SignIn?login=", "obvoliatoken"));
        }

        [Fact]
        public void CacheKeepsValuesUntilItsPrefixIsDropped()
        {
            var cache = new CacheProvider(System.TimeSpan.FromMinutes(5));
            int calls = 0;
            // Each run of the loader returns a new number, so every result shows whether the cache
            // called it or reused the earlier value.
            System.Func<string> load = () => "page" + ++calls;

            Assert.Equal("page1", cache.GetFromCache(load, "ClientTests.List", 1, 20));
            Assert.Equal("page1", cache.GetFromCache(load, "ClientTests.List", 1, 20));
            // Dropping by prefix must reach keys built from a longer base name plus parameters,
            // here ClientTests.List with 1 and 20.
            cache.DeleteBase("ClientTests.");
            Assert.Equal("page2", cache.GetFromCache(load, "ClientTests.List", 1, 20));
            // The base name and the parameters stay apart in the key.
            Assert.Equal("page3", cache.GetFromCache(load, "ClientTests.List", 12));
            // Plain concatenation would make both this key and the one above read
            // ClientTests.List12, and this call would then return page3 instead of loading.
            Assert.Equal("page4", cache.GetFromCache(load, "ClientTests.List1", 2));
        }

        [Fact]
        public void CacheDoesNotWaitForALoadThatEndedOrNeverRan()
        {
            var cache = new CacheProvider(System.TimeSpan.FromMinutes(5));
            // The timing below checks that none of these calls waits on a load that has already
            // finished, was deleted or threw.
            var watch = System.Diagnostics.Stopwatch.StartNew();

            cache.GetFromCache(() => "cached", "ClientTests.Hit");
            cache.GetFromCache(() => "cached", "ClientTests.Hit");
            cache.Delete("ClientTests.Hit");
            Assert.Equal("again", cache.GetFromCache(() => "again", "ClientTests.Hit"));
            // The loader's exception reaches the caller. The next line shows that no pending entry
            // is left behind, so a new loader runs at once.
            Assert.Throws<System.TimeoutException>(() => cache.GetFromCache<string>(() => throw new System.TimeoutException(), "ClientTests.Failed"));
            Assert.Equal("retried", cache.GetFromCache(() => "retried", "ClientTests.Failed"));

            Assert.True(watch.Elapsed < System.TimeSpan.FromSeconds(4), watch.Elapsed.ToString());
        }
    }
}
