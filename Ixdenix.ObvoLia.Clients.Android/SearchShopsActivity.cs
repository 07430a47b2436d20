/*
 * Shows a signed-in user a list of organizations that fills in the background and grows as they
 * scroll or search. OnCreate sends a user with no token to LoginActivity. Otherwise it wires the
 * item click, the repository's OnItemReady event, the scroll handler and the search button, then
 * queues the first page. Each fetch runs on a thread-pool thread: it puts its target adapter in
 * the thread-static fetchAdapter and calls GetOrganizations, whose OnItemReady rows are added on
 * the UI thread, then sets canLoadNewSet from the page's count. A search swaps in an empty adapter
 * and stores searchTerms, which later scroll fetches reuse.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Ixdenix.Api.ServiceLayer.Sdk;
using Ixdenix.Ccl.Http;

namespace Ixdenix.ObvoLia.Clients.Android
{
	[Activity(Label = "Obvolia",MainLauncher = false, Icon = "@drawable/icon")]
    public class SearchShopsActivity : BaseLayoutActivity
    {
        /// <summary>
        /// Given the connectivity manager in OnCreate, before any fetch is queued.
        /// </summary>
        private readonly ICacheProvider cacheProvider;
        private readonly IGlobalInfo globalInfo;
        /// <summary>
        /// Used from thread-pool threads, one queued work item per organization that has a logo id.
        /// </summary>
        private IImageLoader imageLoader;
        /// <summary>
        /// Its GetOrganizations raises OnItemReady for each row it fetches, and the handler
        /// attached in OnCreate adds those rows to the list.
        /// </summary>
        private IOrganizationRepository searchProvider;
        /// <summary>
        /// Turns a zero-based page index and pageSize into the start and end bounds passed to
        /// GetOrganizations.
        /// </summary>
        private IPager pager;

        /// <summary>
        /// Null until the first load finishes, and null still allows a scroll load. False while a
        /// page is being fetched or after a short or empty page. True after a full page or a failed
        /// page fetch.
        /// </summary>
        private bool? canLoadNewSet;
        /// <summary>
        /// Also sets the scroll trigger distance, pageSize / 4, which is 2 by integer division, and
        /// is the count a page must reach to be treated as full.
        /// </summary>
        private int pageSize = 10;
        /// <summary>
        /// The terms of the search that filled the list, null for the first load. Later pages are
        /// fetched for them.
        /// </summary>
        private string searchTerms;

        // Repository events are raised on the thread that fetches; each fetch names here the adapter its rows go to.
        [ThreadStatic] private static OrganizationListAdapter fetchAdapter;

        /// <summary>
        /// Takes every dependency from the caller, so other implementations can be passed in.
        /// </summary>
        public SearchShopsActivity(ICacheProvider cacheProvider, IGlobalInfo globalInfo, IImageLoader imageLoader, IOrganizationRepository searchProvider, IPager pager)
        {
            this.cacheProvider = cacheProvider;
            this.globalInfo = globalInfo;
            this.imageLoader = imageLoader;
            this.searchProvider = searchProvider;
            this.pager = pager;
        }

        /// <summary>
        /// Parameterless constructor that builds the default dependencies, with a cache span of
        /// 1440 minutes, one day.
        /// </summary>
        public SearchShopsActivity() : this(new CacheProvider(TimeSpan.FromMinutes(1440)),  new GlobalInfo(), new ImageLoader(),
            new OrganizationRepository(),  new Pager())
        {
        }

        /// <summary>
        /// Returns without calling the base method, so the back button has no effect on this
        /// screen.
        /// </summary>
        public override void OnBackPressed() 
        {
            //cerco di fare in modo che non possla tornare indietro
            return;
        }

        /// <summary>
        /// Sets the layout whose textSearch, btnSearch and organizations views OnCreate looks up.
        /// </summary>
        protected override void OnCreateEmptyContent(Bundle savedInstanceState)
        {
            SetContentView(Resource.Layout.SearchShops);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // With no token, no handler is wired and no fetch is queued, so this instance only
            // starts LoginActivity.
            if (globalInfo.GetUserToken() == null){
                StartActivity(typeof(LoginActivity));
                return;
            }

            ConnectivityManager connectivityManager = (ConnectivityManager)this.GetSystemService("connectivity");
            cacheProvider.SetManager(connectivityManager);
            
            // Local captured by the click handler and by its finally callback, so the dialog a
            // click shows is the one that fetch dismisses.
            ProgressDialog _progressDialog = null;

            var textSearch = FindViewById<EditText>(Resource.Id.textSearch);
            var btnSearch = FindViewById<Button>(Resource.Id.btnSearch);
            var organizationListView = FindViewById<ListView>(Resource.Id.organizations);
            organizationListView.ItemClick += (sender, e) =>
                                              {
                                                  var organizationActivity = new Intent(this, typeof (OrganizationActivity));
                                                  // Reads from whichever adapter is set now, because a
                                                  // search replaces it; e.Position indexes that
                                                  // adapter's rows.
                                                  var item = (organizationListView.Adapter as OrganizationListAdapter)[e.Position];

                                                  organizationActivity.PutExtra("organizationId", item.OrganizationId.ToString());
                                                  StartActivity(organizationActivity);
                                              };

            var adapter = new OrganizationListAdapter(this, new List<OrganizationViewModel>());
            organizationListView.Adapter = adapter;

            // Attached once per OnCreate; runs for every row of every fetch on this repository,
            // first load, scroll and search alike.
            searchProvider.OnItemReady += (sender, e) => {
                var item = e.Item as OrganizationViewModel;
                // Read here, on the raising thread, because the UI thread holds its own separate
                // copy of the [ThreadStatic] field and would not see the value the fetch set.
                var target = fetchAdapter;

                if (item.Organization.OrganizationPresentationEntity.LogoImgId.HasValue)
                {
                    // The logo load runs on its own pool thread, so the fetch thread raising this
                    // event is not held up, and its result is not used here.
                    ThreadPool.QueueUserWorkItem(p => imageLoader.Load(item.Organization.OrganizationPresentationEntity.LogoImgId, item.Organization.OrganizationPresentationEntity.LogoImgXOffset, item.Organization.OrganizationPresentationEntity.LogoImgYOffset));
                }

                // The handler can run on a thread-pool thread, and the adapter must be changed on
                // the UI thread. The rows go to the adapter of the fetch that raised them, so rows of
                // a fetch begun before a new search go to the old adapter, which no longer shows.
                RunOnUiThread(() =>
                                  {
                                      target.Organizations.Add(item);
                                      target.NotifyDataSetChanged();
                                  });
            };

            organizationListView.ScrollStateChanged += (sender, e) =>
                                                           {
                                                               // Count and adapter are read at scroll time, so the
                                                               // queued fetch works on the list as it was when the
                                                               // user scrolled.
                                                               int currentLastVisiblePos = e.View.LastVisiblePosition;
                                                               int totalLoadedOrganizations = e.View.Adapter.Count;
                                                               var pageAdapter = e.View.Adapter as OrganizationListAdapter;
                                                               var searchTerms = this.searchTerms;

                                                               // With pageSize 10 and 10 rows loaded, the bound is
                                                               // 10 - 2 = 8, so a load starts once position 9, the
                                                               // last row, is visible.
                                                               if (currentLastVisiblePos > (totalLoadedOrganizations - (pageSize / 4)) && (!canLoadNewSet.HasValue || canLoadNewSet.Value))
                                                               {
                                                                   // Cleared on the UI thread before queuing, so
                                                                   // further scroll events during the fetch queue no
                                                                   // second request.
                                                                   canLoadNewSet = false;
                                                                   ThreadPool.QueueUserWorkItem(o =>
                                                                                                    {
                                                                                                        // Set on the pool thread before the fetch, so the
                                                                                                        // OnItemReady events it raises on this thread find
                                                                                                        // the adapter captured at scroll time.
                                                                                                        fetchAdapter = pageAdapter;
                                                                                                        // With 10 rows, currentPage is 0 and page 1 is asked
                                                                                                        // for; with 20 rows, page 2. With 0 rows, after a
                                                                                                        // failed first load, currentPage is -1 and page 0 is
                                                                                                        // asked for again.
                                                                                                        var currentPage = (totalLoadedOrganizations / pageSize) - 1; //pages index start from 0
                                                                                                        var newStartFrom = pager.GetStartFrom(currentPage + 1, pageSize);
                                                                                                        var newEndIndex = pager.GetEndIndex(currentPage + 1, pageSize);

                                                                                                        try
                                                                                                        {
                                                                                                            // Uses the terms captured at scroll time, so the
                                                                                                            // next page matches the search that filled this
                                                                                                            // list.
                                                                                                            var organizations = searchProvider.GetOrganizations(searchTerms, newStartFrom, newEndIndex);

                                                                                                            // The flag changes only if this list still shows; a
                                                                                                            // page of 10 leaves loading open, while 7 rows stop
                                                                                                            // further scroll loads for this list.
                                                                                                            RunOnUiThread(() => { if (organizationListView.Adapter == pageAdapter) canLoadNewSet = organizations.Count >= pageSize; });
                                                                                                        }
                                                                                                        catch (Exception)
                                                                                                        {
                                                                                                            // A failed fetch shows the alert and sets
                                                                                                            // canLoadNewSet again, so a later scroll asks for
                                                                                                            // the page again.
                                                                                                            RunOnUiThread(() => { if (organizationListView.Adapter == pageAdapter) canLoadNewSet = true; });
                                                                                                            ShowFetchFailed();
                                                                                                        }
                                                                                                    });
                                                               }
                                                           };

            // The first page is fetched off the UI thread, and its rows go to the initial adapter.
            ThreadPool.QueueUserWorkItem(o =>
                                             {
                                             fetchAdapter = adapter;
                                             try
                                             {
                                                // First page with no search text, rows 1 to
                                                // pageSize. If this fails, the alert shows,
                                                // canLoadNewSet stays null and a scroll can still
                                                // try the next page.
                                                var organizations = searchProvider.GetOrganizations(null, start: 1, end: this.pageSize);

                                                // If a search has replaced the adapter before this
                                                // returns, the flag is left to that search's fetch.
                                                RunOnUiThread(() => { if (organizationListView.Adapter == adapter) canLoadNewSet = organizations.Count >= pageSize; });
                                             }
                                             catch (Exception)
                                             {
                                                ShowFetchFailed();
                                             }
                                             });

            // Each click starts a new list for the entered text, replacing whatever the list held.
            btnSearch.Click += (sender, e) =>{
                // Read on the UI thread, then used by the queued fetch and stored for later scroll
                // pages.
                var searchTerms = textSearch.Text;

                try
                {
                    //chiudo automaticamente la tastiera
                    var imm = (InputMethodManager)GetSystemService("input_method");
                    imm.HideSoftInputFromWindow(textSearch.WindowToken, 0);

                    // Shown before the fetch is queued, and dismissed in that fetch's finally
                    // block.
                    _progressDialog = ProgressDialog.Show(this, "Attendi...", "Cerchiamo i negozi...", true);

                    //ricreo (svuoto) l'adapter cosi' da svuotare l'elenco dei negozi attuale
                    var searchAdapter = new OrganizationListAdapter(this, new List<OrganizationViewModel>());
                    // The rows of the fetch queued below go to this new adapter.
                    organizationListView.Adapter = searchAdapter;
                    // Later pages of this list are fetched for these terms.
                    this.searchTerms = searchTerms;

                    // Only this first page is fetched here; later pages of the search come from
                    // the scroll handler.
                    ThreadPool.QueueUserWorkItem(o =>
                                                     {
                                                         // Routes the OnItemReady rows of this fetch to the
                                                         // new adapter, not to any list shown earlier.
                                                         fetchAdapter = searchAdapter;
                                                         try
                                                         {
                                                            var organizations = searchProvider.GetOrganizations(searchTerms, start: 1, end: this.pageSize);

                                                            // Same guard as the other fetches: a newer search's
                                                            // adapter keeps its own flag.
                                                            RunOnUiThread(() => { if (organizationListView.Adapter == searchAdapter) canLoadNewSet = organizations.Count >= pageSize; });
                                                         }
                                                         catch (Exception)
                                                         {
                                                             ShowFetchFailed();
                                                         }
                                                         finally
                                                         {
                                                             // Dismissed on the UI thread whatever the fetch
                                                             // outcome, since the dialog belongs to that thread.
                                                             RunOnUiThread(() =>
                                                                               {
                                                                               // Null check for the case where ProgressDialog.Show
                                                                               // returned no dialog.
                                                                               if (_progressDialog != null)
                                                                                   _progressDialog.Dismiss();
                                                                               });
                                                         }
                                                     });
                }
                catch (ApiEmptyResult)
                {
                    // Only the steps run on the UI thread above can end up here; the queued fetch
                    // catches its own exceptions inside the work item.
                    if (_progressDialog != null)
                        _progressDialog.Dismiss();

                    // Alert shown on the UI thread, whose OK button only closes it.
                    AlertDialog.Builder builder = new AlertDialog.Builder(this);
                    builder.SetMessage("Non va internet. Riprovare piu' tardi");
                    builder.SetPositiveButton("Ok", delegate { });
                    builder.Show();
                }
            };
        }
    }
}
