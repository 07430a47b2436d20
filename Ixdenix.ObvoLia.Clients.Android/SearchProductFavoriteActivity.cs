using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Net;
using Android.Graphics;

using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;




namespace Ixdenix.ObvoLia.Clients.Android {
	/// <summary>
	/// Paged, searchable list of the user's favourite products; tapping a row opens the product
	/// screen.
	/// </summary>
	[Activity (Label = "Obvolia", MainLauncher = false, Icon = "@drawable/icon")]
	public class SearchProductFavoriteActivity : BaseLayoutActivity {

		private readonly ICacheProvider cacheProvider;
		private readonly IGlobalInfo globalInfo;
		private IImageLoader imageLoader;
		private IProductOrganizationRepository searchProvider;
		private IPager pager;

		/// <summary>
		/// Null before the first page arrives; false during a load or after a short page; true
		/// while more pages may exist or after a failed page load.
		/// </summary>
		private bool? canLoadNewSet = null;
		private int pageSize = 10;
		/// <summary>
		/// The terms of the search that filled the list, null for the first load; scroll loads use
		/// them.
		/// </summary>
		private string searchTerms;

		// Repository events are raised on the thread that fetches; each fetch names here the adapter its rows go to.
		[ThreadStatic] private static OffersListAdapter fetchAdapter;

		public SearchProductFavoriteActivity (
			ICacheProvider cacheProvider, 
			IGlobalInfo globalInfo,
			IImageLoader imageLoader, 
			IProductOrganizationRepository searchProvider,
			IPager pager) {

			this.cacheProvider = cacheProvider;
			this.globalInfo = globalInfo;
			this.imageLoader = imageLoader;
			this.searchProvider = searchProvider;
			this.pager = pager;
		}


		public SearchProductFavoriteActivity ()
				: this(
				new CacheProvider(TimeSpan.FromMinutes(1440)),
				new GlobalInfo(),
				new ImageLoader(),
				new ProductOrganizationRepository(),
				new Pager()) {

		}

        /// <summary>
        /// Back is swallowed, so this screen cannot be left with the back key.
        /// </summary>
        public override void OnBackPressed()
        {
            // prevent from going back //
        }//fine metodo 


		protected override void OnCreate (Bundle savedInstanceState) {
			base.OnCreate (savedInstanceState);

			if (this.globalInfo.GetUserToken() == null) {
				this.StartActivity(typeof(LoginActivity));
				return;
			}

			ConnectivityManager manager = (ConnectivityManager)this.GetSystemService(Context.ConnectivityService);
			// The cache provider gets the connectivity manager before any repository call runs.
			this.cacheProvider.SetManager(manager);

			base.SetContentView (Resource.Layout.productsfavorite_list);

            //Inizio view
			EditText textSearch = this.FindViewById<EditText>(Resource.Id.text_search);
			Button findButton = this.FindViewById<Button>(Resource.Id.search_button);
			ListView productListView = this.FindViewById<ListView>(Resource.Id.products_list);
            productListView.ItemClick += (sender, e) =>
            {
                Intent intent = new Intent(this, typeof(ProductActivity));
                Guid? productOrganizationId = (productListView.Adapter as OffersListAdapter)[e.Position].ProductOrganizationId;
                intent.PutExtra("productOrganizationId", productOrganizationId.ToString());
                this.StartActivity(intent);
            };//fine ItemClick

			OffersListAdapter productListAdapter = new OffersListAdapter(this, new List<OfferViewModel>());
			productListView.Adapter = productListAdapter;

            // Items may arrive off the UI thread: the image is pre-cached in the background and
            // the adapter of the fetch that raised them is updated only on the UI thread.
            this.searchProvider.OnItemReady += (object sender, ItemReadyEventArgs e) => {
				OfferViewModel item = e.Item as OfferViewModel;
				OffersListAdapter adapter = fetchAdapter;
                
				this.PreCacheImages(item);


                this.RunOnUiThread(() => {
					adapter.Products.Add(item);
					adapter.NotifyDataSetChanged();
				});
			};

			productListView.ScrollStateChanged += (object sender, AbsListView.ScrollStateChangedEventArgs e) => {
				int lastVisiblePosition = e.View.LastVisiblePosition;
				int totalLoadedProducts = e.View.Adapter.Count;
				OffersListAdapter adapter = e.View.Adapter as OffersListAdapter;
				string searchTerms = this.searchTerms;

				// last visible + pageSize/4 > totalLoadedProducts
				//  ==>  last visible > totalLoadedProducts - pageSize/4
				if (lastVisiblePosition > totalLoadedProducts - this.pageSize / 4 &&
				   (this.canLoadNewSet == null || this.canLoadNewSet == true)) {

					// Cleared before the worker starts so further scroll events cannot queue the
					// same page twice.
					this.canLoadNewSet = false;

					ThreadPool.QueueUserWorkItem((o) => {
						fetchAdapter = adapter;
						// With 20 items loaded and pageSize 10 the last full page is 1, so page 2
						// is requested next.
						int lastLoadedPageNumber = totalLoadedProducts / this.pageSize - 1;
						int startFrom = this.pager.GetStartFrom(lastLoadedPageNumber + 1, this.pageSize);
						int lastIndex = this.pager.GetEndIndex(lastLoadedPageNumber + 1, this.pageSize);

					try{
							// Scroll loads reuse the terms of the last search, so later pages follow
							// the last search.
							IList<OfferViewModel> products = this.searchProvider.GetProductsFavorite(searchTerms, startFrom, lastIndex);


							this.RunOnUiThread(() => {
								if (productListView.Adapter == adapter) {
									this.canLoadNewSet = (products.Count >= this.pageSize);
								}
							});

						} catch (ApiEmptyResult ex) {
							// A failed load lets a later scroll ask for the page again.
							this.RunOnUiThread(() => {
								if (productListView.Adapter == adapter) {
									this.canLoadNewSet = true;
								}
							});
							this.ShowFetchFailed();
						}
					});
				}

			};

			// The first page is loaded with no search terms, which requests all favourites.
			ThreadPool.QueueUserWorkItem((o) => {
				fetchAdapter = productListAdapter;
				try {
					IList<OfferViewModel> products = this.searchProvider.GetProductsFavorite(null, 1, this.pageSize);

					this.RunOnUiThread(() => {
						if (productListView.Adapter == productListAdapter) {
							this.canLoadNewSet = (products.Count >= this.pageSize);
						}
					});
					
				} catch (ApiEmptyResult ex) {
					this.ShowFetchFailed();
				}
			});

			ProgressDialog progressDialog = null;
			// A new search replaces the adapter with an empty one so results from the earlier
			// query are dropped before the new items arrive.
			findButton.Click += (object sender, EventArgs e) => {
				string searchTerms = textSearch.Text;

				try {
					InputMethodManager inputManager = (InputMethodManager)this.GetSystemService(Context.InputMethodService);
					inputManager.HideSoftInputFromWindow(textSearch.WindowToken, HideSoftInputFlags.None);

					progressDialog = ProgressDialog.Show(this, "Attendi...", "Cerchiamo i prodoti...", true);

					OffersListAdapter searchAdapter = new OffersListAdapter(this, new List<OfferViewModel>());
					productListView.Adapter = searchAdapter;
					this.searchTerms = searchTerms;

					ThreadPool.QueueUserWorkItem((o) => {
						fetchAdapter = searchAdapter;
						try {
							IList<OfferViewModel> products = this.searchProvider.GetProductsFavorite(searchTerms, 1, this.pageSize);

							this.RunOnUiThread(() => {
								if (productListView.Adapter == searchAdapter) {
									this.canLoadNewSet = (products.Count >= this.pageSize);
								}
							});

						} catch (ApiEmptyResult ex) {
							this.ShowFetchFailed();
						}

						// The progress dialog is dismissed on the UI thread once the query ends,
						// whether or not it returned results.
						this.RunOnUiThread(() => {
							if (progressDialog != null) {
								progressDialog.Dismiss();
							}	
						});
					});

				} catch (ApiEmptyResult ex) {
					if (progressDialog != null) {
						progressDialog.Dismiss();
					}						
					AlertDialog.Builder builder = new AlertDialog.Builder(this);

					builder.SetMessage("Non va internet. Riprovare piu' tardi");
					builder.SetPositiveButton("Ok", (d, x) => { return; });

					builder.Show();
				}

			};//fine findButton.Click

		}//fine metodo OnCreate


		/// <summary>
		/// Loads each item's first photo into the image loader on a worker thread; items with no
		/// photos are skipped.
		/// </summary>
		private void PreCacheImages (OfferViewModel product) {
			ThreadPool.QueueUserWorkItem ((p) => {
				if (product == null || product.Item.Photos == null || product.Item.Photos.Count == 0) {
					return;
				}
				this.imageLoader.Load (product.Item.Photos[0].FileId,
					product.Item.Photos[0].FileXOffset,
					product.Item.Photos[0].FileYOffset);

			});
		}
	}
}
