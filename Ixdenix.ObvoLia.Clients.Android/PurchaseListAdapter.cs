/*
 * List adapter that binds each PurchaseViewModel to a PurchaseListItem row, showing the purchase's
 * total description and total price. Rows come from the purchases list given at construction or
 * set through Purchases. The list view is not notified when that list is replaced. Views are
 * recycled through convertView when Android supplies one.
 */
using System;
using Android.App;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using Ixdenix.Api.ServiceLayer.Sdk;
using Ixdenix.ObvoLia.ServiceLayer.Sdk;

namespace Ixdenix.ObvoLia.Clients.Android
{
    public class PurchaseListAdapter : BaseAdapter<PurchaseViewModel>
    {
        Activity context;
        ICacheProvider cacheProvider;
        IGlobalInfo globalInfo;
        IPurchaseRepository purchaseRepository;

        /// <summary>
        /// Builds default dependencies, including a cache provider with a five-minute lifetime,
        /// then delegates to the full constructor.
        /// </summary>
        public PurchaseListAdapter(Activity context, IList<PurchaseViewModel> purchases)
            : this(new GlobalInfo(), new CacheProvider(TimeSpan.FromMinutes(5)), new PurchaseRepository(), context, purchases) {
        }
                
        public IList<PurchaseViewModel> Purchases
        {
            get { return this.purchases; }
            set { this.purchases = value; }
        }

        IList<PurchaseViewModel> purchases = new List<PurchaseViewModel>();

        public PurchaseListAdapter(IGlobalInfo globalInfo, ICacheProvider cacheProvider, IPurchaseRepository purchaseRepository, Activity context, IList<PurchaseViewModel> purchases)
            : base() {
            this.context = context;
            this.purchases = purchases;
            this.globalInfo = globalInfo;
            this.cacheProvider = cacheProvider;
            this.purchaseRepository = purchaseRepository;
        }

        public override PurchaseViewModel this[int index]
        {
            get { return this.purchases[index];}
        }

        /// <summary>
        /// The position doubles as the item ID, so IDs follow list order and change when items are
        /// inserted or removed.
        /// </summary>
        public override long GetItemId (int position)
        {
            return position;
        }

        public override int Count
        {
            get { return this.purchases.Count;}
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = null;
            try
            {
                // The row is inflated against the parent for layout parameters, but not attached,
                // because the list view adds it itself.
                view = convertView ?? this.context.LayoutInflater.Inflate(Resource.Layout.PurchaseListItem, parent, false);

                if (view == null) 
                {
                    return null;
                }

                // Get the entities for the given position
                PurchaseViewModel model = purchases[position];

                // A null model returns the view without binding. A recycled convertView therefore
                // keeps the text of the row it last showed.
                if (model == null) 
                {
                    return view;
                }

                // Get the controlers and display the data
                TextView nameView = view.FindViewById<TextView>(Resource.Id.purchase_name);
                TextView priceView = view.FindViewById<TextView>(Resource.Id.purchase_price);

                nameView.SetText(model.Purchase.TotalDesc, TextView.BufferType.Normal);
                priceView.SetText(model.Purchase.TotalPrice.ToString(), TextView.BufferType.Normal);

                if (view == null)
                {
                    return null;
                }
           
                return view;
            }
             catch (Exception)
            {
               
                // Any exception while binding returns whatever view was obtained, possibly partly
                // filled or null if inflation itself failed.
                return view;
            }

        }
    }
}
