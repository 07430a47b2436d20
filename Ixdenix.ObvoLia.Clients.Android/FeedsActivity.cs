/*
 * Shows a feed of suggested product offers, loaded a page at a time on pool threads, and opens a
 * product screen when a row is tapped. LoadFirstProducts gives the list a new empty adapter and
 * fetches the first page, and scrolling near the end fetches the next page. Rows reach the list
 * only through the repository's OnItemsReady event, whose handler appends them to the adapter
 * stored in the thread-static fetchAdapter, so each fetch here sets that field before calling the
 * repository. The nullable flags thereAreOtherItems and loadingInProgress decide whether a further
 * page may be fetched, and both the UI thread and pool threads write them. A search button sends
 * the typed terms as a provision request and reports the outcome in a dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Java.Lang;
using Ixdenix.Ccl.Http;
using Ixdenix.ObvoLia.BusinessLayer.Entities;


namespace Ixdenix.ObvoLia.Clients.Android
{
    [Activity(Label = "Obvolia", MainLauncher = true, Icon = "@drawable/icon")]
    public class FeedsActivity : BaseLayoutActivity
    {
        private readonly ICacheProvider cacheProvider;
        private readonly IGlobalInfo globalInfo;
        private readonly IImageLoader imageLoader;
        private readonly IProductOrganizationRepository productOrganizationRepository;
        private readonly IPager pager;
		    private readonly ILogger logger;
		    private readonly IProvisionRepository provisionRepository;
        private readonly IConnectionInfo connectionInfo;
        
        /// <summary>
        /// Null means not yet known, and the scroll check then treats it like true, so a page may
        /// still be fetched.
        /// </summary>
        private bool? thereAreOtherItems = null;
        /// <summary>
        /// Null is treated as not loading. It is true from the start of a fetch until its finally
        /// block runs.
        /// </summary>
        private bool? loadingInProgress = null;
        /// <summary>
        /// Rows per request. A reply with fewer rows than this ends paging.
        /// </summary>
        private const int pageSize = 20;
        // Repository events are raised on the thread that fetches; each fetch names here the adapter its rows go to.
        [ThreadStatic] private static FeedsListAdapter fetchAdapter;
        	

		    public FeedsActivity(ICacheProvider cacheProvider, IGlobalInfo globalInfo, IImageLoader imageLoader, 
			    IProductOrganizationRepository productOrganizationRepository, IPager pager, ILogger logger, IProvisionRepository provisionRepository,
          IConnectionInfo connectionInfo)
        {
          this.connectionInfo = connectionInfo;
			    this.provisionRepository = provisionRepository;
			    this.logger = logger;
            this.cacheProvider = cacheProvider;
            this.globalInfo = globalInfo;
            this.imageLoader = imageLoader;
            this.productOrganizationRepository = productOrganizationRepository;
            this.pager = pager;
        }


		    /// <summary>
		    /// Parameterless constructor that builds the default implementations, with a cache
		    /// lifetime of 1440 minutes (24 hours).
		    /// </summary>
		    public FeedsActivity() : this(new CacheProvider(TimeSpan.FromMinutes(1440)), new GlobalInfo(), 
			    new ImageLoader(), new ProductOrganizationRepository(), new Pager(), new Logger(), new ProvisionRepository(),
          new ConnectionInfo()) {

        }

	    
        /// <summary>
        /// Starts the home screen as a new task instead of calling the base method, so the activity
        /// is not finished and the app just moves to the background.
        /// </summary>
        public override void OnBackPressed()
        {
          Intent startMain = new Intent(Intent.ActionMain);
          startMain.AddCategory(Intent.CategoryHome);
          startMain.SetFlags(ActivityFlags.NewTask);
          StartActivity(startMain);          
        }   
        
        
		    protected override void OnCreateEmptyContent(Bundle savedInstanceState)
        {
	        SetContentView(Resource.Layout.FeedsActivity);
        }

		    /// <summary>
		    /// Hands the connectivity manager to the cache and connection helpers before any fetch,
		    /// attaches every handler, and only then loads the first page.
		    /// </summary>
		    protected override void OnCreateInitialized(Bundle savedInstanceState) {
          var cm = (ConnectivityManager)GetSystemService(ConnectivityService);
          cacheProvider.SetManager(cm);
          connectionInfo.SetManager(cm);
          EditText searchText = FindViewById<EditText>(Resource.Id.searchText);
          Button buttonSearch = FindViewById<Button>(Resource.Id.buttonSearch);
          

          
          ListView offersListView = FindViewById<ListView>(Resource.Id.offersListView);
          SwipeRefreshLayout refresher = FindViewById<SwipeRefreshLayout>(Resource.Id.refresher);
        
          TextView loader = FindViewById<TextView>(Resource.Id.loader);
          TextView emptyResult = FindViewById<TextView>(Resource.Id.emptyResult);
          
          refresher.Refresh += (s, e) => {
            // When online, the cached suggested-products entry is deleted so the reload fetches
            // fresh data. When offline, the entry is kept.
            if (connectionInfo.IsConnected()) {
              cacheProvider.DeleteBase("OwnerService.ProvisionSuggestedProductGetByOwner");
            }          
            this.LoadFirstProducts(() => {
              loader.Visibility = ViewStates.Visible;
            }, () => {
              loader.Visibility = ViewStates.Gone;
            }, () => {
              emptyResult.Visibility = ViewStates.Visible;
            }, () => {
              emptyResult.Visibility = ViewStates.Gone;
            });
            // Cleared as soon as the reload is queued, not when it finishes. The loader view shows
            // progress from then on.
            refresher.Refreshing = false;
          };
          
          
          offersListView.Scroll += (object sender, AbsListView.ScrollEventArgs e) => {
            // Pull-to-refresh works only while the first row is at the top. For example,
            // FirstVisibleItem 3 disables it.
            refresher.Enabled = (e.FirstVisibleItem > 0) ? false : true;
          };
          
          offersListView.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) => {
            Intent i = new Intent(this, typeof(ProductActivity));
            // The position indexes the adapter the list currently shows, and the id travels to
            // ProductActivity as a string extra.
            Guid? productOrganizationId = (offersListView.Adapter as FeedsListAdapter)[e.Position].ProductOrganizationId;
            i.PutExtra("productOrganizationId", productOrganizationId.ToString());
            StartActivity(i);
          };

          // Fetched items are not returned to the caller; they arrive here and are appended to
          // the adapter the fetch was started for, which no longer shows if the list was reloaded
          // meanwhile. This covers both the first page and later pages.
          this.productOrganizationRepository.OnItemsReady += (object sender, ItemsReadyEventArgs e) => {
            var itemsQueryList = e.Items.Select(poid => poid as OfferViewModel).ToList();
            // Read into a local on the raising thread, because on the UI thread the thread-static
            // field holds that thread's own value.
            var adapter = fetchAdapter;
            this.RunOnUiThread(() => {
              try {
                foreach (var itemQuery in itemsQueryList) {
                  adapter.Products.Add(itemQuery);
                }
                adapter.NotifyDataSetChanged();
              } catch (System.Exception ex) {
                this.logger.Error(ex.ToString());
              }
            });
            // Image pre-caching runs for every batch, including batches appended to an adapter
            // that is no longer shown.
            this.PreCacheImages(itemsQueryList);
          };
          
          offersListView.ScrollStateChanged += (object sender, AbsListView.ScrollStateChangedEventArgs e) => {
            int viewingPosition = e.View.LastVisiblePosition;
            int totalLoadedProducts = e.View.Adapter.Count;
            // Fires when the last visible row is within 10 rows of the end, more rows may exist
            // and no fetch is running. For example, with 20 rows loaded, last visible position 11
            // triggers a fetch (11 > 10).
            if (viewingPosition > totalLoadedProducts - 10 && (!thereAreOtherItems.HasValue || thereAreOtherItems.Value) && (!loadingInProgress.HasValue || !loadingInProgress.Value)) {
              loadingInProgress = true;
              var adapter = offersListView.Adapter as FeedsListAdapter;
              ThreadPool.QueueUserWorkItem(o => {
                // Must be set on this pool thread before GetSuggestedProducts, so the OnItemsReady
                // handler on this thread finds the adapter.
                fetchAdapter = adapter;
                // With 40 rows loaded, currentPage is 40 / 20 - 1 = 1, and page 2 is passed to the
                // pager for the index range.
                int currentPage = (totalLoadedProducts / pageSize) - 1;
                int startFromIndex = this.pager.GetStartFrom(currentPage + 1, pageSize);
                int endFromIndex = this.pager.GetEndIndex(currentPage + 1, pageSize);
                try {
                  GetPosition();
                  var details = this.productOrganizationRepository.GetSuggestedProducts(startFromIndex, endFromIndex);
                  // Updated only if the list still shows this adapter, so a page that returns
                  // after a reload cannot change the new list's flag.
                  this.RunOnUiThread(() => { if (offersListView.Adapter == adapter) thereAreOtherItems = details.Count >= pageSize; });
                } catch (OperationSecurityErrorException oe) {
                  // On a security error, both stored tokens are deleted and the login screen is
                  // started.
                  this.globalInfo.DeleteAppToken();
                  this.globalInfo.DeleteLoginToken();
                  StartActivity(typeof(LoginActivity));
                } catch (System.Exception exc) {
                  this.logger.Error(exc.ToString());
                } finally {
                  // Cleared on every outcome, so a later scroll can try again.
                  loadingInProgress = false;
                }
              });
            }
          };

          
          
          buttonSearch.Click += (object sender, EventArgs e) => {
            // With a connection, the keyboard is hidden and the trimmed text is sent on a pool
            // thread. Without one, an error dialog is shown at once.
            if (this.connectionInfo.IsConnected()) {
              InputMethodManager inputMethodManager = (InputMethodManager) GetSystemService(InputMethodService);
              inputMethodManager.HideSoftInputFromWindow(searchText.WindowToken, 0);
              var searchTerms = searchText.Text.Trim();

              ThreadPool.QueueUserWorkItem(o => {
                try {
                  this.provisionRepository.CreateProvision(searchTerms, ProvisionType.SearchProduct);
                  this.RunOnUiThread(() => {
                    try {
                      // The field is cleared only after the provision request succeeds, so on
                      // failure the user keeps the typed text.
                      searchText.Text = string.Empty;
                      AlertDialog.Builder builder = new AlertDialog.Builder(this);
                      builder.SetMessage("Fatto. Attendi gli aggiornamenti in seguito");
                      builder.SetPositiveButton("ok", (d, x) => {
                      });
                      builder.Show();
                    } catch (System.Exception et) {
                      this.logger.Error(et.ToString());
                    }
                  });
                } catch (System.Exception ex) {
                  // Any failure of the request is logged and reported in a dialog on the UI
                  // thread.
                  this.logger.Error(ex.ToString());
                  this.RunOnUiThread(() => {
                    try {
                      AlertDialog.Builder builder = new AlertDialog.Builder(this);
                      builder.SetMessage("Non posso aggiungere la ricerca. Nessuna connessione");
                      builder.SetPositiveButton("ok", (d, x) => {
                      });
                      builder.Show();
                    } catch (System.Exception et) {
                      this.logger.Error(et.ToString());
                    }
                  });
                }
              });
            } else {
              // When offline, the text is cleared and the dialog is shown without any request.
              searchText.Text = string.Empty;
              AlertDialog.Builder builder = new AlertDialog.Builder(this);
              builder.SetMessage("Non posso aggiungere la ricerca. Nessuna connessione");
              builder.SetPositiveButton("ok", (d, x) => {
              });
              builder.Show();
            }
          };

          // Runs last, after the OnItemsReady handler is attached, so the first page's rows have a
          // subscriber.
          LoadFirstProducts(() => {
            loader.Visibility = ViewStates.Visible;
          }, () => {
            loader.Visibility = ViewStates.Gone;
          }, () => {
            emptyResult.Visibility = ViewStates.Visible;
          }, () => {
            emptyResult.Visibility = ViewStates.Gone;
          });
        }
        
        /// <summary>
        /// Every callback is optional. The first two run on the calling thread, which is the UI
        /// thread for each caller here, and the rest are posted back with RunOnUiThread.
        /// </summary>
        private void LoadFirstProducts(Action onShowLoader = null, Action onHideLoader = null, Action onShowEmptyResult = null, Action onHideEmptyResult = null)
        {
          ListView offersListView = FindViewById<ListView>(Resource.Id.offersListView);
          // Each call installs a new empty adapter. Rows from a fetch still running go to the old
          // adapter and are never shown.
          offersListView.Adapter = new FeedsListAdapter(this, new List<OfferViewModel>());
          var adapter = offersListView.Adapter as FeedsListAdapter;
          // Set until the first page is in, so a scroll of the still empty list does not fetch it
          // again.
          loadingInProgress = true;
          if (onShowLoader != null) {
            onShowLoader();
          }

          if (onHideEmptyResult != null) {
            onHideEmptyResult();
          }
          
          

          
          ThreadPool.QueueUserWorkItem(o => {
            fetchAdapter = adapter;
            try {           
              // The first page is requested directly as indices 1 to pageSize, without the pager.
              var details = productOrganizationRepository.GetSuggestedProducts(1, pageSize);
              // A full page means more may exist. For example, 20 of 20 rows sets true, and 13
              // rows sets false.
              this.RunOnUiThread(() => { if (offersListView.Adapter == adapter) thereAreOtherItems = details.Count >= pageSize; });
                
              // The returned count only picks which views to show, because the rows themselves
              // arrive through OnItemsReady.
              if (details.Count == 0) {
                this.RunOnUiThread(() => {
                  if (onShowEmptyResult != null) {
                    onShowEmptyResult();
                  }
                  if (onHideLoader != null) {
                    onHideLoader();
                  }
                });
              } else {
                this.RunOnUiThread(() => {
                  try {
                    if (onHideLoader != null) {
                      onHideLoader();
                    }
                    if (onHideEmptyResult != null) {
                      onHideEmptyResult();
                    }
                  } catch (System.Exception ex) {
                    this.logger.Error(ex.ToString());
                  }
                });               
              }
            } catch (OperationSecurityErrorException e) {
              // As with paging, a security error clears both tokens and opens the login screen.
              this.globalInfo.DeleteAppToken();
              this.globalInfo.DeleteLoginToken();
              StartActivity(typeof(LoginActivity));
            } catch (System.Exception ex) {
              // Any other failure offers a retry, which looks the views up again and calls
              // LoadFirstProducts with the same four visibility callbacks.
              this.logger.Error(ex.ToString());
              this.RunOnUiThread(() => {
                try {
                  AlertDialog.Builder builder = new AlertDialog.Builder(this);
                  builder.SetMessage("Nessuna connessione.");
                  builder.SetPositiveButton("Riprovare", (d, x) => {
                    TextView loader = FindViewById<TextView>(Resource.Id.loader);
                    TextView emptyResult = FindViewById<TextView>(Resource.Id.emptyResult);
                    LoadFirstProducts(() => {
                      loader.Visibility = ViewStates.Visible;
                    }, () => {
                      loader.Visibility = ViewStates.Gone;
                    }, () => {
                      emptyResult.Visibility = ViewStates.Visible;
                    }, () => {
                      emptyResult.Visibility = ViewStates.Gone;
                    });
                  });
                  builder.Show();
                } catch(System.Exception exc) {
                  logger.Error(exc.ToString());
                }
              });
            } finally {
              // Runs whether the fetch succeeded or failed, so scrolling can fetch again after an
              // error.
              loadingInProgress = false;
            }
          });
        }
        
        /// <summary>
        /// Works on a pool thread with its own loader, repository and logger, so no handler
        /// attached in this activity sees these calls.
        /// </summary>
        private void PreCacheImages(List<OfferViewModel> products) {
          ThreadPool.QueueUserWorkItem(p => {
            var imageLoader = new ImageLoader();
            var productOrganizationRepository = new ProductOrganizationRepository();
            var logger = new Logger();
            foreach (var offerSingle in products) {
              try {
                var offerDetail = productOrganizationRepository.GetProduct(offerSingle.ProductOrganizationId);
                // Loads each product's first photo with its offsets. Any exception for one
                // product, including from the photo lookup, is logged and the loop moves to the
                // next product.
                imageLoader.Load(offerDetail.Item.Photos[0].FileId, offerDetail.Item.Photos[0].FileXOffset, offerDetail.Item.Photos[0].FileYOffset);
              } catch (System.Exception ex) {
                logger.Error(ex.ToString());
              }
            }
          });
        }
    }
}
