/*
 * Shows one purchase, chosen by the "purchaseId" intent extra, once a user token exists; otherwise
 * it opens the login screen. The purchase is fetched synchronously in OnCreate, and its
 * description and total price are written into two text views.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Net;
using Android.Graphics;

using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;


namespace Ixdenix.ObvoLia.Clients.Android {
	[Activity (Label = "Obvolia.com")]
	public class PurchaseActivity : BaseLayoutActivity {

		private readonly ICacheProvider cacheProvider;
		private readonly IGlobalInfo globalInfo;
		private IImageLoader imageLoader;
		private IPurchaseRepository purchaseRepository;
		private IPager pager;

		public PurchaseActivity(
			ICacheProvider cacheProvider, 
			IGlobalInfo globalInfo,
			IImageLoader imageLoader, 
			IPurchaseRepository purchaseRepository) {

			this.cacheProvider = cacheProvider;
			this.globalInfo = globalInfo;
			this.imageLoader = imageLoader;
			this.purchaseRepository = purchaseRepository;
		}

		/// <summary>
		/// Builds concrete implementations; a cache lifetime of 1440 minutes is one day.
		/// </summary>
		public PurchaseActivity()
				: this(
				new CacheProvider(TimeSpan.FromMinutes(1440)),
				new GlobalInfo(),
				new ImageLoader(),
			new PurchaseRepository()) {
		}

		protected override void OnCreateEmptyContent (Bundle savedInstanceState) {
			this.SetContentView (Resource.Layout.Purchase);
		}

		protected override void OnCreate (Bundle bundle) {
			base.OnCreate (bundle);

			if (this.globalInfo.GetUserToken() == null) {
				this.StartActivity (typeof(LoginActivity));
				return;
			}
			// Guid.Parse throws when the extra is missing or is not a GUID.
			Guid purchaseId = Guid.Parse (this.Intent.GetStringExtra ("purchaseId"));
			// This call runs on the UI thread, so OnCreate does not return until it does.
			var purchase = this.purchaseRepository.GetPurchaseById (purchaseId);
			var nameTxt = this.FindViewById<TextView> (Resource.Id.product_name);
			var totalDesc = this.FindViewById<TextView> (Resource.Id.total_desc);
			var productImg = this.FindViewById<ImageView> (Resource.Id.product_image);

			// A purchase the service has no result for comes back as an empty model; the screen
			// then stays blank.
			if (purchase.Purchase == null) {
				return;
			}
			// The product_name view receives the description text, and the total_desc view
			// receives the price, formatted by ToString in the current culture.
			nameTxt.SetText (purchase.Purchase.TotalDesc, TextView.BufferType.Normal);
			totalDesc.SetText (purchase.Purchase.TotalPrice.ToString(), TextView.BufferType.Normal);
		}
			

	}
}
