// Stands in for the Android platform (Mono.Android): Android.Views and Android.Views.InputMethods.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;

namespace Android.Views
{
    public class ContextThemeWrapper : Context
    {
    }

    /// <summary>A view; <see cref="IdName"/> (host hook) is the name of its android:id.</summary>
    public class View : Java.Lang.Object
    {
        static readonly IBinder windowToken = new Token();

        public View(Context context)
        {
            this.Context = context;
            this.Id = -1;
            this.Enabled = true;
        }

        public Context Context { get; private set; }
        public int Id { get; set; }
        public string IdName { get; internal set; }
        public Java.Lang.Object Tag { get; set; }
        public ViewStates Visibility { get; set; }
        public bool Enabled { get; set; }
        public bool Focusable { get; set; }
        public bool FocusableInTouchMode { get; set; }
        public bool Clickable { get; set; }

        /// <summary>
        /// Every view shares one token, even a view in no window; on Android a view that isn't
        /// attached to a window returns null.
        /// </summary>
        public IBinder WindowToken
        {
            get { return windowToken; }
        }

        public event EventHandler Click;

        /// <summary>A tap: runs the click handlers; false when there are none.</summary>
        public bool PerformClick()
        {
            var click = this.Click;
            if (click == null) return false;
            click(this, EventArgs.Empty);
            return true;
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)this.FindView(id);
        }

        internal virtual View FindView(int id)
        {
            return this.Id == id ? this : null;
        }

        class Token : Java.Lang.Object, IBinder
        {
        }
    }

    public class ViewGroup : View
    {
        readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        /// <summary>Host hook: the child views, in layout order.</summary>
        public IReadOnlyList<View> Children
        {
            get { return this.children; }
        }

        /// <summary>
        /// A child that already has a parent is added again without complaint, whereas Android
        /// throws.
        /// </summary>
        public void AddView(View child)
        {
            this.children.Add(child);
        }

        internal override View FindView(int id)
        {
            return base.FindView(id) ?? this.children.Select(c => c.FindView(id)).FirstOrDefault(v => v != null);
        }
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public class InflateException : Exception
    {
        public InflateException(string message) : base(message)
        {
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;

        internal LayoutInflater(Context context)
        {
            this.context = context;
        }

        /// <summary>Builds the views of the app's res/layout file for this Resource.Layout constant.</summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = DeviceHost.Build(this.context, DeviceHost.ReadResource("Layout", resource));
            // When attachToRoot is false the root is ignored, whereas Android still uses it to
            // make layout parameters for the inflated view.
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }
    }

    public interface IMenu
    {
    }

    public interface IMenuItem
    {
        int ItemId { get; }
    }

    /// <summary>Host hook: an options menu to pass to Activity.OnCreateOptionsMenu; its items go to OnOptionsItemSelected.</summary>
    public class Menu : Java.Lang.Object, IMenu
    {
        public List<MenuItem> Items { get; } = new List<MenuItem>();
    }

    public class MenuItem : Java.Lang.Object, IMenuItem
    {
        public int ItemId { get; internal set; }
        public string IdName { get; internal set; }
        public string Title { get; internal set; }
    }

    public class MenuInflater : Java.Lang.Object
    {
        internal MenuInflater(Context context)
        {
        }

        /// <summary>Adds the items of the app's res/menu file for this Resource.Menu constant.</summary>
        public void Inflate(int menuRes, IMenu menu)
        {
            // Only direct item elements and their id and title are read, so groups and submenus
            // are skipped, which Android would also inflate.
            foreach (var item in DeviceHost.ReadResource("Menu", menuRes).Elements("item"))
            {
                var id = (string)item.Attribute(DeviceHost.AndroidXml + "id");
                var name = id == null ? null : id.Substring(id.IndexOf('/') + 1);
                ((Menu)menu).Items.Add(new MenuItem
                {
                    ItemId = name == null ? 0 : DeviceHost.IdOf(name),
                    IdName = name,
                    Title = (string)item.Attribute(DeviceHost.AndroidXml + "title")
                });
            }
        }
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    internal class WindowManagerImpl : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay
        {
            get { return new Display(); }
        }
    }

    /// <summary>The device's screen, 480 x 800 at density 1.5.</summary>
    public class Display : Java.Lang.Object
    {
        public void GetMetrics(Android.Util.DisplayMetrics outMetrics)
        {
            outMetrics.WidthPixels = 480;
            outMetrics.HeightPixels = 800;
            outMetrics.Density = 1.5f;
        }
    }
}

namespace Android.Views.InputMethods
{
    public class InputMethodManager : Java.Lang.Object
    {
        /// <summary>The device has no on-screen keyboard to hide.</summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            return false;
        }
    }

    public enum HideSoftInputFlags
    {
        None = 0
    }
}
