// Stands in for the Android platform (Mono.Android): Android.App, activities, dialogs and notifications.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public string Permission { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            this.Actions = actions;
        }

        public string[] Actions { get; private set; }
        public string[] Categories { get; set; }
    }

    /// <summary>The process's application object.</summary>
    public class Application : Context
    {
        public static Context Context { get; } = new Application();
    }

    /// <summary>
    /// A screen. The device creates it through its parameterless constructor, then calls OnCreate(null)
    /// and OnResume(). <see cref="ContentView"/> (host hook) is the view tree set by SetContentView.
    /// </summary>
    public class Activity : ContextThemeWrapper
    {
        ActionBar actionBar;

        public Intent Intent { get; set; }

        /// <summary>Host hook: the root of the content view, or null before SetContentView.</summary>
        public View ContentView { get; private set; }

        public ActionBar ActionBar
        {
            get { return this.actionBar ?? (this.actionBar = new ActionBar()); }
        }

        public MenuInflater MenuInflater
        {
            get { return new MenuInflater(this); }
        }

        public LayoutInflater LayoutInflater
        {
            get { return new LayoutInflater(this); }
        }

        public IWindowManager WindowManager
        {
            get { return new WindowManagerImpl(); }
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        /// <summary>Finishes the activity; the one below it comes back.</summary>
        public virtual void OnBackPressed()
        {
            DeviceHost.Finish(this);
        }

        public virtual bool OnCreateOptionsMenu(IMenu menu)
        {
            return true;
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }

        public void SetContentView(int layoutResID)
        {
            this.ContentView = this.LayoutInflater.Inflate(layoutResID, null, false);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return this.ContentView == null ? null : this.ContentView.FindViewById<T>(id);
        }

        /// <summary>Runs at once on the UI thread, otherwise queues the action for it.</summary>
        public void RunOnUiThread(Action action)
        {
            if (DeviceHost.IsUiThread)
            {
                action();
            }
            else
            {
                DeviceHost.Post(action);
            }
        }

        /// <summary>
        /// Calls OnCreate, always with a null bundle, then OnResume; Android calls OnStart between
        /// them and passes saved state when it rebuilds an activity.
        /// </summary>
        internal void Create()
        {
            this.OnCreate(null);
            this.OnResume();
        }

        internal void Resume()
        {
            this.OnResume();
        }

        /// <summary>
        /// Goes straight to OnDestroy; Android calls OnPause and OnStop first, which this stub does
        /// not have.
        /// </summary>
        internal void Destroy()
        {
            this.OnDestroy();
        }
    }

    public class ActionBar : Java.Lang.Object
    {
        public Drawable Background { get; private set; }
        public Java.Lang.ICharSequence TitleFormatted { get; set; }

        public void SetBackgroundDrawable(Drawable drawable)
        {
            this.Background = drawable;
        }
    }

    /// <summary>A dialog window over its activity (<see cref="Context"/>), listed in DeviceHost.Dialogs while it shows.</summary>
    public class Dialog : Java.Lang.Object
    {
        internal Dialog(Context context)
        {
            this.Context = context;
        }

        public Context Context { get; private set; }
        public string Title { get; internal set; }
        public string Message { get; internal set; }

        /// <summary>
        /// Hide and Dismiss both take the dialog off DeviceHost.Dialogs here; on Android, Hide only
        /// makes it invisible and keeps it for a later Show.
        /// </summary>
        public void Hide()
        {
            DeviceHost.HideDialog(this);
        }

        public void Dismiss()
        {
            DeviceHost.HideDialog(this);
        }
    }

    public class AlertDialog : Dialog
    {
        readonly List<KeyValuePair<string, EventHandler<DialogClickEventArgs>>> buttons = new List<KeyValuePair<string, EventHandler<DialogClickEventArgs>>>();
        readonly List<int> which = new List<int>();

        internal AlertDialog(Context context) : base(context)
        {
        }

        /// <summary>Host hook: the button texts.</summary>
        public IReadOnlyList<string> Buttons
        {
            get { return this.buttons.Select(b => b.Key).ToList(); }
        }

        /// <summary>Host hook: a press on the button with this text; the dialog closes and the button's handler runs.</summary>
        public void Press(string text)
        {
            int i = this.buttons.FindIndex(b => b.Key == text);
            if (i < 0) throw new ArgumentException("No button " + text);
            this.Hide();
            if (this.buttons[i].Value != null) this.buttons[i].Value(this, new DialogClickEventArgs(this.which[i]));
        }

        public class Builder
        {
            readonly AlertDialog dialog;

            public Builder(Context context)
            {
                this.dialog = new AlertDialog(context);
            }

            public Builder SetMessage(string message)
            {
                this.dialog.Message = message;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                return this.SetButton(-1, text, handler);
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                return this.SetButton(-2, text, handler);
            }

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                return this.SetButton(-3, text, handler);
            }

            /// <summary>
            /// Gives the same dialog on every call, so a second Show adds nothing to the list;
            /// Android's Builder creates a fresh dialog each time.
            /// </summary>
            public AlertDialog Show()
            {
                DeviceHost.ShowDialog(this.dialog);
                return this.dialog;
            }

            Builder SetButton(int which, string text, EventHandler<DialogClickEventArgs> handler)
            {
                // Each call adds a button, so setting the positive button twice gives two of them;
                // Android's Builder keeps one button per kind, and the later call replaces the
                // earlier one.
                this.dialog.buttons.Add(new KeyValuePair<string, EventHandler<DialogClickEventArgs>>(text, handler));
                this.dialog.which.Add(which);
                return this;
            }
        }
    }

    public class ProgressDialog : AlertDialog
    {
        internal ProgressDialog(Context context) : base(context)
        {
        }

        /// <summary>
        /// The indeterminate argument is ignored; the dialog records only its title and message.
        /// </summary>
        public static ProgressDialog Show(Context context, string title, string message, bool indeterminate)
        {
            var dialog = new ProgressDialog(context) { Title = title, Message = message };
            DeviceHost.ShowDialog(dialog);
            return dialog;
        }
    }

    /// <summary>A status-bar notification; Id, Title, Text, Number and ContentIntent are what the device shows and taps.</summary>
    public class Notification : Java.Lang.Object
    {
        internal Notification()
        {
        }

        /// <summary>
        /// The ticker text becomes Title until SetLatestEventInfo replaces it; Android keeps the
        /// ticker text apart from the content title.
        /// </summary>
        public Notification(int icon, string tickerText)
        {
            this.Icon = icon;
            this.Title = tickerText;
        }

        public int Id { get; internal set; }
        public int Icon { get; internal set; }
        public string Title { get; internal set; }
        public string Text { get; internal set; }
        public int Number { get; internal set; }
        public PendingIntent ContentIntent { get; internal set; }
        public NotificationFlags Flags { get; set; }

        public void SetLatestEventInfo(Context context, string contentTitle, string contentText, PendingIntent contentIntent)
        {
            this.Title = contentTitle;
            this.Text = contentText;
            this.ContentIntent = contentIntent;
        }
    }

    [Flags]
    public enum NotificationFlags
    {
        AutoCancel = 16
    }

    [Flags]
    public enum NotificationDefaults
    {
        Vibrate = 2
    }

    public class NotificationManager : Java.Lang.Object
    {
        public void Notify(int id, Notification notification)
        {
            DeviceHost.Notify(id, notification);
        }
    }

    /// <summary>
    /// An intent the system sends later. As on Android, asking again with the same request code for an
    /// equal intent (extras aside) gives the same PendingIntent; UpdateCurrent replaces its extras.
    /// </summary>
    public class PendingIntent : Java.Lang.Object
    {
        static readonly Dictionary<string, PendingIntent> issued = new Dictionary<string, PendingIntent>();
        Intent intent;

        PendingIntent(Intent intent)
        {
            this.intent = intent;
        }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            // Categories are joined in the order they were added, so equal sets added in different
            // orders give two PendingIntents; Android compares categories as sets.
            string key = requestCode + "|" + intent.Component + "|" + intent.Action + "|" + intent.Data + "|" + string.Join(",", intent.Categories);
            lock (issued)
            {
                PendingIntent pending;
                if (!issued.TryGetValue(key, out pending))
                {
                    issued[key] = pending = new PendingIntent(intent);
                }
                else if ((flags & PendingIntentFlags.UpdateCurrent) != 0)
                {
                    pending.intent = intent;
                }
                return pending;
            }
        }

        public void Send()
        {
            Application.Context.StartActivity(this.intent);
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 134217728
    }

    public abstract class Service : Context
    {
    }

    public abstract class IntentService : Service
    {
    }
}
