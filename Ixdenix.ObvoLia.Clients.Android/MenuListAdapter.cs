/*
 * Binds MenuItem entries to list rows inflated from the OrganizationListItem layout, reusing a
 * recycled row when Android passes one; the name field shows Text and the notes field shows
 * ImageResource's number as text.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System;

namespace Ixdenix.ObvoLia.Clients.Android
{
    public class MenuItem
    {
        public string Text {get;set;}
        public int ImageResource { get; set; }
    }

    public class MenuListAdapter : BaseAdapter<MenuItem>
    {
        Activity context;

        IList<MenuItem> menuItems = new List<MenuItem>();

        public MenuListAdapter(Activity context, IList<MenuItem> menuItems)
		{
			this.context = context;
            this.menuItems = menuItems;

        }

        public override MenuItem this[int index]
        {
            get { return menuItems[index]; }
		}
		
		public override long GetItemId(int position)
		{
			// The row id is the position itself.
			return position;
		}
		
		public override int Count {
			get { return menuItems.Count; }
		}
		
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View view = null;
			try
			{
                view = convertView ?? context.LayoutInflater.Inflate(Resource.Layout.OrganizationListItem, parent, false);
				if (view == null) return null;
                var menuItem = menuItems[position];
                // A null entry leaves the row as inflated or recycled, without setting its text.
                if (menuItem == null) return view;

                var nameTextView = view.FindViewById<TextView>(Resource.Id.NameText);
                var notesTextView = view.FindViewById<TextView>(Resource.Id.NotesText);

                nameTextView.SetText(menuItem.Text, TextView.BufferType.Normal);
                notesTextView.SetText(menuItem.ImageResource.ToString(), TextView.BufferType.Normal);
                
                if (view == null)
                    return null;

                    return view;
			}
			catch (System.Exception) 
			{
				// Any exception, such as a missing text view in the layout, returns the row as far
				// as it was built, or null if inflation failed.
				return view; 
			}
		}
    }
}
