/*
 * Shows a scrollable list of offers with swipe-to-refresh, a search box and paging that continues
 * as the user scrolls. LoadFirstProducts and SearchProducts each install a fresh adapter and
 * request the first page on a pool thread. The scroll handler requests further pages. The
 * repository's OnItemsReady event then appends each batch to the adapter its fetch was started
 * for. Fetch state is shared through four fields: searchTerms, loadingInProgress,
 * thereAreOtherItems and the thread-static fetchAdapter. Each batch is also handed to
 * PreCacheImages, which fetches every product's detail and loads its first photo in the
 * background.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Views;
using Ixdenix.Ccl.Http;
using Android.Net;
using Android.Views.InputMethods;
using Android.Support.V4.Widget;

namespace Ixdenix.ObvoLia.Clients.Android
{
    /// <summary>
    /// Registered as an activity but not as the launcher entry, so it is reached from other
    /// activities.
    /// </summary>
    [Activity(Label = "Obvolia", MainLauncher = false, Icon = "@drawable/icon")]
    public class OffersActivity : BaseLayoutActivity
    {
        private ICacheProvider cacheProvider;
        private IGlobalInfo globalInfo;
        private IImageLoader imageLoader;
        private IProductOrganizationRepository productOrganizationRepository;
        private IPager pager;
        private ILogger logger;
        private IProvisionRepository provisionRepository;
        private IConnectionInfo connectionInfo;
        /// <summary>
        /// Null until a first page has answered. It becomes false once a page returns fewer than
        /// pageSize rows, which stops scroll paging until a new list's first page sets it again.
        /// </summary>
        private bool? thereAreOtherItems;
        /// <summary>
        /// Null and false both let the scroll handler fetch. True blocks it while a fetch for the
        /// list is queued or running.
        /// </summary>
        private bool? loadingInProgress;
        /// <summary>
        /// Used as the requested page length and as the full-page threshold: 20 rows returned means
        /// more may follow, while 19 ends paging.
        /// </summary>
        private const int pageSize = 20;
        // Terms of the search that filled the list; null for the unfiltered list.
        private string searchTerms;
        // Repository events are raised on the thread that fetches; each fetch names here the adapter its rows go to.
        [ThreadStatic] private static OffersListAdapter fetchAdapter;

        /// <summary>
        /// Stores the collaborators. The parameterless constructor below supplies default
        /// instances, because the platform creates activities through that constructor.
        /// </summary>
        public OffersActivity(
                ICacheProvider cacheProvider,
                IGlobalInfo globalInfo,
                IImageLoader imageLoader,
                IProductOrganizationRepository productOrganizationRepository,
                IPager pager,
                ILogger logger,
                IProvisionRepository provisionRepository,
                IConnectionInfo connectionInfo
        )
        {
            this.connectionInfo = connectionInfo;
            this.provisionRepository = provisionRepository;
            this.logger = logger;
            this.cacheProvider   = cacheProvider;
            this.globalInfo      = globalInfo;
            this.imageLoader     = imageLoader;
            this.productOrganizationRepository = productOrganizationRepository;
            this.pager = pager;
        }

        /// <summary>
        /// The cache gets a lifetime of 1440 minutes, that is 24 hours.
        /// </summary>
        public OffersActivity()
            : this(
                cacheProvider: new CacheProvider(TimeSpan.FromMinutes(1440)),
                globalInfo: new GlobalInfo(),
                imageLoader: new ImageLoader(),
                productOrganizationRepository: new ProductOrganizationRepository(),
                pager: new Pager(),
                logger: new Logger(),
                provisionRepository: new ProvisionRepository(),
                connectionInfo: new ConnectionInfo()
            )
        {
            
        }
        
        /// <summary>
        /// Starts the home screen as a new task and skips the base handler, so Back puts the app in
        /// the background instead of finishing this activity.
        /// </summary>
        public override void OnBackPressed()
        {
            var intent = new Intent(Intent.ActionMain);
            intent.AddCategory(Intent.CategoryHome);
            intent.SetFlags(ActivityFlags.NewTask);
            StartActivity(intent);
        }

        /// <summary>
        /// OnCreateInitialized looks up its views by id in this layout, so the ids used there must
        /// exist in it.
        /// </summary>
        protected override void OnCreateEmptyContent(Bundle savedInstanceState)
        {
            SetContentView(Resource.Layout.Offers);
        }

        protected override void OnCreateInitialized(Bundle savedInstanceState)
        {
            // The same connectivity manager goes to the cache and to connectionInfo. The refresh
            // handler's IsConnected check relies on the latter having it.
            var manager = GetSystemService(Context.ConnectivityService).JavaCast<ConnectivityManager>();
            cacheProvider.SetManager(manager);
            connectionInfo.SetManager(manager);
            var searchText     = this.FindViewById<EditText>(Resource.Id.offersSearchText);
            var searchButton   = this.FindViewById<Button>(Resource.Id.offersSearchButton);
            var offersListView = this.FindViewById<ListView>(Resource.Id.offersListView);
            var refresher      = this.FindViewById<SwipeRefreshLayout>(Resource.Id.refresher);
            var loader         = this.FindViewById<TextView>(Resource.Id.offersLoader);
            var emptyResult    = this.FindViewById<TextView>(Resource.Id.offersEmptyResult);
            
            refresher.Refresh += (s, e) => {
                if (connectionInfo.IsConnected())
                {
                    // The cached offers list is cleared only when online. An offline refresh can
                    // then still be served from the cache instead of ending up empty.
                    cacheProvider.DeleteBase("OwnerService.ProductGetByPosition");
                }
                // LoadFirstProducts resets searchTerms to null, so the box is cleared to match the
                // unfiltered list it is about to show.
                searchText.Text = String.Empty;
                LoadFirstProducts(
                        onShowLoader: () => loader.Visibility = ViewStates.Visible,
                        onHideLoader: () => loader.Visibility = ViewStates.Gone,
                        onShowEmptyResult: () => emptyResult.Visibility = ViewStates.Visible,
                        onHideEmptyResult: () => emptyResult.Visibility = ViewStates.Gone
                );
                // LoadFirstProducts only queues the fetch and returns, so the swipe spinner stops
                // at once and the loader text view shows progress instead.
                refresher.Refreshing = false;
            };
            offersListView.Scroll += (object sender, AbsListView.ScrollEventArgs e) =>
            {
                // Pull-to-refresh is enabled only when the first row is at the top. Further down,
                // a downward swipe scrolls the list instead of refreshing it.
                refresher.Enabled = e.FirstVisibleItem <= 0;
            };
            offersListView.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
            {
                var intent = new Intent(this, typeof(ProductActivity));
                // The adapter currently shown, so the position maps to the row the user tapped
                // even after a search replaced the list.
                var adapter = offersListView.Adapter as OffersListAdapter;
                intent.PutExtra("productOrganizationId", adapter[e.Position].ProductOrganizationId.ToString());
                StartActivity(intent);
            };
            // Receives every batch the repository reports, whether it comes from a first page, a
            // search or a later page.
            productOrganizationRepository.OnItemsReady += (object sender, ItemsReadyEventArgs e) =>
            {
                // The as cast turns any item that is not an OfferViewModel into null, which is
                // then added as a row.
                var itemsQueryList = e.Items.Select(poid => poid as OfferViewModel).ToList();
                // Read here, on the thread that raised the event, because each thread has its own
                // copy of a thread-static field. Inside the UI lambda the UI thread's copy would
                // be read instead.
                var adapter = fetchAdapter;
                RunOnUiThread(() =>
                {
                    try
                    {
                        // Rows are appended to the adapter their fetch was started for, which no
                        // longer shows if a search or refresh replaced it meanwhile.
                        foreach (var item in itemsQueryList)
                        {
                            adapter.Products.Add(item);
                        }
                        adapter.NotifyDataSetChanged();
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex.ToString());
                    }
                });
                // Runs for each batch, including batches that went to an adapter that has since
                // been replaced.
                PreCacheImages(
                    products: itemsQueryList
                );
            };
            offersListView.ScrollStateChanged += (sender, e) =>
            {
                // Loads more when fewer than ten rows remain below the last visible one. With 20
                // rows loaded, this fires once the last visible position is 11 or more.
                var lastVisiblePosition = e.View.LastVisiblePosition;
                var totalLoadedProducts = e.View.Adapter.Count;
                if (lastVisiblePosition > (totalLoadedProducts - 10)
                        && (!thereAreOtherItems.HasValue || thereAreOtherItems.Value)
                        && (!loadingInProgress.HasValue || !loadingInProgress.Value))
                {
                    // Set on the UI thread before queueing, so scroll events arriving before the
                    // worker starts cannot queue a second fetch.
                    loadingInProgress = true;
                    var adapter = offersListView.Adapter as OffersListAdapter;
                    var terms = searchTerms;
                    ThreadPool.QueueUserWorkItem(o => {
                        // Named on the worker thread itself, so that the OnItemsReady handler,
                        // raised on this thread during GetProducts, sends the rows to this
                        // adapter.
                        fetchAdapter = adapter;
                        // With 20 rows loaded, page is 0 and the pager is asked for page 1. With
                        // 40 rows it is asked for page 2. Integer division means 25 rows also
                        // gives page 1.
                        var page = (totalLoadedProducts / pageSize) - 1;
                        var start = pager.GetStartFrom(page + 1, pageSize);
                        var end   = pager.GetEndIndex(page + 1, pageSize);
                        try
                        {
                            // The terms of the search that filled the list, read before queueing,
                            // not the text the box holds now.
                            var position = GetPosition();
                            // The returned list is used only for its count. The rows reach the
                            // list through OnItemsReady.
                            var items = productOrganizationRepository.GetProducts(
                                        searchTerms: terms,
                                        start: start,
                                        end: end,
                                        positionLat: position.Lat,
                                        positionLng: position.Lng
                            );
                            // Applied only if the list was not replaced meanwhile, so a late
                            // answer for an old list cannot stop or restart paging of the new one.
                            RunOnUiThread(() => { if (offersListView.Adapter == adapter) thereAreOtherItems = items.Count >= pageSize; });
                        }
                        catch (Ixdenix.Ccl.Http.OperationSecurityErrorException)
                        {
                            // Both tokens are removed before the login screen is opened.
                            globalInfo.DeleteAppToken();
                            globalInfo.DeleteLoginToken();
                            StartActivity(typeof(LoginActivity));
                        }
                        catch (Exception ex)
                        {
                            logger.Error(ex.ToString());
                        }
                        finally
                        {
                            // Cleared whatever the outcome, so a failed page does not block later
                            // scroll fetches.
                            loadingInProgress = false;
                        }
                    });
                }
            };
            searchButton.Click += delegate {
                // Hides the soft keyboard so the results are not covered.
                var imm = GetSystemService(Context.InputMethodService) as InputMethodManager;
                imm.HideSoftInputFromWindow(searchText.WindowToken, HideSoftInputFlags.None);
                // This local shadows the field. SearchProducts stores it into the field for the
                // scroll handler's later pages.
                var searchTerms = searchText.Text.Trim();
                // Records the search as an Offer provision on a pool thread. A failure there is
                // only logged, and the search below proceeds regardless.
                ThreadPool.QueueUserWorkItem(o => {
                    try
                    {
                        provisionRepository.CreateProvision(
                            payload: searchTerms,
                            type: BusinessLayer.Entities.ProvisionType.Offer
                        );
                    } catch (Exception ex) {
                        logger.Error(ex.ToString());
                    }
                });
                SearchProducts(
                        searchTerms: searchTerms,
                        offersListView: offersListView,
                        onShowLoader: () => loader.Visibility = ViewStates.Visible,
                        onHideLoader: () => loader.Visibility = ViewStates.Gone,
                        onShowEmptyResult: () => emptyResult.Visibility = ViewStates.Visible,
                        onHideEmptyResult: () => emptyResult.Visibility = ViewStates.Gone
                );
            };
            LoadFirstProducts(
                    onShowLoader: () => loader.Visibility = ViewStates.Visible,
                    onHideLoader: () => loader.Visibility = ViewStates.Gone,
                    onShowEmptyResult: () => emptyResult.Visibility = ViewStates.Visible,
                    onHideEmptyResult: () => emptyResult.Visibility = ViewStates.Gone
            );
        }

        /// <summary>
        /// Replaces the list with an empty one for the given terms and fetches its first page in
        /// the background. It keeps the loader and empty-result views in step with the outcome.
        /// Every callback is optional and is checked for null before it is called.
        /// </summary>
        private void SearchProducts(
            string                               searchTerms,
            ListView                             offersListView,
            Action                               onShowLoader = null,
            Action                               onHideLoader = null,
            Action                               onShowEmptyResult = null,
            Action                               onHideEmptyResult = null
        )
        {
            if (onShowLoader != null)
            {
                onShowLoader();
            }
            if (onHideEmptyResult != null)
            {
                onHideEmptyResult();
            }
            // A new adapter drops the old rows at once. Any fetch still running for the old list
            // keeps appending to that old adapter, not to this one.
            var adapter = new OffersListAdapter(this, new List<OfferViewModel>());
            offersListView.Adapter = adapter;
            this.searchTerms = searchTerms;
            // Set until the first page is in, so a scroll of the still empty list does not fetch it
            // again.
            loadingInProgress = true;
            // Fetches rows 1 to pageSize.
            ThreadPool.QueueUserWorkItem(o =>
            {
                // Names this adapter for the OnItemsReady handler, which runs on this same thread.
                fetchAdapter = adapter;
                try
                {
                    var position = GetPosition();
                    var products = productOrganizationRepository.GetProducts(
                        searchTerms: searchTerms, 
                        start: 1,
                        end: pageSize,
                        positionLat: position.Lat,
                        positionLng: position.Lng
                    );
                    // Same guard as in the scroll handler: a stale first page does not set paging
                    // state for a newer list.
                    RunOnUiThread(() => { if (offersListView.Adapter == adapter) thereAreOtherItems = products.Count >= pageSize; });
                    // An empty first page shows the empty-result view and hides the loader.
                    // Otherwise both are hidden and the rows arrive through OnItemsReady.
                    if (products.Count == 0)
                    {
                        RunOnUiThread(() =>
                        {
                            if (onShowEmptyResult != null)
                            {
                                onShowEmptyResult();
                            }
                            if (onHideLoader != null)
                            {
                                onHideLoader();
                            }
                        });
                    }
                    else
                    {
                        RunOnUiThread(() =>
                        {
                            try
                            {
                                if (onHideLoader != null)
                                {
                                    onHideLoader();
                                }
                                if (onHideEmptyResult != null)
                                {
                                    onHideEmptyResult();
                                }
                            }
                            catch (Exception ex)
                            {
                                logger.Error(ex.ToString());
                            }
                        });
                    }
                }
                catch (Ixdenix.Ccl.Http.OperationSecurityErrorException)
                {
                    // Same sign-out path as in the scroll handler: clear both tokens, then open
                    // the login screen.
                    globalInfo.DeleteAppToken();
                    globalInfo.DeleteLoginToken();
                    StartActivity(typeof(LoginActivity));
                }
                catch (Exception ex)
                {
                    logger.Error(ex.ToString());
                    // Any other failure is logged and offers a dialog whose button repeats the
                    // same search.
                    RunOnUiThread(() => 
                    {
                        try
                        {
                            var builder = new AlertDialog.Builder(this);
                            
                            builder.SetMessage("Nessuna connessione");
                            builder.SetPositiveButton("Riprovare", (d, x) =>
                            {
                                // The retry looks the views up again and always passes all four
                                // callbacks, even if the original call passed none.
                                var localLoader = this.FindViewById<TextView>(Resource.Id.offersLoader);
                                var localEmptyResult = this.FindViewById<TextView>(Resource.Id.offersEmptyResult);
                                SearchProducts(
                                    searchTerms: searchTerms,
                                    offersListView: offersListView,
                                    onShowLoader: () => localLoader.Visibility = ViewStates.Visible,
                                    onHideLoader: () => localLoader.Visibility = ViewStates.Gone,
                                    onShowEmptyResult: () => localEmptyResult.Visibility = ViewStates.Visible,
                                    onHideEmptyResult: () => localEmptyResult.Visibility = ViewStates.Gone
                                );
                            });
                            builder.Show();
                        }
                        catch (Exception ex2)
                        {
                            logger.Error(ex2.ToString());
                        }
                    });
                }
                finally
                {
                    // Clears the block set before queueing, letting scroll paging resume whether
                    // the fetch succeeded or failed.
                    loadingInProgress = false;
                }
            });
        }

        /// <summary>
        /// Same flow as SearchProducts for the unfiltered list. It installs the new adapter and
        /// clears searchTerms before showing the loader, so later scroll pages are also unfiltered.
        /// </summary>
        private void LoadFirstProducts(
                Action onShowLoader = null,
                Action onHideLoader = null,
                Action onShowEmptyResult = null,
                Action onHideEmptyResult = null
        ) {
            var offersListView = this.FindViewById<ListView>(Resource.Id.offersListView);
            offersListView.Adapter = new OffersListAdapter(this, new List<OfferViewModel>());
            var adapter = offersListView.Adapter as OffersListAdapter;
            // Read by the scroll handler for later pages, so null keeps them unfiltered.
            searchTerms = null;
            // Set until the first page is in, so a scroll of the still empty list does not fetch it
            // again.
            loadingInProgress = true;
            if (onShowLoader != null)
            {
                onShowLoader();
            }
            if (onHideEmptyResult != null)
            {
                onHideEmptyResult();
            }
            ThreadPool.QueueUserWorkItem(o =>
            {
                fetchAdapter = adapter;
                try
                {
                    var position = GetPosition();
                    // The first argument is the search terms, passed as null for the unfiltered
                    // list, followed by rows 1 to pageSize.
                    var products = productOrganizationRepository.GetProducts(
                                null, 
                                1, 
                                pageSize, 
                                positionLat: position.Lat,
                                positionLng: position.Lng
                            );
                    // Sets paging state only if this adapter is still the one shown.
                    RunOnUiThread(() => { if (offersListView.Adapter == adapter) thereAreOtherItems = products.Count >= pageSize; });
                    if (products.Count == 0)
                    {
                        RunOnUiThread(() =>
                        {
                            if (onShowEmptyResult != null)
                            {
                                onShowEmptyResult();
                            }
                            if (onHideLoader != null)
                            {
                                onHideLoader();
                            }
                        });
                    }
                    else
                    {
                        RunOnUiThread(() =>
                        {
                            try 
                            {
                                if (onHideLoader != null)
                                {
                                    onHideLoader();
                                }
                                if (onHideEmptyResult != null)
                                {
                                    onHideEmptyResult();
                                }
                            }
                            catch (Exception ex)
                            {
                                logger.Error(ex.ToString());
                            }
                        });
                    }
                }
                catch (Ixdenix.Ccl.Http.OperationSecurityErrorException)
                {
                    globalInfo.DeleteAppToken();
                    globalInfo.DeleteLoginToken();
                    StartActivity(typeof(LoginActivity));
                }
                catch (Exception ex)
                {
                    // Logged, then a dialog offers to run LoadFirstProducts again.
                    logger.Error(ex.ToString());
                    RunOnUiThread(() =>
                    {
                        try
                        {
                            var builder = new AlertDialog.Builder(this);
                            
                            builder.SetMessage("Nessuna connessione.");
                            builder.SetPositiveButton("Riprovare", (d, x) => 
                            {
                                var localLoader = this.FindViewById<TextView>(Resource.Id.offersLoader);
                                var localEmptyResult = this.FindViewById<TextView>(Resource.Id.offersEmptyResult);
                                // Restarts with a new adapter and a fresh first-page fetch.
                                LoadFirstProducts(
                                    onShowLoader: () => localLoader.Visibility = ViewStates.Visible,
                                    onHideLoader: () => localLoader.Visibility = ViewStates.Gone,
                                    onShowEmptyResult: () => localEmptyResult.Visibility = ViewStates.Visible,
                                    onHideEmptyResult: () => localEmptyResult.Visibility = ViewStates.Gone
                                );
                            });
                            builder.Show();
                        }
                        catch (Exception ex2)
                        {
                            logger.Error(ex2.ToString());
                        }
                    });
                }
                finally
                {
                    // Cleared in every outcome, so paging is not left blocked.
                    loadingInProgress = false;
                }
            });
        }

        /// <summary>
        /// Queues one pool work item that walks the batch in order. For each offer it fetches the
        /// product's detail and loads the first photo with its offsets, ahead of the product screen
        /// opening.
        /// </summary>
        private void PreCacheImages(
                List<OfferViewModel> products
        )
        {
            ThreadPool.QueueUserWorkItem(p =>
            {
                // New instances are created here rather than reusing the activity's fields.
                var localImageLoader = new ImageLoader();
                var localProductOrganizationRepository = new ProductOrganizationRepository();
                var localLogger = new Logger();
                // An exception for one product is logged and the loop moves on to the next, so one
                // bad entry does not stop the rest.
                foreach (var product in products)
                {
                    try
                    {
                        var productData = localProductOrganizationRepository.GetProduct(product.ProductOrganizationId);
                        // Only the first photo of each product is loaded.
                        localImageLoader.Load(
                                fileId: productData.Item.Photos[0].FileId,
                                xOffset: productData.Item.Photos[0].FileXOffset,
                                yOffset: productData.Item.Photos[0].FileYOffset
                        );
                    }
                    catch (Exception ex)
                    {
                        localLogger.Error(ex.ToString());
                    }
                }
            });
        }
    }
}
