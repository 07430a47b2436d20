/*
 * Shows the user's notifications in a pull-to-refresh list, loaded 20 at a time from a repository
 * on thread-pool threads. LoadFirstNotifications installs a fresh adapter and fetches the first
 * page. Scrolling near the end of the list fetches the next page. Rows reach the adapter through
 * the repository's OnItemsReady event, which the thread-static fetchAdapter routes to the adapter
 * that started the fetch. thereAreOtherItems and loadingInProgress decide whether another page may
 * be requested. A security error clears the tokens and opens LoginActivity; any other first-page
 * error shows a retry dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;
using Ixdenix.Ccl.Http;
using Ixdenix.Notification.ServiceLayer.Contract;
using Ixdenix.Notification.BusinessLayer.Data;


namespace Ixdenix.ObvoLia.Clients.Android
{
    [Activity (Label = "Obvolia", MainLauncher=false, Icon = "@drawable/icon")]
    public class NotificationsActivity : BaseLayoutActivity
    {
        private readonly ICacheProvider cacheProvider;
        private readonly IGlobalInfo globalInfo;
        private readonly INotificationRepository notificationRepository;
        private readonly IPager pager;
        private readonly ILogger logger;
        private readonly IConnectionInfo connectionInfo;
        /// <summary>
        /// Null before any page has returned, which counts as more items possibly existing; false
        /// once a page returns fewer than pageSize items.
        /// </summary>
        private bool? thereAreOtherItems;
        /// <summary>
        /// Null counts as not loading.
        /// </summary>
        private bool? loadingInProgress;
        private const int pageSize = 20;
        // Repository events are raised on the thread that fetches; each fetch names here the adapter its rows go to.
        [ThreadStatic] private static NotificationListAdapter fetchAdapter;

        public NotificationsActivity(ICacheProvider cacheProvider,
                                IGlobalInfo globalInfo,
                                INotificationRepository notificationRepository,
                                IPager pager,
                                ILogger logger,
                                IConnectionInfo connectionInfo) 
        {
            this.connectionInfo = connectionInfo;
            this.logger = logger;
            this.cacheProvider = cacheProvider;
            this.globalInfo = globalInfo;
            this.notificationRepository = notificationRepository;
            this.pager = pager;
        }
         
        /// <summary>
        /// The cache lifetime is 60*24 minutes, one day.
        /// </summary>
        public NotificationsActivity()
            : this  (cacheProvider:new CacheProvider(System.TimeSpan.FromMinutes(60*24)),
                    globalInfo:new GlobalInfo(),
                    notificationRepository:new NotificationRepository(),
                    pager:new Pager(),
                    logger:new Logger(),
                    connectionInfo:new ConnectionInfo()
                    
                )
        {
            
        }

        protected override void OnCreateEmptyContent(Bundle savedInstanceState)
        {
            
            SetContentView (Resource.Layout.Notifications);
        }
            
        protected override void OnCreateInitialized (Bundle savedInstanceState)
        {
            // The cache and connectionInfo both get the manager before the refresh handler or any
            // load uses them.
            var connectivityManager = (ConnectivityManager)GetSystemService(ConnectivityService);
            cacheProvider.SetManager(connectivityManager);
            connectionInfo.SetManager(connectivityManager);

            var notificationListView = FindViewById<ListView>(Resource.Id.notificationListView);
            var refresher = FindViewById<global::Android.Support.V4.Widget.SwipeRefreshLayout>(Resource.Id.refresher);
            var loader = FindViewById<TextView>(Resource.Id.loader);
            var emptyResult = FindViewById<TextView>(Resource.Id.emptyResult);

            // The cached list is dropped only when a connection exists; the list is then rebuilt
            // from a new adapter.
            refresher.Refresh += delegate
            {
                if (connectionInfo.IsConnected())
                    cacheProvider.DeleteBase("NotificationService.NotificationGetList");

                LoadFirstNotifications(
                    onShowLoader:()=> loader.Visibility = ViewStates.Visible,
                    onHideLoader:()=> loader.Visibility = ViewStates.Gone,

                    onShowEmptyResult:()=> emptyResult.Visibility = ViewStates.Visible,
                    onHideEmptyResult:()=> emptyResult.Visibility = ViewStates.Gone
                );
                // Cleared right after the load is queued, because LoadFirstNotifications returns
                // before the fetch completes.
                refresher.Refreshing = false;
            };

            notificationListView.Scroll += 
            (object sender, ListView.ScrollEventArgs e) =>
            {
                // Pull-to-refresh is enabled only while the first row is at the top, so pulling
                // down elsewhere scrolls the list.
                refresher.Enabled = e.FirstVisibleItem<=0;
            };
             
            notificationListView.ItemClick += 
            (object sender, ListView.ItemClickEventArgs e) =>
            {
                var notification = ((NotificationListAdapter)notificationListView.Adapter)[e.Position].Notification;
                // Only SuggestedProductFound notifications open a screen; the object id is passed
                // as the "provisionId" string extra.
                if (notification.NotificationTypeId == NotificationType.SuggestedProductFound) 
                {
                    var intent = new Intent(this, typeof(ProvisionDetailsActivity));
                    intent.PutExtra("provisionId",notification.NotificationObjectId.ToString());
                    StartActivity(intent);
                }
            };

            // Pages arrive through this event, not through the return value of GetNotifications,
            // so each batch is added here on the UI thread, to the adapter its fetch was started
            // for.
            notificationRepository.OnItemsReady += 
            (object sender, ItemsReadyEventArgs e) =>
            {
                // Items that are not NotificationViewModel become null here, and the adapter
                // leaves such rows unfilled.
                var itemsQuery = from n in e.Items select n as NotificationViewModel;
                var itemsQueryList = itemsQuery.ToList();
                // Read on the raising thread before switching threads; because the field is
                // thread-static, reading it inside RunOnUiThread would give the UI thread's value
                // instead.
                var notificationListAdapter = fetchAdapter;
                RunOnUiThread(()=> 
                { 
                    try
                    {
                        foreach(var notification in itemsQueryList)
                        {
                            // Adds to the adapter of the fetch that raised the event, even if a
                            // refresh has since installed a new one.
                            notificationListAdapter.Notifications.Add(notification);
                        }
                        notificationListAdapter.NotifyDataSetChanged();

                   
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex.ToString());
                    }

                });
            };

            notificationListView.ScrollStateChanged += 
            (object sender, AbsListView.ScrollStateChangedEventArgs e) =>
            {
                var lastVisibleItem = e.View.LastVisiblePosition;
                var totalLoadedNotifications = e.View.Adapter.Count;

                // Fetches when the last visible position lies within the last 10 loaded rows. For
                // example, with 20 rows loaded, position 11 gives 11 > 10 and triggers a fetch.
                // The fetch also needs more items not to be ruled out and no load to be running.
                if (lastVisibleItem > totalLoadedNotifications-10 && ((thereAreOtherItems == null || thereAreOtherItems.Value == true) && (loadingInProgress == null || loadingInProgress.Value == false))  )
                {
                    // Set on the UI thread before queuing, so further scroll events cannot start a
                    // second fetch.
                    loadingInProgress = true;
                    var adapter = (NotificationListAdapter)notificationListView.Adapter;
                    System.Threading.ThreadPool.QueueUserWorkItem(o =>
                    {
                        // Set before GetNotifications so that OnItemsReady raised on this thread
                        // sends its rows to this adapter.
                        fetchAdapter = adapter;
                        // The pager receives totalLoadedNotifications / pageSize with integer
                        // division: 20 rows give 1, 40 give 2, and 25 give 1.
                        var nextPage = ((totalLoadedNotifications / pageSize) -1);

                        var startFrom = pager.GetStartFrom(nextPage+1, pageSize);
                        var endIndex = pager.GetEndIndex(nextPage+1, pageSize);
                        try
                        {
                            
                            // Only the count of the result is used; the rows themselves arrive
                            // through OnItemsReady.
                            var notifications = notificationRepository.GetNotifications(startFrom,endIndex);
                            // Written on the UI thread, and only while the list still shows this
                            // fetch's adapter.
                            RunOnUiThread(() => { if (notificationListView.Adapter == adapter) thereAreOtherItems = (notifications.Count>=pageSize); });
                        }
                        catch (OperationSecurityErrorException ex)
                        {
                            // A security error clears the app and login tokens and opens the login
                            // screen.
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
                            // Cleared whether the fetch succeeded or failed, so the next
                            // qualifying scroll can try again.
                            loadingInProgress = false;
                        }
                    }
                    );
                }
            };

            LoadFirstNotifications( 
                    onShowLoader:()=> loader.Visibility = ViewStates.Visible,
                    onHideLoader:()=> loader.Visibility = ViewStates.Gone,

                    onShowEmptyResult:()=> emptyResult.Visibility = ViewStates.Visible,
                    onHideEmptyResult:()=> emptyResult.Visibility = ViewStates.Gone
                );
        }


        void LoadFirstNotifications(
            Action onShowLoader = null,
            Action onHideLoader = null,

            Action onShowEmptyResult = null,
            Action onHideEmptyResult = null
            )
        {

            var notificationListView = FindViewById<ListView>(Resource.Id.notificationListView);
            // Each call installs a new empty adapter; fetches still running for the previous
            // adapter keep adding to that one, not to this one.
            notificationListView.Adapter = new NotificationListAdapter(this, new List<NotificationViewModel>());
            var adapter = (NotificationListAdapter)notificationListView.Adapter;
            // Set until the first page is in, so a scroll of the still empty list does not fetch it
            // again.
            loadingInProgress = true;

            if (onShowLoader != null)
                onShowLoader();

            if (onHideEmptyResult !=null)
                onHideEmptyResult();
            
            ThreadPool.QueueUserWorkItem(o =>
            { 
                fetchAdapter = adapter;
                try 
                {
                    // Requests items 1 to pageSize.
                    var notifications = notificationRepository.GetNotifications(1,pageSize);
                    RunOnUiThread(() => { if (notificationListView.Adapter == adapter) thereAreOtherItems = (notifications.Count>=pageSize); });

                    // An empty first page shows the empty-result text and hides the loader.
                    if (notifications.Count == 0) 
                    {
                        RunOnUiThread(()=> 
                        { 
                            if (onShowEmptyResult != null)
                                onShowEmptyResult();

                            if (onHideLoader != null)
                                onHideLoader();
                        });
                    }
                    else
                    {
                        RunOnUiThread(()=> 
                        { 

                        try
                        {

                            if (onHideLoader != null)
                                    onHideLoader();

                            if (onHideEmptyResult != null)
                                    onHideEmptyResult();
                            }
                            catch (Exception ex)
                            {
                                logger.Error(ex.ToString());
                            }
                        });
                    }
                }
                catch (OperationSecurityErrorException ex)
                {
                    // Same handling as in the paging fetch: clear both tokens and go to
                    // LoginActivity.
                    globalInfo.DeleteAppToken();
                    globalInfo.DeleteLoginToken();

                    StartActivity(typeof(LoginActivity));
                } 
                catch (Exception ex)
                {
                
                    // Any other failure is logged and answered with a dialog whose button reruns
                    // LoadFirstNotifications with the same show and hide actions.
                    logger.Error(ex.ToString());
                    RunOnUiThread(() =>
                    {
                        try 
                        {

                            var builder = new AlertDialog.Builder(this);
                            builder.SetMessage("Nessuna connessione.");
                            builder.SetPositiveButton("Riprovare",  (d,x)=>
                            {
                                // The views are looked up again because the dialog callback does
                                // not capture the ones from OnCreateInitialized.
                                var loader = FindViewById<TextView>(Resource.Id.loader);
                                var emptyResult = FindViewById<TextView>(Resource.Id.emptyResult);
                                
                                LoadFirstNotifications(
                                    onShowLoader:()=> loader.Visibility = ViewStates.Visible,
                                    onHideLoader:()=> loader.Visibility = ViewStates.Gone,

                                    onShowEmptyResult:()=> emptyResult.Visibility = ViewStates.Visible,
                                    onHideEmptyResult:()=> emptyResult.Visibility = ViewStates.Gone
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
                    // Releases the flag set before queuing, so scroll paging can start once the
                    // first page has succeeded or failed.
                    loadingInProgress = false;
                }

            });
        }
    }
}
