/*
 * Lists the offers of one provision, whose id arrives as the "provisionId" intent extra, and opens
 * ProductActivity for a tapped offer. The first page is fetched on creation, on pull-to-refresh
 * and from the retry dialog, each time into a new empty adapter; further pages are fetched when a
 * scroll stops near the end. Fetches run on thread-pool threads, and their rows come back through
 * the repository's OnItemsReady event, which appends them on the UI thread and starts image
 * pre-caching. thereAreOtherItems and loadingInProgress decide whether a scroll may start another
 * fetch.
 */
namespace Ixdenix.ObvoLia.Clients.Android
{
    using System;
    using System.Linq;

    using global::Android.App;
    using global::Android.OS;
    using global::Android.Views;
    using global::Android.Content;
    using global::Android.Net;
    using global::Android.Widget;
    using global::Android.Graphics;
    using global::Android.Support.V4.Widget;
    using System.Collections.Generic;
    using System.Threading;
    using Ixdenix.Ccl.Http;

    [Activity(Label = "Obvolia", MainLauncher = false, Icon = "@drawable/icon")]
    public class ProvisionDetailsActivity : BaseLayoutActivity
    {
        private readonly ICacheProvider cacheProvider;
        private readonly IGlobalInfo globalInfo;
        private readonly IImageLoader imageLoader;
        private readonly IProductOrganizationRepository productOrganizationRepository;
        private readonly IPager pager;
        private readonly ILogger logger;
        private readonly IConnectionInfo connectionInfo;
        /// <summary>
        /// Null until a first result is known; true when the last fetched page had at least
        /// pageSize rows, which the scroll handler reads as more rows being available, and it also
        /// treats null as true.
        /// </summary>
        private bool? thereAreOtherItems;
        /// <summary>
        /// True while a fetch runs; null and false both let a scroll start a fetch.
        /// </summary>
        private bool? loadingInProgress;
        /// <summary>
        /// Rows asked for per page; a page shorter than this ends scroll loading.
        /// </summary>
        private const int pageSize = 20;
        // Repository events are raised on the thread that fetches; each fetch names here the adapter its rows go to.
        [ThreadStatic] private static FeedsListAdapter fetchAdapter;

        public ProvisionDetailsActivity(
            ICacheProvider cacheProvider,
            IGlobalInfo globalInfo,
            IImageLoader imageLoader,
            IProductOrganizationRepository productOrganizationRepository,
            IPager pager,
            ILogger logger,
            IConnectionInfo connectionInfo)
        {
            this.connectionInfo = connectionInfo;
            this.logger = logger;
            this.cacheProvider = cacheProvider;
            this.globalInfo = globalInfo;
            this.imageLoader = imageLoader;
            this.productOrganizationRepository = productOrganizationRepository;
            this.pager = pager;
        }

        /// <summary>
        /// Builds default dependencies; the cache keeps entries for one day.
        /// </summary>
        public ProvisionDetailsActivity()
            : this(new CacheProvider(TimeSpan.FromDays(1)), new GlobalInfo(), new ImageLoader(), new ProductOrganizationRepository(), new Pager(), new Logger(), new ConnectionInfo())
        {
        }

        protected override void OnCreateEmptyContent(Bundle savedInstanceState)
        {
            this.SetContentView(Resource.Layout.ProvisionDetailsContent);
        }

        protected override void OnCreateInitialized(Bundle savedInstanceState)
        {
            // Both the cache and the connection check get the connectivity manager before the
            // first load at the end of this method.
            var connectivityManager = (ConnectivityManager)this.GetSystemService("connectivity");
            this.cacheProvider.SetManager(connectivityManager);
            this.connectionInfo.SetManager(connectivityManager);

            var offersListView = this.FindViewById<ListView>(Resource.Id.offersListView);
            var refresher = this.FindViewById<SwipeRefreshLayout>(Resource.Id.refresher1);
            var loader = this.FindViewById<TextView>(Resource.Id.loader);
            var emptyResult = this.FindViewById<TextView>(Resource.Id.emptyresult);
            // Guid.Parse throws if the extra is missing or not a GUID, so the activity must be
            // started with it.
            var provisionId = Guid.Parse(this.Intent.GetStringExtra("provisionId"));

            refresher.Refresh += (s, e) =>
            {
                // if connected: ignore cache datas
                if (this.connectionInfo.IsConnected())
                {
                    // Online, cached results for this query are dropped so the refresh reads from
                    // the network; offline, the cached page is kept and shown again.
                    this.cacheProvider.DeleteBase("OwnerService.ProvisionSuggestedProductGetByProvision");
                }

                this.LoadFirstProducts(
                    provisionId,
                    () => loader.Visibility = ViewStates.Visible,
                    () => loader.Visibility = ViewStates.Gone,
                    () => emptyResult.Visibility = ViewStates.Visible,
                    () => emptyResult.Visibility = ViewStates.Gone);
                // Cleared as soon as the fetch is queued, not when rows arrive; the loader text
                // covers the rest of the wait.
                refresher.Refreshing = false;
            };

            offersListView.Scroll += (sender, e) =>
            {
                // Pull-to-refresh is enabled only while the first row is at the top, so dragging
                // down inside a scrolled list scrolls it instead of refreshing.
                refresher.Enabled = e.FirstVisibleItem <= 0;
            };

            offersListView.ItemClick += (sender, e) =>
            {
                var intent = new Intent(this, typeof(ProductActivity));
                // The tapped position indexes the current adapter; the id is passed on as a string
                // extra for ProductActivity.
                Guid? productOrganizationId = ((FeedsListAdapter)offersListView.Adapter)[e.Position].ProductOrganizationId;
                intent.PutExtra("productOrganizationId", productOrganizationId.ToString());
                this.StartActivity(intent);
            };

            // Items arrive from a background thread, so they are appended on the UI thread to the
            // adapter their fetch was started for, and their images are pre-cached.
            this.productOrganizationRepository.OnItemsReady += (sender, e) =>
            {
                // The as cast turns any item that is not an OfferViewModel into null instead of
                // throwing.
                var itemsQuery = e.Items.Select(poid => poid as OfferViewModel);
                var itemsQueryList = itemsQuery.ToList();
                // fetchAdapter is thread-static, so it is read here on the thread raising the
                // event; inside RunOnUiThread it would hold the UI thread's value instead.
                var adapter = fetchAdapter;
                this.RunOnUiThread(() =>
                    {
                        try
                        {
                            foreach (var productorganization in itemsQueryList)
                            {
                                adapter.Products.Add(productorganization);
                            }

                            adapter.NotifyDataSetChanged();
                        }
                        catch (Exception ex)
                        {
                            this.logger.Error(ex.ToString());
                        }
                    });

                // Pre-caching starts for the same rows without waiting for the UI update.
                this.PreCacheImages(itemsQueryList);
            };

            offersListView.ScrollStateChanged += (sender, e) =>
            {
                int lastVisiblePosition = e.View.LastVisiblePosition;

                // get total count of products in adapter
                int totalLoadedProducts = e.View.Adapter.Count;

                // A fetch starts when the last visible row is within ten of the loaded count, more
                // rows may exist and no fetch is running; for example with 20 rows loaded, last
                // visible position 11 passes because 11 > 10. The check runs only on scroll-state
                // changes.
                if ((lastVisiblePosition > (totalLoadedProducts - 10)) && (this.thereAreOtherItems == null || (bool)this.thereAreOtherItems) && (this.loadingInProgress == null || !(bool)this.loadingInProgress))
                {
                    // set loading in progress to prevent second data load
                    this.loadingInProgress = true;
                    // The adapter is captured so the fetch's rows and its end-of-list result go to
                    // the list it was started for, even if a refresh swaps in a new adapter
                    // meanwhile.
                    var adapter = (FeedsListAdapter)offersListView.Adapter;

                    ThreadPool.QueueUserWorkItem(
                        o =>
                            {
                                fetchAdapter = adapter;
                                // calculate page index from count of products in adapter (count/20-1)+1
                                var pageIndexZeroBased = (totalLoadedProducts / pageSize) - 1;

                                var start = this.pager.GetStartFrom(pageIndexZeroBased + 1, pageSize);
                                var end = this.pager.GetEndIndex(pageIndexZeroBased + 1, pageSize);

                                try
                                {
                                    var details = this.productOrganizationRepository.GetProvisionDetails(provisionId, start, end);
                                    // Set on the UI thread and only if no refresh has replaced the
                                    // adapter, so a stale fetch cannot override the state of the
                                    // new list.
                                    this.RunOnUiThread(() => { if (offersListView.Adapter == adapter) this.thereAreOtherItems = details.Count >= pageSize; });
                                }
                                catch (OperationSecurityErrorException)
                                {
                                    // An authorization failure drops both stored tokens and sends
                                    // the user to LoginActivity.
                                    this.globalInfo.DeleteAppToken();
                                    this.globalInfo.DeleteLoginToken();
                                    this.StartActivity(typeof(LoginActivity));
                                }
                                catch (Exception ex)
                                {
                                    this.logger.Error(ex.ToString());
                                }
                                finally
                                {
                                    // reset the multi-loading flag
                                    this.loadingInProgress = false;
                                }
                            });
                }
            };

            this.LoadFirstProducts(
                provisionId,
                () => loader.Visibility = ViewStates.Visible,
                () => loader.Visibility = ViewStates.Gone,
                () => emptyResult.Visibility = ViewStates.Visible,
                () => emptyResult.Visibility = ViewStates.Gone);
        }

        /// <summary>
        /// Resets the list to a new empty adapter, discarding loaded rows, and fetches rows 1 to
        /// pageSize for the provision; each optional callback toggles the loader or empty-result
        /// text and is skipped when null.
        /// </summary>
        private void LoadFirstProducts(
            Guid? provisionId,
            Action onShowLoader = null,
            Action onHideLoader = null,
            Action onShowEmptyResult = null,
            Action onHideEmptyResult = null)
        {
            var listView = this.FindViewById<ListView>(Resource.Id.offersListView);
            listView.Adapter = new FeedsListAdapter(this, new List<OfferViewModel>());
            var adapter = (FeedsListAdapter)listView.Adapter;
            // set loading in progress, so a scroll of the empty list does not load page 1 again
            this.loadingInProgress = true;

            if (onShowLoader != null)
            {
                onShowLoader();
            }

            if (onHideEmptyResult != null)
            {
                onHideEmptyResult();
            }

            ThreadPool.QueueUserWorkItem(
                    o =>
                    {
                        // Set on the worker thread before the fetch, so OnItemsReady raised during
                        // GetProvisionDetails on this thread delivers rows to this new adapter.
                        fetchAdapter = adapter;
                        try
                        {
                            var result = this.productOrganizationRepository.GetProvisionDetails(provisionId, 1, pageSize);
                            this.RunOnUiThread(() => { if (listView.Adapter == adapter) this.thereAreOtherItems = result.Count >= pageSize; });

                            // The count only picks which texts to show; the rows themselves reach
                            // the adapter through OnItemsReady.
                            if (result.Count == 0)
                            {
                                this.RunOnUiThread(() =>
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
                                this.RunOnUiThread(() =>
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
                                        this.logger.Error(ex.ToString());
                                    }
                                });
                            }
                        }
                        catch (OperationSecurityErrorException)
                        {
                            this.globalInfo.DeleteAppToken();
                            this.globalInfo.DeleteLoginToken();
                            this.StartActivity(typeof(LoginActivity));
                        }
                        catch (Exception ex)
                        {
                            this.logger.Error(ex.ToString());

                            // On any other failure a dialog offers a retry that runs the whole
                            // first-page load again with freshly looked-up loader and empty-result
                            // views; each failed attempt opens its own dialog.
                            this.RunOnUiThread(() =>
                            {
                                try
                                {
                                    var builder = new AlertDialog.Builder(this);
                                    builder.SetMessage("Nessuna connessione.");
                                    builder.SetPositiveButton(
                                        "Riprovare",
                                        delegate
                                        {
                                            var loader = this.FindViewById<TextView>(Resource.Id.loader);
                                            var emptyResult = this.FindViewById<TextView>(Resource.Id.emptyresult);
                                            this.LoadFirstProducts(provisionId, () => loader.Visibility = ViewStates.Visible, () => loader.Visibility = ViewStates.Gone, () => emptyResult.Visibility = ViewStates.Visible, () => emptyResult.Visibility = ViewStates.Gone);
                                        });
                                    builder.Show();
                                }
                                catch (Exception ex2)
                                {
                                    this.logger.Error(ex2.ToString());
                                }
                            });
                        }
                        finally
                        {
                            // reset the multi-loading flag
                            this.loadingInProgress = false;
                        }
                    });
        }

        /// <summary>
        /// Loads the first photo of each offer through the image loader so it is ready when shown.
        /// The work runs in its own thread-pool item with its own loader, repository and logger; a
        /// failure for one product, such as one with no photos, is logged and the loop moves on to
        /// the next.
        /// </summary>
        private void PreCacheImages(List<OfferViewModel> products)
        {
            ThreadPool.QueueUserWorkItem(
                        p =>
                        {
                            var imageLoader = new ImageLoader();
                            var productOrganizationRepository = new ProductOrganizationRepository();
                            var logger = new Logger();
                            foreach (var product in products)
                            {
                                try
                                {
                                    var detailedProduct = productOrganizationRepository.GetProduct(product.ProductOrganizationId);
                                    // The photo's file id and its X and Y offsets are passed on to
                                    // the loader.
                                    imageLoader.Load(detailedProduct.Item.Photos[0].FileId, detailedProduct.Item.Photos[0].FileXOffset, detailedProduct.Item.Photos[0].FileYOffset);
                                }
                                catch (Exception ex)
                                {
                                    logger.Error(ex.ToString());
                                }
                            }
                        });
        }
    }
}
