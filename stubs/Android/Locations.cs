// Stands in for the Android platform (Mono.Android): Android.Locations and Android.Net.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;

namespace Android.Locations
{
    public interface ILocationListener
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, Availability status, Bundle extras);
    }

    public enum Availability
    {
        OutOfService = 0,
        TemporarilyUnavailable = 1,
        Available = 2
    }

    public enum Accuracy
    {
        Fine = 1,
        Coarse = 2
    }

    public class Criteria : Java.Lang.Object
    {
        public Accuracy Accuracy { get; set; }
    }

    public class Location : Java.Lang.Object
    {
        public Location(string provider)
        {
            this.Provider = provider;
        }

        public string Provider { get; private set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    /// <summary>
    /// The device has a GPS (fine) and a network (coarse) provider, both on. Fixes come from the
    /// host (DeviceHost.SetLocation): the last one is the last known location of both.
    /// </summary>
    public class LocationManager : Java.Lang.Object
    {
        public const string NetworkProvider = "network";
        public const string GpsProvider = "gps";

        internal static readonly LocationManager Default = new LocationManager();
        readonly List<KeyValuePair<string, ILocationListener>> listeners = new List<KeyValuePair<string, ILocationListener>>();
        double[] last;

        LocationManager()
        {
        }

        /// <summary>
        /// True for gps and network whatever the device settings say, and false for any other name;
        /// on Android this reflects whether the user has the provider turned on.
        /// </summary>
        public bool IsProviderEnabled(string provider)
        {
            return provider == GpsProvider || provider == NetworkProvider;
        }

        public IList<string> GetProviders(Criteria criteria, bool enabledOnly)
        {
            return criteria.Accuracy == Accuracy.Fine ? new List<string> { GpsProvider } : new List<string> { GpsProvider, NetworkProvider };
        }

        /// <summary>
        /// minTime and minDistance are ignored here, so every fix from Update reaches every
        /// listener, whereas Android throttles updates by those values.
        /// </summary>
        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            lock (this.listeners)
            {
                if (!this.listeners.Any(l => l.Key == provider && l.Value == listener)) this.listeners.Add(new KeyValuePair<string, ILocationListener>(provider, listener));
            }
        }

        public void RemoveUpdates(ILocationListener listener)
        {
            lock (this.listeners) this.listeners.RemoveAll(l => l.Value == listener);
        }

        public Location GetLastKnownLocation(string provider)
        {
            var fix = this.last;
            return fix == null || !this.IsProviderEnabled(provider) ? null : new Location(provider) { Latitude = fix[0], Longitude = fix[1] };
        }

        internal void Reset()
        {
            this.last = null;
            lock (this.listeners) this.listeners.Clear();
        }

        internal void Update(double latitude, double longitude)
        {
            this.last = new[] { latitude, longitude };
            lock (this.listeners)
            {
                foreach (var listener in this.listeners)
                {
                    var location = this.GetLastKnownLocation(listener.Key);
                    DeviceHost.Post(() => listener.Value.OnLocationChanged(location));
                }
            }
        }
    }
}

namespace Android.Net
{
    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>Null while the device is offline.</summary>
        public NetworkInfo ActiveNetworkInfo
        {
            get { return DeviceHost.Offline ? null : new NetworkInfo(); }
        }
    }

    public class NetworkInfo : Java.Lang.Object
    {
        public bool IsConnected
        {
            get { return !DeviceHost.Offline; }
        }
    }

    public class Uri : Java.Lang.Object
    {
        readonly string text;

        Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return this.text;
        }
    }
}
