// Stands in for the Android platform (Mono.Android with Android.Support.V4): Java.Lang, Android.Runtime, Android.Media and NotificationCompat.
using System;
using Android.App;
using Android.Content;

namespace Java.Lang
{
    /// <summary>Base of every platform object.</summary>
    public class Object : Android.Runtime.IJavaObject, IDisposable
    {
        /// <summary>
        /// Disposing does nothing in this stub; on the platform it releases the object's Java
        /// reference.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public interface ICharSequence
    {
        int Length();
    }
}

namespace Android.Runtime
{
    public interface IJavaObject
    {
    }

    public static class Extensions
    {
        public static T JavaCast<T>(this IJavaObject instance) where T : class, IJavaObject
        {
            // A plain C# cast that throws for a type the object doesn't derive from, unlike the
            // platform's JavaCast, which checks the type on the Java side.
            return (T)instance;
        }
    }

    public static class AndroidEnvironment
    {
        /// <summary>Raised for an exception that leaves a UI callback; a handler that sets Handled keeps the app running.</summary>
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

        internal static bool Raise(Exception exception)
        {
            var raiser = UnhandledExceptionRaiser;
            var e = new RaiseThrowableEventArgs(exception);
            if (raiser != null) raiser(null, e);
            return e.Handled;
        }
    }

    public class RaiseThrowableEventArgs : EventArgs
    {
        public RaiseThrowableEventArgs(Exception exception)
        {
            this.Exception = exception;
        }

        public Exception Exception { get; private set; }
        public bool Handled { get; set; }
    }

    public static class ResourceIdManager
    {
        /// <summary>The app's Resource constants are final here; there are no library resources to renumber.</summary>
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Media
{
    public enum RingtoneType
    {
        Notification = 2
    }

    public static class RingtoneManager
    {
        public static Android.Net.Uri GetDefaultUri(RingtoneType type)
        {
            return Android.Net.Uri.Parse("content://settings/system/" + type.ToString().ToLowerInvariant() + "_sound");
        }
    }
}

namespace Android.Support.V4.App
{
    public static class NotificationCompat
    {
        public class Builder
        {
            readonly Notification notification = new Notification();

            public Builder(Context context)
            {
            }

            public Builder SetContentIntent(PendingIntent intent)
            {
                this.notification.ContentIntent = intent;
                return this;
            }

            public Builder SetSmallIcon(int icon)
            {
                this.notification.Icon = icon;
                return this;
            }

            public Builder SetContentTitle(string title)
            {
                this.notification.Title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                this.notification.Text = text;
                return this;
            }

            public Builder SetAutoCancel(bool autoCancel)
            {
                this.notification.Flags = autoCancel ? this.notification.Flags | NotificationFlags.AutoCancel : this.notification.Flags & ~NotificationFlags.AutoCancel;
                return this;
            }

            /// <summary>
            /// The defaults are ignored here, unlike NotificationCompat, which stores them on the
            /// notification.
            /// </summary>
            public Builder SetDefaults(int defaults)
            {
                return this;
            }

            /// <summary>
            /// The sound is ignored here, unlike NotificationCompat, which sets it on the
            /// notification.
            /// </summary>
            public Builder SetSound(Android.Net.Uri sound)
            {
                return this;
            }

            public Builder SetNumber(int number)
            {
                this.notification.Number = number;
                return this;
            }

            public Notification Build()
            {
                return this.notification;
            }
        }
    }
}
