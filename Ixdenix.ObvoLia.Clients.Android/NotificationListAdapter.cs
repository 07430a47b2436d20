/*
 * Supplies notification rows to a ListView by inflating or reusing a Notification layout and
 * filling it with the header and formatted delivery date. The adapter keeps the caller's list by
 * reference, so code that adds items to Notifications and then calls NotifyDataSetChanged makes
 * the new rows appear. Errors while filling a row are logged, and the row is returned as far as it
 * got.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Ixdenix.ObvoLia.ServiceLayer.Contract;

namespace Ixdenix.ObvoLia.Clients.Android
{
	public class NotificationListAdapter : BaseAdapter<NotificationViewModel> 
	{ 
	    Activity context; 
        private ICacheProvider cacheProvider;
        private IGlobalInfo globalInfo;
        private INotificationFormatter formatter;
        private ILogger logger;


        /// <summary>
        /// Builds the adapter with a new GlobalInfo, a five-minute cache, a NotificationFormatter
        /// and a Logger.
        /// </summary>
        public NotificationListAdapter(Activity context, System.Collections.Generic.IList<NotificationViewModel> notifications)
            :this  (globalInfo:new GlobalInfo(), 
                    cacheProvider:new CacheProvider(System.TimeSpan.FromMinutes(5)),
                    formatter:new NotificationFormatter(),
                    logger:new Logger(),
                    context:context,
                    notifications:notifications
                )
		{ 
		}

        private System.Collections.Generic.IList<NotificationViewModel> notifications = new List<NotificationViewModel>();
      
        public NotificationListAdapter(IGlobalInfo globalInfo,
                                        ICacheProvider cacheProvider,
                                        INotificationFormatter formatter,
                                        ILogger logger,
                                        Activity context, 
                                        System.Collections.Generic.IList<NotificationViewModel> notifications)
		{ 
            this.logger = logger;
            this.formatter = formatter;
            this.context = context;
            // The list is stored, not copied, so later additions by the caller become visible on
            // the next refresh.
            this.notifications = notifications; 
            this.globalInfo = globalInfo;
            this.cacheProvider = cacheProvider;
		}

        public IList<NotificationViewModel> Notifications
        {
            get { return notifications ; }
            // Replacing the list does not refresh the view by itself; NotifyDataSetChanged is
            // still needed.
            set { notifications=value; }
        }

        public override NotificationViewModel this[int index]
        { 
			get { return notifications[index]; } 
		}

		public override long GetItemId (int position) 
		{ 
			// The id is the position, so it changes whenever items before a row are inserted or
			// removed.
			return position; 
		}

		public override int Count 
		{ 
			get {
                return notifications.Count;
			} 
		}

        public override global::Android.Views.View GetView(int position, global::Android.Views.View convertView, global::Android.Views.ViewGroup parent)
        {
            // convertView is a recycled row when Android provides one; the as cast yields null if
            // the layout root is not a LinearLayout.
            var view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.Notification, parent, false)) as LinearLayout;

            try 
            {
                if (view==null)
                    throw new Exception("View is null. Check if is liner layout");

                var notification = this.notifications[position];
                // A null item returns the view untouched, so a recycled view keeps the text of the
                // row it last showed.
                if (notification==null)
                    return view;
        
                var header = view.FindViewById<TextView>(Resource.Id.header);
                var date = view.FindViewById<TextView>(Resource.Id.date);

                header.SetText(notification.Notification.Header, TextView.BufferType.Normal);
                // The formatter turns the delivery date into the displayed text.
                date.SetText(formatter.Format(notification.Notification.NotificationDeliveryDate), TextView.BufferType.Normal);
                 
                if (view != null)
                {
                    return view;
                } else 
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // After logging, the view is returned even if it is null or only partly filled.
                logger.Error(ex.ToString());
                return view;
            }
        }
    }
}
