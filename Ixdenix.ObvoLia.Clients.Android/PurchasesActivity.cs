/*
 * Lists the user's purchases from the last twelve months in pages and loads more as the list is
 * scrolled near its end. Pages are requested on pool threads. Their rows arrive through the
 * repository's OnItemReady event and are appended on the UI thread. The returned list only decides
 * whether another page may exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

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
	[Activity (Label = "Obvolia", MainLauncher = false, Icon = "@drawable/icon")]
	public class PurchasesActivity : BaseLayoutActivity {

		private readonly ICacheProvider cacheProvider;
		private readonly IGlobalInfo globalInfo;
		private IImageLoader imageLoader;
		private IPurchaseRepository purchaseRepository;
		private IPager pager;
		/// <summary>
		/// This is null before any page has answered or after the first page failed. It is false
		/// while a load runs or after a short page, and true while more pages may exist or after a
		/// later page failed. Loads start only when it is null or true.
		/// </summary>
		private bool? canLoadNewSet = null;
		private int pageSize = 10;

		public PurchasesActivity (
			ICacheProvider cacheProvider, 
			IGlobalInfo globalInfo,
			IImageLoader imageLoader, 
			IPurchaseRepository purchaseRepository,
			IPager pager) {

			this.cacheProvider = cacheProvider;
			this.globalInfo = globalInfo;
			this.imageLoader = imageLoader;
			this.purchaseRepository = purchaseRepository;
			this.pager = pager;
		}

		public PurchasesActivity ()
				: this(
				new CacheProvider(TimeSpan.FromMinutes(1440)),
				new GlobalInfo(),
				new ImageLoader(),
				new PurchaseRepository(),
				new Pager()) {

		}


		public override void OnBackPressed () {
			// prevent from going back //
		}

		protected override void OnCreateEmptyContent (Bundle savedInstanceState) {
			this.SetContentView (Resource.Layout.Purchases);
		}

		protected override void OnCreate (Bundle savedInstanceState) {
			base.OnCreate (savedInstanceState);

			if (this.globalInfo.GetUserToken() == null) {
				this.StartActivity (typeof(LoginActivity));
				return;
			}

			ConnectivityManager manager = (ConnectivityManager)this.GetSystemService (Context.ConnectivityService);
			this.cacheProvider.SetManager (manager);

			// Both bounds are UTC midnights, running from twelve months back up to tomorrow so
			// that today's purchases fall inside. The closures capture them, so every page uses
			// the same window.
			DateTime dateFrom = DateTime.UtcNow.AddMonths (-12).Date;
			DateTime dateTo = DateTime.UtcNow.AddDays (1).Date;

			EditText textSearch = this.FindViewById<EditText>(Resource.Id.text_search);
			ListView productListView = this.FindViewById<ListView>(Resource.Id.productListView);
			productListView.ItemClick += (sender, e) => {
				Intent intent = new Intent(this, typeof(PurchaseActivity));
				Guid? purchaseId = (productListView.Adapter as PurchaseListAdapter)[e.Position].PurchaseId;
				intent.PutExtra("purchaseId", purchaseId.ToString());
				this.StartActivity(intent);
			};

			PurchaseListAdapter purchaseListAdapter = new PurchaseListAdapter(
				this,
				new List<PurchaseViewModel>()
				);
			
			productListView.Adapter = purchaseListAdapter;
			// Rows are appended only here; the handler switches to the UI thread because the
			// adapter and list view may only be changed there.
			this.purchaseRepository.OnItemReady += (object sender, ItemReadyEventArgs e) => {
				PurchaseViewModel item = e.Item as PurchaseViewModel;

				this.RunOnUiThread(() => {
					PurchaseListAdapter adapter = productListView.Adapter as PurchaseListAdapter;
					adapter.Purchases.Add(item);
					adapter.NotifyDataSetChanged();
				});
			};

			productListView.ScrollStateChanged += (object sender, AbsListView.ScrollStateChangedEventArgs e) => {
				int lastVisiblePosition = e.View.LastVisiblePosition;
				// With pageSize 10, pageSize / 4 is 2 in integer division, so with 10 rows loaded
				// a load starts once position 9, the last row, is visible.
				int totalLoadedPurchases = e.View.Adapter.Count;

				// last visible + pageSize/4 > totalLoadedPurchases
				//  ==>  last visible > totalLoadedPurchases - pageSize/4
				if (lastVisiblePosition > totalLoadedPurchases - this.pageSize / 4 &&
				    (this.canLoadNewSet == null || this.canLoadNewSet == true)) {

					this.canLoadNewSet = false;

					ThreadPool.QueueUserWorkItem((o) => {
						// With pageSize 10 and 23 rows loaded, 23 / 10 - 1 gives 1, so page 2 is
						// requested; with 10 rows loaded, page 1 is requested.
						int lastLoadedPageNumber = totalLoadedPurchases / this.pageSize - 1;
						int startFrom = this.pager.GetStartFrom(lastLoadedPageNumber + 1, this.pageSize);
						int lastIndex = this.pager.GetEndIndex(lastLoadedPageNumber + 1, this.pageSize);


						try {
							List<PurchaseViewModel> purchases = this.purchaseRepository.GetPurchases(dateFrom, dateTo, startFrom, lastIndex);
							


							// A page shorter than pageSize is taken as the last one, so further
							// scrolling loads nothing.
							this.canLoadNewSet = (purchases.Count >= this.pageSize);

						} catch (ApiEmptyResult ex) {
							// A failed page is asked for again on the next scroll.
							this.canLoadNewSet = true;
						}
					});
				}
			};

			// Loads the first page, starting at index 1, in the background when the screen opens; no
			// scroll loads it again meanwhile.
			this.canLoadNewSet = false;
			ThreadPool.QueueUserWorkItem ((o) => {
				try {
					List<PurchaseViewModel> purchases = this.purchaseRepository.GetPurchases(dateFrom, dateTo, 1, this.pageSize);

					this.canLoadNewSet = (purchases.Count >= this.pageSize);
					
				} catch (ApiEmptyResult ex) {
					// Null still lets a scroll retry, which then requests the page computed from
					// the rows loaded so far.
					this.canLoadNewSet = null;
				}
			});


		}
	}
}
