// Stands in for the Android platform (Mono.Android): the phone's side of it, which a host program drives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Locations;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using Stopwatch = System.Diagnostics.Stopwatch;

namespace Android
{
    /// <summary>Counts the process's HTTP requests in flight (System.Net.Http events): the app's background work waits on them.</summary>
    class HttpRequests : System.Diagnostics.Tracing.EventListener
    {
        static HttpRequests listener;
        static int inFlight;

        public static int InFlight
        {
            get { return Volatile.Read(ref inFlight); }
        }

        public static void Watch()
        {
            lock (typeof(HttpRequests))
            {
                if (listener == null) listener = new HttpRequests();
            }
        }

        protected override void OnEventSourceCreated(System.Diagnostics.Tracing.EventSource source)
        {
            if (source.Name == "System.Net.Http") this.EnableEvents(source, System.Diagnostics.Tracing.EventLevel.Informational);
        }

        protected override void OnEventWritten(System.Diagnostics.Tracing.EventWrittenEventArgs e)
        {
            if (e.EventName == "RequestStart") Interlocked.Increment(ref inFlight);
            else if (e.EventName == "RequestStop" && Interlocked.Decrement(ref inFlight) < 0) Interlocked.Exchange(ref inFlight, 0);
        }
    }

    /// <summary>
    /// The hooks a host program (the device) uses to play the phone around the app:
    /// set <see cref="DataFolder"/>, <see cref="AppFolder"/> and <see cref="ClientAssembly"/>, call
    /// <see cref="AttachUiThread"/> on the thread that runs the UI, then <see cref="Launch"/> and
    /// <see cref="RunUntilIdle"/> after every user action. User actions run on that thread through
    /// <see cref="Run"/> (e.g. <c>Run(() => view.PerformClick())</c>); work posted from other threads
    /// waits in the UI queue. The screen is <see cref="CurrentActivity"/>.ContentView, the open
    /// <see cref="Dialogs"/> and the posted <see cref="Notifications"/>.
    /// </summary>
    public static class DeviceHost
    {
        static readonly object gate = new object();
        static readonly Queue<Action> queue = new Queue<Action>();
        static readonly List<Activity> backStack = new List<Activity>();
        static readonly List<Dialog> dialogs = new List<Dialog>();
        static readonly List<Notification> notifications = new List<Notification>();
        static readonly Dictionary<string, int> generatedIds = new Dictionary<string, int>();
        static Dictionary<string, Dictionary<string, int>> resources;
        static Thread uiThread;
        static int busy;

        /// <summary>The device's data folder: shared preferences, device id, push registration.</summary>
        public static string DataFolder { get; set; } = Path.Combine(AppContext.BaseDirectory, "device-data");

        /// <summary>The app's project folder, holding <c>Resources/</c> and <c>Properties/AndroidManifest.xml</c>.</summary>
        public static string AppFolder { get; set; }

        /// <summary>The app's assembly: its <c>Resource</c> class and its activities. Defaults to the first started activity's.</summary>
        public static Assembly ClientAssembly { get; set; }

        /// <summary>No network: ConnectivityManager reports no active network and web pages fail to load.</summary>
        public static bool Offline { get; set; }

        /// <summary>True while the home screen shows instead of the app.</summary>
        public static bool AtHome { get; private set; }

        public static Activity CurrentActivity
        {
            get { lock (gate) return AtHome || backStack.Count == 0 ? null : backStack[backStack.Count - 1]; }
        }

        public static IReadOnlyList<Activity> BackStack
        {
            get { lock (gate) return backStack.ToList(); }
        }

        /// <summary>Dialogs showing, oldest first; each knows its activity (<see cref="Dialog.Context"/>).</summary>
        public static IReadOnlyList<Dialog> Dialogs
        {
            get { lock (gate) return dialogs.ToList(); }
        }

        /// <summary>Notifications in the status bar, oldest first.</summary>
        public static IReadOnlyList<Notification> Notifications
        {
            get { lock (gate) return notifications.ToList(); }
        }

        /// <summary>Makes the calling thread the UI thread.</summary>
        public static void AttachUiThread()
        {
            uiThread = Thread.CurrentThread;
        }

        public static bool IsUiThread
        {
            get { return Thread.CurrentThread == uiThread; }
        }

        /// <summary>Queues work for the UI thread.</summary>
        public static void Post(Action action)
        {
            lock (gate) queue.Enqueue(action);
        }

        /// <summary>Runs the action on the UI thread now, as an Android callback: an exception goes to AndroidEnvironment.UnhandledExceptionRaiser and, unless handled there, on up.</summary>
        public static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e) when (Android.Runtime.AndroidEnvironment.Raise(e))
            {
            }
        }

        /// <summary>Runs the queued UI work, including work queued meanwhile; returns how many actions ran.</summary>
        public static int RunPending()
        {
            int count = 0;
            while (true)
            {
                Action action;
                lock (gate)
                {
                    if (queue.Count == 0) return count;
                    action = queue.Dequeue();
                }
                count++;
                Run(action);
            }
        }

        /// <summary>Runs UI work until the queue, page loads, push handling, queued thread-pool work and HTTP requests have been quiet for quietMs; false on timeout.</summary>
        public static bool RunUntilIdle(int quietMs = 300, int timeoutMs = 30000)
        {
            HttpRequests.Watch();
            var clock = Stopwatch.StartNew();
            long quietSince = 0;
            while (clock.ElapsedMilliseconds < timeoutMs)
            {
                // Thread-pool completions are not counted: a test host's own timers keep them ticking.
                bool working = RunPending() > 0 || Volatile.Read(ref busy) > 0 || ThreadPool.PendingWorkItemCount > 0 || HttpRequests.InFlight > 0;
                if (working) quietSince = clock.ElapsedMilliseconds;
                else if (clock.ElapsedMilliseconds - quietSince >= quietMs) return true;
                Thread.Sleep(10);
            }
            return false;
        }

        /// <summary>Runs work off the UI thread, counted as busy until it ends (page loads, push handling).</summary>
        public static void RunInBackground(Action action)
        {
            Interlocked.Increment(ref busy);
            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    action();
                }
                finally
                {
                    Interlocked.Decrement(ref busy);
                }
            });
        }

        /// <summary>The launcher icon: brings the app's task back, or starts the activity marked MainLauncher.</summary>
        public static void Launch()
        {
            Activity top;
            lock (gate)
            {
                top = backStack.LastOrDefault();
                AtHome = false;
            }
            if (top != null)
            {
                Run(top.Resume);
                return;
            }
            var launcher = ClientAssembly.GetTypes().First(t => t.GetCustomAttributes<ActivityAttribute>().Any(a => a.MainLauncher));
            Application.Context.StartActivity(new Intent(Application.Context, launcher));
        }

        /// <summary>Forgets activities, dialogs, notifications, queued UI work and location listeners, as a reboot does (a fresh run in the same process).</summary>
        public static void Reset()
        {
            lock (gate)
            {
                queue.Clear();
                backStack.Clear();
                dialogs.Clear();
                notifications.Clear();
                AtHome = false;
            }
            LocationManager.Default.Reset();
        }

        /// <summary>The back key.</summary>
        public static void Back()
        {
            var top = CurrentActivity;
            if (top != null) Run(top.OnBackPressed);
        }

        /// <summary>A tap on a notification: sends its PendingIntent and, with AutoCancel, removes it.</summary>
        public static void TapNotification(Notification notification)
        {
            if ((notification.Flags & NotificationFlags.AutoCancel) != 0)
            {
                lock (gate) notifications.Remove(notification);
            }
            if (notification.ContentIntent != null) notification.ContentIntent.Send();
        }

        /// <summary>A new fix: kept as the last known location and delivered to the registered listeners on the UI thread.</summary>
        public static void SetLocation(double latitude, double longitude)
        {
            LocationManager.Default.Update(latitude, longitude);
        }

        /// <summary>The name of a constant of the app's Resource class ("Id", "Layout", "Menu", "Drawable"), or null.</summary>
        public static string ResourceName(string kind, int value)
        {
            Dictionary<string, int> names;
            if (!ResourceTable().TryGetValue(kind, out names)) return null;
            return names.Where(p => p.Value == value).Select(p => p.Key).FirstOrDefault();
        }

        /// <summary>The value of a constant of the app's Resource class, or null.</summary>
        public static int? ResourceId(string kind, string name)
        {
            Dictionary<string, int> names;
            int value;
            if (ResourceTable().TryGetValue(kind, out names) && names.TryGetValue(name, out value)) return value;
            return null;
        }

        static Dictionary<string, Dictionary<string, int>> ResourceTable()
        {
            lock (gate)
            {
                if (resources == null)
                {
                    var resource = ClientAssembly.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
                    resources = resource.GetNestedTypes().ToDictionary(
                        t => t.Name,
                        t => t.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.IsLiteral && f.FieldType == typeof(int)).ToDictionary(f => f.Name, f => (int)f.GetRawConstantValue()));
                }
                return resources;
            }
        }

        internal static void StartActivity(Intent intent)
        {
            if (intent.Action == Intent.ActionMain && intent.Categories.Contains(Intent.CategoryHome))
            {
                Post(() => AtHome = true);
            }
            else if (intent.Component != null)
            {
                Post(() => Create(intent));
            }
            else
            {
                Console.WriteLine("[intent] " + intent.Action + " " + intent.Data);
            }
        }

        static void Create(Intent intent)
        {
            if (ClientAssembly == null) ClientAssembly = intent.Component.Assembly;
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            lock (gate)
            {
                backStack.Add(activity);
                AtHome = false;
            }
            activity.Create();
        }

        internal static void Finish(Activity activity)
        {
            Activity top;
            lock (gate)
            {
                bool wasTop = backStack.LastOrDefault() == activity;
                backStack.Remove(activity);
                dialogs.RemoveAll(d => d.Context == activity);
                top = wasTop ? backStack.LastOrDefault() : null;
                if (backStack.Count == 0) AtHome = true;
            }
            if (top != null) top.Resume();
            activity.Destroy();
        }

        internal static void ShowDialog(Dialog dialog)
        {
            lock (gate)
            {
                if (!dialogs.Contains(dialog)) dialogs.Add(dialog);
            }
        }

        internal static void HideDialog(Dialog dialog)
        {
            lock (gate) dialogs.Remove(dialog);
        }

        internal static void Notify(int id, Notification notification)
        {
            notification.Id = id;
            lock (gate)
            {
                notifications.RemoveAll(n => n.Id == id);
                notifications.Add(notification);
            }
        }

        internal static string DataFile(string name)
        {
            Directory.CreateDirectory(DataFolder);
            return Path.Combine(DataFolder, name);
        }

        /// <summary>Reads res/layout/NAME.axml or res/menu/NAME.xml of the app, named by its Resource constant.</summary>
        internal static XElement ReadResource(string kind, int value)
        {
            string name = ResourceName(kind, value);
            string folder = Path.Combine(AppFolder ?? "", "Resources", kind.ToLowerInvariant());
            string file = name == null ? null : new[] { ".axml", ".xml" }.Select(e => Path.Combine(folder, name + e)).FirstOrDefault(File.Exists);
            if (file == null)
            {
                throw new Resources.NotFoundException("Resource ID #0x" + value.ToString("x") + (name == null ? "" : " (" + kind.ToLowerInvariant() + "/" + name + ")"));
            }
            return XDocument.Load(file).Root;
        }

        internal static readonly XNamespace AndroidXml = "http://schemas.android.com/apk/res/android";

        /// <summary>The id of an "@+id/name" attribute: the Resource.Id constant, or a fresh one for names the app never looks up.</summary>
        internal static int IdOf(string name)
        {
            int? id = ResourceId("Id", name);
            if (id != null) return id.Value;
            lock (gate)
            {
                int generated;
                if (!generatedIds.TryGetValue(name, out generated))
                {
                    generated = 0x7f0f0000 + generatedIds.Count;
                    generatedIds[name] = generated;
                }
                return generated;
            }
        }

        /// <summary>Builds the view tree of a layout element, as LayoutInflater does.</summary>
        internal static View Build(Context context, XElement element)
        {
            View view;
            switch (element.Name.LocalName)
            {
                case "LinearLayout": view = new LinearLayout(context); break;
                case "TextView": view = new TextView(context); break;
                case "EditText": view = new EditText(context); break;
                case "Button": view = new Button(context); break;
                case "ImageView": view = new ImageView(context); break;
                case "ImageButton": view = new ImageButton(context); break;
                case "ListView": view = new ListView(context); break;
                case "WebView": view = new WebView(context); break;
                case "android.support.v4.widget.SwipeRefreshLayout": view = new Android.Support.V4.Widget.SwipeRefreshLayout(context); break;
                default: throw new InflateException("Binary XML file: Error inflating class " + element.Name.LocalName);
            }
            var id = (string)element.Attribute(AndroidXml + "id");
            if (id != null)
            {
                view.IdName = id.Substring(id.IndexOf('/') + 1);
                view.Id = IdOf(view.IdName);
            }
            var text = (string)element.Attribute(AndroidXml + "text");
            if (text != null && view is TextView) ((TextView)view).Text = text;
            var visibility = (string)element.Attribute(AndroidXml + "visibility");
            if (visibility == "gone") view.Visibility = ViewStates.Gone;
            foreach (var child in element.Elements())
            {
                var group = view as ViewGroup;
                if (group == null) throw new InflateException("Binary XML file: " + element.Name.LocalName + " cannot hold " + child.Name.LocalName);
                group.AddView(Build(context, child));
            }
            return view;
        }
    }
}
