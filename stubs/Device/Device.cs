// Stands in for the phone around the app (the host's part of the Android stand-in): starts the client's launcher activity, runs its UI thread, takes a user's commands and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using Android;
using Android.App;
using Android.Content;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Ixdenix.Stubs.Device
{
    /// <summary>
    /// The phone. <see cref="Start"/> boots it and taps the launcher icon; <see cref="Execute"/> runs one
    /// command on the UI thread (the calling thread), lets the queued UI work settle and returns the
    /// screen text; <see cref="Screen"/> prints the screen as it is. One device runs per process.
    /// </summary>
    public class Device
    {
        const int PageTextLength = 300;
        static readonly List<Exception> crashes = new List<Exception>();
        static bool watching;
        readonly string dataFolder;
        readonly string appFolder;
        readonly ConditionalWeakTable<Activity, Menu> menus = new ConditionalWeakTable<Activity, Menu>();

        public Device(string dataFolder, string appFolder = null)
        {
            this.dataFolder = Path.GetFullPath(dataFolder);
            this.appFolder = Path.GetFullPath(appFolder ?? FindAppFolder());
        }

        /// <summary>The client's project folder, found by walking up from the current folder, then from this program's.</summary>
        public static string FindAppFolder()
        {
            foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                for (var folder = new DirectoryInfo(start); folder != null; folder = folder.Parent)
                {
                    var app = Path.Combine(folder.FullName, "Ixdenix.ObvoLia.Clients.Android");
                    if (Directory.Exists(Path.Combine(app, "Resources"))) return app;
                }
            }
            throw new DirectoryNotFoundException("No Ixdenix.ObvoLia.Clients.Android folder above " + Directory.GetCurrentDirectory());
        }

        /// <summary>
        /// Boots the device on its data folder, which is also the working folder (the app keeps its
        /// image files there), and starts the launcher activity.
        /// </summary>
        public void Start()
        {
            Directory.CreateDirectory(this.dataFolder);
            Directory.SetCurrentDirectory(this.dataFolder);
            DeviceHost.DataFolder = this.dataFolder;
            DeviceHost.AppFolder = this.appFolder;
            DeviceHost.ClientAssembly = typeof(Ixdenix.ObvoLia.Clients.Android.Resource).Assembly;
            lock (crashes)
            {
                if (!watching)
                {
                    Android.Runtime.AndroidEnvironment.UnhandledExceptionRaiser += (s, e) => Crash(e.Exception);
                    watching = true;
                }
            }
            DeviceHost.AttachUiThread();
            int workers = BusyWorkers();
            this.Act(DeviceHost.Launch);
            this.Settle(workers);
        }

        /// <summary>Runs one command line; returns the errors and crashes it caused, then the screen.</summary>
        public string Execute(string command)
        {
            DeviceHost.AttachUiThread();
            int workers = BusyWorkers();
            string error;
            try
            {
                error = this.Perform((command ?? "").Trim());
            }
            catch (FormatException e)
            {
                error = e.Message;
            }
            bool settled = this.Settle(workers);
            var text = new StringBuilder();
            if (error != null) text.AppendLine("error: " + error);
            lock (crashes)
            {
                foreach (var e in crashes)
                {
                    text.AppendLine("crash: " + e.GetType().FullName + ": " + e.Message);
                    var frames = (e.StackTrace ?? "").Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
                    var at = frames.FirstOrDefault(l => l.Contains(" Ixdenix.")) ?? frames.FirstOrDefault();
                    if (at != null) text.AppendLine("  " + Regex.Replace(at, " in .*[/\\\\]", " in "));
                }
                crashes.Clear();
            }
            if (!settled) text.AppendLine("error: the app is still busy");
            return text + this.Screen();
        }

        /// <summary>
        /// The screen: the activity's short name (or "home screen"), its views with ids, the options
        /// menu, the open dialog and the posted notifications.
        /// </summary>
        public string Screen()
        {
            var text = new StringBuilder();
            if (DeviceHost.Offline) text.AppendLine("offline");
            var activity = DeviceHost.CurrentActivity;
            if (activity == null)
            {
                text.AppendLine("home screen");
            }
            else
            {
                text.AppendLine(activity.GetType().Name);
                if (activity.ContentView != null) this.PrintView(text, activity.ContentView, false);
                var menu = this.MenuOf(activity);
                if (menu != null && menu.Items.Count > 0) text.AppendLine("menu: " + string.Join(", ", menu.Items.Select(i => i.IdName + " " + Quote(i.Title))));
                foreach (var dialog in DeviceHost.Dialogs.Where(d => d.Context == activity))
                {
                    var alert = dialog as AlertDialog;
                    text.AppendLine("dialog" + (dialog.Title == null ? "" : " " + Quote(dialog.Title)) + " " + Quote(dialog.Message) + (alert == null ? "" : string.Concat(alert.Buttons.Select(b => " [" + b + "]"))));
                }
            }
            var notifications = DeviceHost.Notifications;
            for (int i = 0; i < notifications.Count; i++)
            {
                var n = notifications[i];
                text.AppendLine("notification [" + i + "] " + Quote(n.Title) + " " + Quote(n.Text) + (n.Number > 0 ? " (" + n.Number + ")" : ""));
            }
            return text.ToString();
        }

        string Perform(string command)
        {
            var words = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string verb = words.Length == 0 ? "" : words[0];
            string rest = words.Length == 0 ? "" : command.Substring(verb.Length).Trim();
            var activity = DeviceHost.CurrentActivity;
            switch (verb)
            {
                case "":
                    return null;
                case "location":
                    if (words.Length != 3) return "usage: location LAT LNG";
                    DeviceHost.SetLocation(Number(words[1]), Number(words[2]));
                    return null;
                case "offline":
                case "online":
                    DeviceHost.Offline = verb == "offline";
                    return null;
                case "push":
                    PushSharp.Client.Gcm.SendMessage(Pairs(words.Skip(1)));
                    return null;
                case "notification":
                    var notifications = DeviceHost.Notifications;
                    int n = words.Length == 2 ? Index(words[1]) : -1;
                    if (n < 0 || n >= notifications.Count) return "no notification " + rest;
                    return this.Act(() => DeviceHost.TapNotification(notifications[n]));
                case "start":
                    var type = words.Length < 2 ? null : DeviceHost.ClientAssembly.GetTypes().FirstOrDefault(t => t.Name == words[1] && typeof(Activity).IsAssignableFrom(t));
                    if (type == null) return "no activity " + rest;
                    var intent = new Intent(Application.Context, type);
                    foreach (var pair in Pairs(words.Skip(2)))
                    {
                        intent.PutExtra(pair.Key, pair.Value);
                    }
                    return this.Act(() => Application.Context.StartActivity(intent));
                case "launch":
                    return this.Act(DeviceHost.Launch);
                case "back":
                    var cancelable = DeviceHost.Dialogs.LastOrDefault(d => d.Context == activity && d is AlertDialog && !(d is ProgressDialog));
                    // On Android, Back cancels a cancelable dialog (a ProgressDialog is cancelable
                    // unless told otherwise), which raises its cancel listener. Here Back only
                    // hides the newest AlertDialog that is not a ProgressDialog, and otherwise
                    // goes to the activity even while a ProgressDialog is open.
                    if (cancelable != null) return this.Act(cancelable.Hide);
                    return this.Act(DeviceHost.Back);
            }
            if (!new[] { "dialog", "menu", "tap", "type", "item", "scroll", "refresh", "open" }.Contains(verb)) return "unknown command " + command;
            if (activity == null) return "the app is not on screen";
            var open = DeviceHost.Dialogs.LastOrDefault(d => d.Context == activity);
            if (verb == "dialog")
            {
                var alert = open as AlertDialog;
                if (alert == null || !alert.Buttons.Contains(rest)) return "no dialog button " + rest;
                return this.Act(() => alert.Press(rest));
            }
            if (verb == "menu")
            {
                var menu = this.MenuOf(activity);
                var item = menu == null ? null : menu.Items.FirstOrDefault(i => i.IdName == rest);
                if (item == null) return "no menu item " + rest;
                return this.Act(() => activity.OnOptionsItemSelected(item));
            }
            if (words.Length < 2) return "usage: " + verb + " ID";
            var view = Shown(activity.ContentView).FirstOrDefault(v => v.IdName == words[1]);
            if (view == null) return "no view " + words[1] + " on screen";
            if (open != null) return "a dialog is open";
            if (!view.Enabled) return words[1] + " is disabled";
            switch (verb)
            {
                case "tap":
                    return this.Act(() => view.PerformClick());
                case "type":
                    var edit = view as EditText;
                    if (edit == null) return words[1] + " is not a text field";
                    string typed = words.Length == 2 ? "" : rest.Substring(words[1].Length).Trim();
                    // This replaces the whole text in one assignment, where a user on Android
                    // types character by character into the text that is already there.
                    return this.Act(() => edit.Text = typed);
                case "item":
                case "scroll":
                    var list = view as AbsListView;
                    if (list == null) return words[1] + " is not a list";
                    if (verb == "scroll" && words.Length > 2)
                    {
                        int top = Index(words[2]);
                        return this.Act(() => list.ScrollTo(top));
                    }
                    if (verb == "scroll") return this.Act(list.ScrollToEnd);
                    int row = words.Length > 2 ? Index(words[2]) : -1;
                    // Every row the adapter built counts here, so a row scrolled off screen can
                    // still be tapped; on Android a user can tap only the rows that show.
                    if (row < 0 || row >= list.Rows.Count) return "no row " + (words.Length > 2 ? words[2] : "") + " in " + words[1];
                    if (words.Length == 3) return this.Act(() => list.PerformItemClick(row));
                    var inRow = Shown(list.Rows[row]).FirstOrDefault(v => v.IdName == words[3]);
                    if (inRow == null) return "no view " + words[3] + " in row " + row;
                    return this.Act(() => inRow.PerformClick());
                case "refresh":
                    var refresher = view as SwipeRefreshLayout;
                    if (refresher == null) return words[1] + " does not refresh";
                    return this.Act(() => refresher.PerformRefresh());
                default:
                    var web = view as WebView;
                    if (web == null || words.Length != 3) return "usage: open WEBVIEWID URL";
                    return this.Act(() => web.Open(words[2]));
            }
        }

        /// <summary>A user action on the UI thread, as an Android callback; an exception that escapes the app is kept as a crash.</summary>
        string Act(Action action)
        {
            try
            {
                DeviceHost.Run(action);
            }
            catch (Exception e)
            {
                Crash(e);
            }
            return null;
        }

        /// <summary>
        /// Waits for idle UI work, and for the app's worker threads too: one may sit in a wait
        /// (Thread.Sleep) that nothing else shows. Workers busy before the command are not the app's.
        /// </summary>
        bool Settle(int workers)
        {
            var deadline = DateTime.UtcNow.AddSeconds(30);
            while (DateTime.UtcNow < deadline)
            {
                try
                {
                    if (!DeviceHost.RunUntilIdle()) return false;
                    if (BusyWorkers() <= workers) return true;
                    System.Threading.Thread.Sleep(50);
                }
                catch (Exception e)
                {
                    Crash(e);
                }
            }
            return false;
        }

        static int BusyWorkers()
        {
            int max, available, io;
            System.Threading.ThreadPool.GetMaxThreads(out max, out io);
            System.Threading.ThreadPool.GetAvailableThreads(out available, out io);
            return max - available;
        }

        static void Crash(Exception e)
        {
            lock (crashes)
            {
                if (!crashes.Contains(e)) crashes.Add(e);
            }
        }

        /// <summary>The options menu, made once per activity as Android does when the action bar first shows.</summary>
        Menu MenuOf(Activity activity)
        {
            Menu menu;
            if (!this.menus.TryGetValue(activity, out menu))
            {
                menu = new Menu();
                // This menu is cached per activity and never built again, and OnPrepareOptionsMenu
                // is not called. Android calls both again after InvalidateOptionsMenu.
                this.Act(() => activity.OnCreateOptionsMenu(menu));
                this.menus.AddOrUpdate(activity, menu);
            }
            return menu;
        }

        /// <summary>The view and its descendants that are visible on screen.</summary>
        static IEnumerable<View> Shown(View view)
        {
            if (view == null || view.Visibility != ViewStates.Visible) yield break;
            yield return view;
            var group = view as ViewGroup;
            if (group == null) yield break;
            foreach (var child in group.Children)
            {
                foreach (var shown in Shown(child))
                {
                    yield return shown;
                }
            }
        }

        void PrintView(StringBuilder text, View view, bool invisible)
        {
            if (view.Visibility == ViewStates.Gone) return;
            invisible = invisible || view.Visibility == ViewStates.Invisible;
            if (view.IdName != null)
            {
                text.Append(view.IdName + " " + view.GetType().Name + Describe(view));
                if (invisible) text.Append(" invisible");
                if (!view.Enabled) text.Append(" disabled");
                text.AppendLine();
                var web = view as WebView;
                if (web != null) PrintPage(text, web);
                var list = view as AbsListView;
                if (list != null) PrintRows(text, list);
            }
            var group = view as ViewGroup;
            if (group == null) return;
            foreach (var child in group.Children)
            {
                this.PrintView(text, child, invisible);
            }
        }

        static string Describe(View view)
        {
            if (view is TextView) return " " + Quote(((TextView)view).Text);
            if (view is ImageView) return " image=" + Image((ImageView)view);
            if (view is WebView) return " " + (((WebView)view).Url ?? "about:blank");
            var list = view as AbsListView;
            if (list != null) return " " + list.Rows.Count + " rows" + (list.Rows.Count == 0 ? "" : ", showing " + list.FirstVisiblePosition + "-" + list.LastVisiblePosition);
            return "";
        }

        static void PrintRows(StringBuilder text, AbsListView list)
        {
            var rows = list.Rows;
            for (int i = 0; i < rows.Count; i++)
            {
                text.Append("  [" + i + "]");
                foreach (var view in Shown(rows[i]).Where(v => v.IdName != null))
                {
                    text.Append(" " + view.IdName + "=");
                    text.Append(view is TextView ? Quote(((TextView)view).Text) : view is ImageView ? Image((ImageView)view) : view.GetType().Name);
                    if (!view.Enabled) text.Append("(disabled)");
                }
                text.AppendLine();
            }
        }

        /// <summary>The page's text, then its links and forms, which "open" can follow or submit.</summary>
        static void PrintPage(StringBuilder text, WebView web)
        {
            if (web.Html == null) return;
            string html = Regex.Replace(web.Html, "<(script|style|head)[^>]*>.*?</\\1>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            string page = Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", " ")), "\\s+", " ").Trim();
            if (page.Length > PageTextLength) page = page.Substring(0, PageTextLength) + "...";
            text.AppendLine("  page: " + page);
            foreach (Match form in Regex.Matches(html, "<form([^>]*)>(.*?)</form>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                string method = (Attribute(form.Groups[1].Value, "method") ?? "get").ToUpperInvariant();
                var fields = Regex.Matches(form.Groups[2].Value, "<(input|select|textarea)([^>]*)>", RegexOptions.IgnoreCase).Cast<Match>().Select(f => Attribute(f.Groups[2].Value, "name")).Where(f => f != null);
                text.AppendLine("  form " + (method == "GET" ? "" : method + " ") + (Attribute(form.Groups[1].Value, "action") ?? "") + "?" + string.Join("&", fields.Select(f => f + "=")));
            }
            foreach (Match link in Regex.Matches(html, "<a([^>]*)>(.*?)</a>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                string href = Attribute(link.Groups[1].Value, "href");
                if (href != null) text.AppendLine("  link " + Quote(Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(link.Groups[2].Value, "<[^>]*>", " ")), "\\s+", " ").Trim()) + " " + href);
            }
        }

        static string Attribute(string attributes, string name)
        {
            var match = Regex.Match(attributes, "\\b" + name + "\\s*=\\s*(\"([^\"]*)\"|'([^']*)'|([^\\s>]+))", RegexOptions.IgnoreCase);
            return match.Success ? WebUtility.HtmlDecode(match.Groups[2].Success ? match.Groups[2].Value : match.Groups[3].Success ? match.Groups[3].Value : match.Groups[4].Value) : null;
        }

        static string Image(ImageView view)
        {
            if (view.ImageBitmap != null) return view.ImageBitmap.Source == null ? "bitmap" : Path.GetFileName(view.ImageBitmap.Source);
            return view.ImageResource == 0 ? "none" : "@" + (DeviceHost.ResourceName("Drawable", view.ImageResource) ?? view.ImageResource.ToString());
        }

        static string Quote(string text)
        {
            return "\"" + (text ?? "").Replace("\r", "").Replace("\n", "\\n") + "\"";
        }

        static double Number(string word)
        {
            double value;
            if (!double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) throw new FormatException("not a number: " + word);
            return value;
        }

        static int Index(string word)
        {
            int value;
            if (!int.TryParse(word, NumberStyles.None, CultureInfo.InvariantCulture, out value)) throw new FormatException("not a position: " + word);
            return value;
        }

        /// <summary>key=value words; a word without '=' continues the value before it, so values may hold spaces.</summary>
        static Dictionary<string, string> Pairs(IEnumerable<string> words)
        {
            var pairs = new Dictionary<string, string>();
            string key = null;
            foreach (var word in words)
            {
                int equals = word.IndexOf('=');
                if (equals > 0)
                {
                    key = word.Substring(0, equals);
                    pairs[key] = word.Substring(equals + 1);
                }
                else if (key != null)
                {
                    pairs[key] += " " + word;
                }
                else
                {
                    throw new FormatException("not key=value: " + word);
                }
            }
            return pairs;
        }
    }
}
