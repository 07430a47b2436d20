using System;
using System.IO;
using Android;
using Ixdenix.ObvoLia.Clients.Android;
using Ixdenix.Stubs.Device;

namespace Ixdenix.Tests
{
    /// <summary>
    /// A device pointed at the in-process server, started as after a reboot: a fresh data folder,
    /// no activities, and the client's process-wide cache and position forgotten.
    /// </summary>
    public static class DeviceFixture
    {
        public static Device Fresh(ServerFixture server)
        {
            Environment.SetEnvironmentVariable("OBVOLIA_CONFIGURATION_API_URL", server.BaseUrl + Ixdenix.Stubs.Server.Program.ConfigurationPath);
            // The app blocks pool threads on HTTP calls that the in-process server answers on the same pool.
            System.Threading.ThreadPool.SetMinThreads(64, 64);
            DeviceHost.Reset();
            DeviceHost.Offline = false;
            new ClearedCache();
            Global.Lat = null;
            Global.Lng = null;
            var device = new Device(Path.Combine(Path.GetTempPath(), "ixdenix-device", Guid.NewGuid().ToString("N")));
            device.Start();
            return device;
        }

        /// <summary>Signs the login in through the login screen's page; the device then shows the offers.</summary>
        public static Device SignedIn(ServerFixture server, string login)
        {
            var device = Fresh(server);
            device.Execute("open wb " + server.Startup().GetApis().Result.UserAuthPageUrl + "?login=" + login);
            return device;
        }

        /// <summary>Empties the client's process-wide cache, loads in progress included.</summary>
        class ClearedCache : CacheProvider
        {
            public ClearedCache() : base(TimeSpan.Zero)
            {
                pendingRequests.Clear();
                localCache.Clear();
            }
        }
    }
}
