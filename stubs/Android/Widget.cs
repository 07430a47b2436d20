// Stands in for the Android platform (Mono.Android with Android.Support.V4): Android.Widget and SwipeRefreshLayout.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Android.Widget
{
    public interface IAdapter
    {
        int Count { get; }
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        int GetItemViewType(int position);
        int ViewTypeCount { get; }
    }

    public interface IListAdapter : IAdapter
    {
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        /// <summary>
        /// Android's BaseAdapter tells its lists through registered DataSetObserver objects; in
        /// this stub the list view subscribes to this internal event instead.
        /// </summary>
        internal event Action Changed;

        public abstract int Count { get; }
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual int GetItemViewType(int position)
        {
            return 0;
        }

        public virtual int ViewTypeCount
        {
            get { return 1; }
        }

        /// <summary>The list showing this adapter builds its rows again.</summary>
        public void NotifyDataSetChanged()
        {
            var changed = this.Changed;
            if (changed != null) changed();
        }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context)
        {
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        protected bool RaiseItemClick(ItemClickEventArgs e)
        {
            var itemClick = this.ItemClick;
            if (itemClick == null) return false;
            itemClick(this, e);
            return true;
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                this.Parent = parent;
                this.View = view;
                this.Position = position;
                this.Id = id;
            }

            public AdapterView Parent { get; private set; }
            public View View { get; private set; }
            public int Position { get; private set; }
            public long Id { get; private set; }
        }
    }

    public enum ScrollState
    {
        Idle = 0
    }

    /// <summary>
    /// A scrolling list whose rows come from its adapter's GetView, built on the UI thread after the
    /// adapter is set or changes (or when the host reads <see cref="Rows"/>). A row of the same view
    /// type is handed back to GetView as convertView. The screen shows <see cref="VisibleRowCount"/> rows.
    /// </summary>
    public abstract class AbsListView : AdapterView
    {
        IListAdapter adapter;
        List<View> rows = new List<View>();
        List<int> rowTypes = new List<int>();
        bool dirty;
        bool layoutPosted;

        protected AbsListView(Context context) : base(context)
        {
        }

        public event EventHandler<ScrollEventArgs> Scroll;
        public event EventHandler<ScrollStateChangedEventArgs> ScrollStateChanged;

        /// <summary>
        /// This is a fixed number in this stub, while on Android the number of rows on screen
        /// depends on the list's height and the heights of its rows.
        /// </summary>
        public const int VisibleRowCount = 8;

        public IListAdapter Adapter
        {
            get
            {
                return this.adapter;
            }
            set
            {
                if (this.adapter is BaseAdapter) ((BaseAdapter)this.adapter).Changed -= this.OnChanged;
                this.adapter = value;
                if (value is BaseAdapter) ((BaseAdapter)value).Changed += this.OnChanged;
                this.rows = new List<View>();
                this.rowTypes = new List<int>();
                this.FirstVisiblePosition = 0;
                this.OnChanged();
            }
        }

        public int FirstVisiblePosition { get; private set; }

        public int LastVisiblePosition
        {
            get { return Math.Min(this.Count, this.FirstVisiblePosition + VisibleRowCount) - 1; }
        }

        /// <summary>Host hook: the rows, as the adapter's GetView built them.</summary>
        public IReadOnlyList<View> Rows
        {
            get
            {
                this.Layout();
                return this.rows;
            }
        }

        int Count
        {
            get { return this.adapter == null ? 0 : this.adapter.Count; }
        }

        /// <summary>Host hook: a scroll that leaves this row at the top; raises Scroll and then ScrollStateChanged (idle).</summary>
        public void ScrollTo(int position)
        {
            this.FirstVisiblePosition = Math.Max(0, Math.Min(position, this.Count - VisibleRowCount));
            var scroll = this.Scroll;
            if (scroll != null) scroll(this, new ScrollEventArgs(this, this.FirstVisiblePosition, this.LastVisiblePosition - this.FirstVisiblePosition + 1, this.Count));
            var scrollStateChanged = this.ScrollStateChanged;
            // On Android a touch scroll reports a touch-scroll or fling state before it returns to
            // idle; this stub reports only Idle, straight after Scroll.
            if (scrollStateChanged != null) scrollStateChanged(this, new ScrollStateChangedEventArgs(this, ScrollState.Idle));
        }

        /// <summary>Host hook: a scroll to the last row.</summary>
        public void ScrollToEnd()
        {
            this.ScrollTo(this.Count);
        }

        /// <summary>Host hook: a tap on a row; false when nobody listens.</summary>
        public bool PerformItemClick(int position)
        {
            var row = position < this.Rows.Count ? this.rows[position] : null;
            return this.RaiseItemClick(new ItemClickEventArgs(this, row, position, this.adapter.GetItemId(position)));
        }

        void OnChanged()
        {
            this.dirty = true;
            if (!this.layoutPosted)
            {
                this.layoutPosted = true;
                DeviceHost.Post(() =>
                {
                    this.layoutPosted = false;
                    this.Layout();
                });
            }
        }

        void Layout()
        {
            if (!this.dirty) return;
            this.dirty = false;
            var rows = new List<View>();
            var rowTypes = new List<int>();
            // Android's ListView calls GetView only for the rows that fit on screen and recycles
            // scrapped rows as convertView; this stub builds a row for every position on each
            // layout and passes in the old row at the same position when its view type still
            // matches.
            for (int i = 0; i < this.Count; i++)
            {
                int type = this.adapter.GetItemViewType(i);
                var convertView = i < this.rows.Count && this.rowTypes[i] == type ? this.rows[i] : null;
                rows.Add(this.adapter.GetView(i, convertView, this));
                rowTypes.Add(type);
            }
            this.rows = rows;
            this.rowTypes = rowTypes;
            this.FirstVisiblePosition = Math.Max(0, Math.Min(this.FirstVisiblePosition, this.Count - VisibleRowCount));
            // As on Android, every layout tells the scroll listener which rows now show.
            var scroll = this.Scroll;
            if (scroll != null) scroll(this, new ScrollEventArgs(this, this.FirstVisiblePosition, this.LastVisiblePosition - this.FirstVisiblePosition + 1, this.Count));
        }

        public class ScrollEventArgs : EventArgs
        {
            public ScrollEventArgs(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
            {
                this.View = view;
                this.FirstVisibleItem = firstVisibleItem;
                this.VisibleItemCount = visibleItemCount;
                this.TotalItemCount = totalItemCount;
            }

            public AbsListView View { get; private set; }
            public int FirstVisibleItem { get; private set; }
            public int VisibleItemCount { get; private set; }
            public int TotalItemCount { get; private set; }
        }

        public class ScrollStateChangedEventArgs : EventArgs
        {
            public ScrollStateChangedEventArgs(AbsListView view, ScrollState scrollState)
            {
                this.View = view;
                this.ScrollState = scrollState;
            }

            public AbsListView View { get; private set; }
            public ScrollState ScrollState { get; private set; }
        }
    }

    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }
    }

    public class TextView : View
    {
        public TextView(Context context) : base(context)
        {
            this.Text = "";
        }

        public string Text { get; set; }

        /// <summary>Host hook: the colour set by SetTextColor, or null.</summary>
        public Color? TextColor { get; private set; }

        public void SetText(string text, BufferType type)
        {
            this.Text = text;
        }

        public void SetTextColor(Color color)
        {
            this.TextColor = color;
        }

        public enum BufferType
        {
            Normal = 0
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }
    }

    /// <summary>Shows a drawable (<see cref="ImageResource"/>, a Resource.Drawable constant) or a bitmap (<see cref="ImageBitmap"/>).</summary>
    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public int ImageResource { get; private set; }
        public Bitmap ImageBitmap { get; private set; }

        public void SetImageResource(int resId)
        {
            this.ImageResource = resId;
            this.ImageBitmap = null;
        }

        public void SetImageBitmap(Bitmap bm)
        {
            this.ImageBitmap = bm;
            this.ImageResource = 0;
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
        }
    }
}

namespace Android.Support.V4.Widget
{
    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context)
        {
        }

        public event EventHandler Refresh;

        public bool Refreshing { get; set; }

        /// <summary>Host hook: a pull-down; does nothing while the layout is disabled.</summary>
        public bool PerformRefresh()
        {
            var refresh = this.Refresh;
            if (!this.Enabled || refresh == null) return false;
            // On Android, Refreshing is set and the listener is called only after a user's pull
            // gesture and the spinner's animation; here both happen at once and synchronously.
            this.Refreshing = true;
            refresh(this, EventArgs.Empty);
            return true;
        }
    }
}
