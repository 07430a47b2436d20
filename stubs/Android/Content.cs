// Stands in for the Android platform (Mono.Android): Android.Content, Android.OS and Android.Provider.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content.Res;
using Android.OS;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";
        public const string LocationService = "location";
        public const string InputMethodService = "input_method";
        public const string NotificationService = "notification";
        public const string ClipboardService = "clipboard";

        static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object>
        {
            { ConnectivityService, new Android.Net.ConnectivityManager() },
            { LocationService, Android.Locations.LocationManager.Default },
            { InputMethodService, new Android.Views.InputMethods.InputMethodManager() },
            { NotificationService, new Android.App.NotificationManager() },
            { ClipboardService, new ClipboardManager() }
        };

        public ContentResolver ContentResolver
        {
            get { return new ContentResolver(); }
        }

        public AssetManager Assets
        {
            get { return new AssetManager(); }
        }

        public Resources Resources
        {
            get { return new Resources(this.Assets, new Android.Util.DisplayMetrics(), new Configuration()); }
        }

        public Java.Lang.Object GetSystemService(string name)
        {
            Java.Lang.Object service;
            return services.TryGetValue(name, out service) ? service : null;
        }

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return SharedPreferences.Open(name);
        }

        /// <summary>Starts the intent's activity after the current UI work, as Android does; a home intent shows the home screen.</summary>
        public void StartActivity(Intent intent)
        {
            DeviceHost.StartActivity(intent);
        }

        public void StartActivity(Type type)
        {
            this.StartActivity(new Intent(this, type));
        }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionCall = "android.intent.action.CALL";
        public const string CategoryHome = "android.intent.category.HOME";

        readonly Bundle extras = new Bundle();

        public Intent(string action)
        {
            this.Action = action;
        }

        public Intent(Context packageContext, Type type)
        {
            this.Component = type;
        }

        public string Action { get; private set; }

        /// <summary>The activity class the intent starts, or null.</summary>
        public Type Component { get; private set; }

        public ICollection<string> Categories { get; } = new List<string>();
        public ActivityFlags Flags { get; private set; }
        public Android.Net.Uri Data { get; private set; }

        /// <summary>The extras, or null when there are none.</summary>
        public Bundle Extras
        {
            get { return this.extras.Count == 0 ? null : this.extras; }
        }

        public Intent AddCategory(string category)
        {
            this.Categories.Add(category);
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            this.Flags = flags;
            return this;
        }

        public Intent SetData(Android.Net.Uri data)
        {
            this.Data = data;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            this.extras.PutString(name, value);
            return this;
        }

        public string GetStringExtra(string name)
        {
            return this.extras.Get(name) as string;
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 268435456
    }

    public enum FileCreationMode
    {
        Private = 0
    }

    public interface ISharedPreferences
    {
        ISharedPreferencesEditor Edit();
        string GetString(string key, string defValue);
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor Remove(string key);
        bool Commit();
    }

    /// <summary>A preferences file, DataFolder/shared_prefs/NAME.xml, in Android's own format.</summary>
    class SharedPreferences : ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences>();
        readonly string file;
        readonly Dictionary<string, string> values;

        SharedPreferences(string file)
        {
            this.file = file;
            // Only string entries load, keyed by their name attribute; int, boolean and other
            // typed entries in an Android preferences file are left out, and the next Commit
            // rewrites the file without them.
            this.values = File.Exists(file)
                ? XDocument.Load(file).Root.Elements("string").ToDictionary(e => (string)e.Attribute("name"), e => e.Value)
                : new Dictionary<string, string>();
        }

        public static SharedPreferences Open(string name)
        {
            string file = Path.Combine(DeviceHost.DataFolder, "shared_prefs", name + ".xml");
            lock (open)
            {
                SharedPreferences preferences;
                if (!open.TryGetValue(file, out preferences)) open[file] = preferences = new SharedPreferences(file);
                return preferences;
            }
        }

        public ISharedPreferencesEditor Edit()
        {
            return new Editor(this);
        }

        public string GetString(string key, string defValue)
        {
            lock (this.values)
            {
                string value;
                return this.values.TryGetValue(key, out value) ? value : defValue;
            }
        }

        class Editor : ISharedPreferencesEditor
        {
            readonly SharedPreferences preferences;
            readonly List<KeyValuePair<string, string>> changes = new List<KeyValuePair<string, string>>();

            public Editor(SharedPreferences preferences)
            {
                this.preferences = preferences;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                this.changes.Add(new KeyValuePair<string, string>(key, value));
                return this;
            }

            public ISharedPreferencesEditor Remove(string key)
            {
                return this.PutString(key, null);
            }

            public bool Commit()
            {
                var values = this.preferences.values;
                lock (values)
                {
                    foreach (var change in this.changes)
                    {
                        if (change.Value == null) values.Remove(change.Key);
                        else values[change.Key] = change.Value;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(this.preferences.file));
                    new XDocument(new XElement("map", values.Select(p => new XElement("string", new XAttribute("name", p.Key), p.Value)))).Save(this.preferences.file);
                }
                // Always returns true; a failed write throws from Save instead of returning false,
                // as Android's Commit would.
                return true;
            }
        }
    }

    public class ContentResolver : Java.Lang.Object
    {
    }

    public class ClipboardManager : Java.Lang.Object
    {
        public ClipData PrimaryClip { get; set; }
    }

    public class ClipData : Java.Lang.Object
    {
        public string Label { get; private set; }
        public string Text { get; private set; }

        public static ClipData NewPlainText(string label, string text)
        {
            return new ClipData { Label = label, Text = text };
        }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            this.Which = which;
        }

        public int Which { get; private set; }
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        /// <summary>
        /// The assets and metrics arguments are ignored; only the configuration is kept.
        /// </summary>
        public Resources(AssetManager assets, Android.Util.DisplayMetrics metrics, Configuration config)
        {
            this.Configuration = config;
        }

        public Configuration Configuration { get; private set; }

        /// <summary>A resource id the app does not have, or whose file is missing.</summary>
        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }

    public class AssetManager : Java.Lang.Object
    {
    }

    public class Configuration : Java.Lang.Object
    {
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal int Count
        {
            get { return this.values.Count; }
        }

        public bool ContainsKey(string key)
        {
            return this.values.ContainsKey(key);
        }

        public object Get(string key)
        {
            object value;
            return this.values.TryGetValue(key, out value) ? value : null;
        }

        public void PutString(string key, string value)
        {
            this.values[key] = value;
        }
    }

    public interface IBinder
    {
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            /// <summary>The device id is made once per data folder and kept there.</summary>
            public static string GetString(Android.Content.ContentResolver resolver, string name)
            {
                // Any name but AndroidId gives null here; Android returns the stored value of
                // other secure settings.
                if (name != AndroidId) return null;
                string file = DeviceHost.DataFile(AndroidId);
                lock (typeof(Secure))
                {
                    if (!File.Exists(file)) File.WriteAllText(file, Guid.NewGuid().ToString("N").Substring(0, 16));
                    return File.ReadAllText(file);
                }
            }
        }
    }
}
