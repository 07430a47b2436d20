/*
 * Shows the user's product suggestions, lets them refresh the list and submit a new suggestion.
 * OnCreateInitialized gives the connectivity manager to the cache and the connection check, wires
 * the refresh, scroll, submit and tap handlers, subscribes to OnItemReady, and only then starts
 * the first load. LoadFirstProvisions installs a fresh adapter and queues a background fetch that
 * stores that adapter in the thread-static fetchAdapter. OnItemReady reads that field and adds
 * each item to that adapter on the UI thread, so items reach the list only when the event fires on
 * the thread that set it. A security error on load deletes both tokens and opens the login screen.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;
using Ixdenix.Ccl.Http;

namespace Ixdenix.ObvoLia.Clients.Android
{
    /// <summary>
    /// Screen listing product suggestions and letting the user submit a new one.
    /// </summary>
    [Activity (Label = "Obvolia", MainLauncher=false, Icon = "@drawable/icon")]
    public class ProvisionsActivity : BaseLayoutActivity
    {

        /// <summary>
        /// Its base key "OwnerService.ProvisionGet" is deleted on an online refresh, so the next
        /// GetProvisions call does not reuse the cached list.
        /// </summary>
        private readonly ICacheProvider cacheProvider;
        private readonly IGlobalInfo globalInfo;
        private readonly IProvisionRepository provisionRepository;
        private readonly IPager pager;
        private readonly ILogger logger;
        /// <summary>
        /// Decides two things: whether a refresh clears the cache, and whether a typed suggestion
        /// is sent at all.
        /// </summary>
        private readonly IConnectionInfo connectionInfo;
        // Repository events are raised on the thread that fetches; each fetch names here the adapter its rows go to.
        [ThreadStatic] private static ProvisionListAdapter fetchAdapter;

        public ProvisionsActivity(ICacheProvider cacheProvider,
                                IGlobalInfo globalInfo,
                                IProvisionRepository provisionRepository,
                                ILogger logger,
                                IConnectionInfo connectionInfo) 
        {
            this.logger = logger;
            this.provisionRepository = provisionRepository;
            this.cacheProvider = cacheProvider;
            this.globalInfo = globalInfo;
            // No pager parameter exists, so this assigns the field to itself and it stays null;
            // the field is not used in this class.
            this.pager = pager;
            this.connectionInfo = connectionInfo;
        }

        /// <summary>
        /// Default dependencies for Android's parameterless creation; cache entries last one day.
        /// </summary>
        public ProvisionsActivity()
            : this  (cacheProvider:new CacheProvider(System.TimeSpan.FromMinutes(60*24)),
                    globalInfo:new GlobalInfo(),
                    provisionRepository:new ProvisionRepository(),
                    logger:new Logger(),
                    connectionInfo:new ConnectionInfo()
                )
        {
            
        }

        /// <summary>
        /// The lookups in OnCreateInitialized and LoadFirstProvisions find their widgets by id in
        /// this layout.
        /// </summary>
        protected override void OnCreateEmptyContent(Bundle savedInstanceState)
        {
            
            SetContentView (Resource.Layout.Provision);
        }
            
        protected override void OnCreateInitialized (Bundle savedInstanceState)
        {
            // Done before LoadFirstProvisions runs at the end of this method, because both the
            // cache and the connection check query this manager.
            var connectivityManager = (ConnectivityManager)GetSystemService(ConnectivityService);
            cacheProvider.SetManager(connectivityManager);
            connectionInfo.SetManager(connectivityManager);

            var provisionsListView = FindViewById<ListView>(Resource.Id.provisionListView);
            var insertButton = FindViewById<Button>(Resource.Id.insertButton);
            var provisionText = FindViewById<TextView>(Resource.Id.provisionText);
            var refresher = FindViewById<global::Android.Support.V4.Widget.SwipeRefreshLayout>(Resource.Id.refresher);

            // These two views are captured by the refresh handler and the first load; the retry
            // dialog looks them up again instead.
            var loader = FindViewById<TextView>(Resource.Id.loader);
            var emptyResult = FindViewById<TextView>(Resource.Id.emptyResult);

         
            // Refresh drops the cached suggestion list only when online, then reloads from the
            // start.
            refresher.Refresh += delegate
            {
                if (connectionInfo.IsConnected())
                    cacheProvider.DeleteBase("OwnerService.ProvisionGet");

                LoadFirstProvisions( 
                        onShowLoader:()=> loader.Visibility = ViewStates.Visible,
                        onHideLoader:()=> loader.Visibility = ViewStates.Gone,

                        onShowEmptyResult:()=> emptyResult.Visibility = ViewStates.Visible,
                        onHideEmptyResult:()=> emptyResult.Visibility = ViewStates.Gone
                    );
                // Cleared at once because LoadFirstProvisions only queues the fetch; the loader
                // view shows progress instead of the spinner.
                refresher.Refreshing = false;
            };

            provisionsListView.Scroll += 
            (object sender, ListView.ScrollEventArgs e) =>
            {
                // Pull-to-refresh works only while the first row is visible, so swiping down
                // mid-list scrolls instead.
                refresher.Enabled = e.FirstVisibleItem<=0;
            };  

            insertButton.Click+= (sender,e) => 
            {
                // Trimmed so a text of only spaces is not submitted.
                var text = provisionText.Text.Trim();
                // The keyboard is hidden on every press, including presses where nothing is sent.
                var imm = (InputMethodManager) GetSystemService(Context.InputMethodService);
                imm.HideSoftInputFromWindow(provisionText.WindowToken, 0);
                // Offline or empty input is dropped silently; the box is cleared only when a
                // submit is actually queued.
                if(connectionInfo.IsConnected() && !string.IsNullOrEmpty(text))
                {

                    provisionText.Text = string.Empty;
                    // Read on the UI thread at the press, so the submit stays tied to the list
                    // shown then, even if a refresh swaps the adapter before the work item runs.
                    var adapter = (ProvisionListAdapter)provisionsListView.Adapter;
                    System.Threading.ThreadPool.QueueUserWorkItem(o =>
                    {
                        // Set on the pool thread, so any OnItemReady raised on this thread during
                        // CreateProvision adds to the adapter captured at the press.
                        fetchAdapter = adapter;
                        try
                        {
                            // Submission runs off the UI thread; a failure puts the text back and
                            // says so, and the list is not reloaded afterwards.
                            provisionRepository.CreateProvision(text, ProvisionType.ProductOfTheWeek);
                        }
                        catch(Exception ex)
                        {
                            logger.Error(ex.ToString());
                            RunOnUiThread(() =>
                            {
                                try
                                {
                                    // The text is restored so the user can send it again; the
                                    // message says no connection whatever the exception was.
                                    provisionText.Text = text;
                                    var builder = new AlertDialog.Builder(this);
                                    builder.SetMessage("Nessuna connessione.");
                                    builder.SetPositiveButton("ok", (d,x)=> {});
                                    builder.Show();
                                }
                                catch (Exception ex2)
                                {
                                    logger.Error(ex2.ToString());
                                }
                            });
                        }
                    });
                }
            }; 

            provisionsListView.ItemClick += 
            (object sender, ListView.ItemClickEventArgs e) =>
            {
                var intent = new Intent(this, typeof(ProvisionDetailsActivity));
                // The row at the tapped position supplies the id; rows are in the order
                // OnItemReady added them.
                var provisionId = ((ProvisionListAdapter)provisionsListView.Adapter)[e.Position].ProvisionId;
                intent.PutExtra("provisionId",provisionId.ToString());

                StartActivity(intent);
            };


            // Suggestions arrive one at a time through this event, each redrawing the list; each
            // goes to the adapter its fetch was started for.
            provisionRepository.OnItemReady += 
            (object sender, ItemReadyEventArgs e) =>
            {
                // An item of any other type becomes null and is still added to the list.
                var item = e.Item as ProvisionViewModel;
                // Read here, on the thread that raised the event, before the switch: the UI thread
                // never sets this thread-static field, so reading it inside RunOnUiThread would
                // give null.
                var provisionListAdapter = fetchAdapter;

                RunOnUiThread(()=> 
                { 
                    try
                    {

                        // Each item triggers its own NotifyDataSetChanged, so a list of 30 items
                        // redraws 30 times.
                        provisionListAdapter.Provisions.Add(item);

                        provisionListAdapter.NotifyDataSetChanged();

                   
                    }
                    catch (Exception ex)
                    {
                        // Failures here are only logged, so one bad item does not stop the rows
                        // that follow.
                        logger.Error(ex.ToString());
                    }

                });
            };

        
            // Runs after OnItemReady is subscribed, so items from the first fetch already have a
            // handler to receive them.
            LoadFirstProvisions( 
                    onShowLoader:()=> loader.Visibility = ViewStates.Visible,
                    onHideLoader:()=> loader.Visibility = ViewStates.Gone,

                    onShowEmptyResult:()=> emptyResult.Visibility = ViewStates.Visible,
                    onHideEmptyResult:()=> emptyResult.Visibility = ViewStates.Gone
                );
        }


        /// <summary>
        /// Same flow as the notifications load, but fetches the whole list at once with no paging.
        /// </summary>
        void LoadFirstProvisions(
            Action onShowLoader = null,
            Action onHideLoader = null,

            Action onShowEmptyResult = null,
            Action onHideEmptyResult = null
            )
        {

            var provisionsListView = FindViewById<ListView>(Resource.Id.provisionListView);
            // An empty adapter drops the old rows, so refresh and retry both rebuild the list from
            // nothing.
            provisionsListView.Adapter = new ProvisionListAdapter(this, new List<ProvisionViewModel>());
            var adapter = (ProvisionListAdapter)provisionsListView.Adapter;

            if (onShowLoader != null)
                onShowLoader();

            if (onHideEmptyResult !=null)
                onHideEmptyResult();
            
            ThreadPool.QueueUserWorkItem(o =>
            { 
                // Set first, before GetProvisions, so events raised during that call on this
                // thread find the new adapter.
                fetchAdapter = adapter;
                try 
                {
                    // The count only picks between the empty view and the list; items are added by
                    // OnItemReady.
                    var provisions = provisionRepository.GetProvisions();

                    // Only the count matters here: 0 shows the empty text and hides the loader,
                    // and any other count hides both.
                    if (provisions.Count == 0) 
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

                        // Exceptions from the callbacks are logged here instead of escaping the
                        // UI-thread action.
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
                    // Both tokens are deleted on the pool thread before the login screen is
                    // started from it.
                    globalInfo.DeleteAppToken();
                    globalInfo.DeleteLoginToken();

                    StartActivity(typeof(LoginActivity));
                } 
                catch (Exception ex)
                {
                
                    // Any other failure is logged and treated as no connection.
                    logger.Error(ex.ToString());
                    RunOnUiThread(() =>
                    {
                        try 
                        {

                            // Built inside RunOnUiThread because the dialog must be created and
                            // shown on the UI thread.
                            var builder = new AlertDialog.Builder(this);
                            builder.SetMessage("Nessuna connessione.");
                            builder.SetPositiveButton("Riprovare",  (d,x)=>
                            {
                                // The retry looks these views up again instead of reusing the ones
                                // captured in OnCreateInitialized.
                                var loader = FindViewById<TextView>(Resource.Id.loader);
                                var emptyResult = FindViewById<TextView>(Resource.Id.emptyResult);
                                
                                // The retry reruns the whole load, which again replaces the
                                // adapter and queues a new fetch.
                                LoadFirstProvisions(
                                    onShowLoader:()=> loader.Visibility = ViewStates.Visible,
                                    onHideLoader:()=> loader.Visibility = ViewStates.Gone,

                                    onShowEmptyResult:()=> emptyResult.Visibility = ViewStates.Visible,
                                    onHideEmptyResult:()=> emptyResult.Visibility = ViewStates.Gone
                                    );
                            });

                            // The dialog sets only a retry button, so choosing it is the only way
                            // to restart the load from here.
                            builder.Show();
                   
                        }
                        catch (Exception ex2)
                        {
                            logger.Error(ex2.ToString());
                        }

                    });
                }

            });
        }
    }
}
