/*
 * Starts the stub server on port 0, so the system picks a free loopback port. It exposes the bound
 * URL and the Store taken from the app's services, and builds SDK clients pointed at the server's
 * configuration path. xUnit creates one instance for the "Server" collection and disposes of it
 * once at the end, which stops the app.
 */
using System;
using System.Linq;
using System.Net.Http;
using Ixdenix.Api.ServiceLayer.Sdk;
using Ixdenix.Auth.ServiceLayer.Contract;
using Ixdenix.Auth.ServiceLayer.Sdk;
using Ixdenix.Ccl.Http;
using Ixdenix.Stubs.Server;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace Ixdenix.Tests
{
    /// <summary>
    /// One stand-in server (stubs/Server) for every test in the "Server" collection, on a free
    /// loopback port.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        readonly WebApplication app = Program.Start("http://127.0.0.1:0");

        public string BaseUrl
        {
            get { return this.app.Urls.First(); }
        }

        public Store Store
        {
            get { return (Store)this.app.Services.GetService(typeof(Store)); }
        }

        public IObvoLiaStartupService Startup()
        {
            return new ObvoLiaStartupService(this.BaseUrl + Program.ConfigurationPath);
        }

        public string AppToken()
        {
            return new AuthService(this.Startup(), new ApiClient()).AppSignIn(new AppSignInRequest { AppId = "tests", AppSecret = "secret" }).Result.Value;
        }

        /// <summary>
        /// Signs the login in through the sign-in page; the user token is in the redirect.
        /// </summary>
        public string UserToken(string login)
        {
            // Redirects are turned off so the Location header of the sign-in response can be read
            // before it is followed.
            using (var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }))
            {
                var apis = this.Startup().GetApis().Result;
                var location = http.GetAsync(apis.UserAuthPageUrl + "?login=" + login).Result.Headers.Location.ToString();
                // Everything after "name=" is the token: for a Location ending "?token=abc" with
                // AuthTokenName "token", the start is the index of "token=" plus 6, which gives
                // "abc".
                return location.Substring(location.IndexOf(apis.AuthTokenName + "=") + apis.AuthTokenName.Length + 1);
            }
        }

        public void Dispose()
        {
            this.app.StopAsync().Wait();
        }
    }

    [CollectionDefinition("Server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
