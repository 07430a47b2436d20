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
	/// <summary>
	/// Not the launcher activity, so it opens only through an intent.
	/// </summary>
	[Activity(Label = "Obvolia",MainLauncher = false, Icon = "@drawable/icon")]
    public class SearchShopsActivity : BaseLayoutActivity
    {
        private readonly ICacheProvider cacheProvider;
        private readonly IGlobalInfo globalInfo;
        private IImageLoader imageLoader;
        private IOrganizationRepository searchProvider;
        private IPager pager;

        /// <summary>
        /// Null until the first load finishes, and null still allows a scroll load. False while a
        /// page is being fetched or after a short or empty page. True after a full page.
        /// </summary>
        private bool? canLoadNewSet;
        /// <summary>
        /// Rows per page. It also sets the scroll trigger: pageSize / 4 is 2 with integer division.
        /// </summary>
        private int pageSize = 10;

        public SearchShopsActivity(ICacheProvider cacheProvider, IGlobalInfo globalInfo, IImageLoader imageLoader, IOrganizationRepository searchProvider, IPager pager)
        {
            this.cacheProvider = cacheProvider;
            this.globalInfo = globalInfo;
            this.imageLoader = imageLoader;
            this.searchProvider = searchProvider;
            this.pager = pager;
        }

        /// <summary>
        /// Android creates activities through this parameterless constructor, so it wires in the
        /// default implementations. The cache lifetime is 1440 minutes, one day.
        /// </summary>
        public SearchShopsActivity() : this(new CacheProvider(TimeSpan.FromMinutes(1440)),  new GlobalInfo(), new ImageLoader(),
            new OrganizationRepository(),  new Pager())
        {
        }

        public override void OnBackPressed() 
        {
            //cerco di fare in modo che non possla tornare indietro
            return;
        }

        protected override void OnCreateEmptyContent(Bundle savedInstanceState)
        {
            SetContentView(Resource.Layout.SearchShops);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Without a token, open the login screen and return before any view handler or fetch
            // is set up.
            if (globalInfo.GetUserToken() == null){
                StartActivity(typeof(LoginActivity));
                return;
            }

            ConnectivityManager connectivityManager = (ConnectivityManager)this.GetSystemService("connectivity");
            // The connectivity manager is handed over before the first fetch is queued below.
            cacheProvider.SetManager(connectivityManager);
            
            ProgressDialog _progressDialog = null;

            var textSearch = FindViewById<EditText>(Resource.Id.textSearch);
            var btnSearch = FindViewById<Button>(Resource.Id.btnSearch);
            var organizationListView = FindViewById<ListView>(Resource.Id.organizations);
            organizationListView.ItemClick += (sender, e) =>
                                              {
                                                  var organizationActivity = new Intent(this, typeof (OrganizationActivity));
                                                  // Reads the adapter the list holds now, because each
                                                  // search replaces it. e.Position indexes that
                                                  // adapter's rows.
                                                  var item = (organizationListView.Adapter as OrganizationListAdapter)[e.Position];

                                                  organizationActivity.PutExtra("organizationId", item.OrganizationId.ToString());
                                                  StartActivity(organizationActivity);
                                              };

            var adapter = new OrganizationListAdapter(this, new List<OrganizationViewModel>());
            organizationListView.Adapter = adapter;

            // Rows reach the list only through this handler. The fetch calls below use their
            // return value just for its count.
            searchProvider.OnItemReady += (sender, e) => {
                var item = e.Item as OrganizationViewModel;

                if (item.Organization.OrganizationPresentationEntity.LogoImgId.HasValue)
                {
                    // Logos load on the thread pool so a slow image does not hold up adding the
                    // row. Shops without a logo id skip this.
                    ThreadPool.QueueUserWorkItem(p => imageLoader.Load(item.Organization.OrganizationPresentationEntity.LogoImgId, item.Organization.OrganizationPresentationEntity.LogoImgXOffset, item.Organization.OrganizationPresentationEntity.LogoImgYOffset));
                }

                // The handler can run on a thread-pool thread, and the adapter must be changed on
                // the UI thread. It looks up the current adapter, so after a new search the rows
                // go to the new one.
                RunOnUiThread(() =>
                                  {
                                      var current = organizationListView.Adapter as OrganizationListAdapter;
                                      current.Organizations.Add(item);
                                      current.NotifyDataSetChanged();
                                  });
            };

            organizationListView.ScrollStateChanged += (sender, e) =>
                                                           {
                                                               int currentLastVisiblePos = e.View.LastVisiblePosition;
                                                               // Read here on the UI thread, before the work item
                                                               // is queued.
                                                               int totalLoadedOrganizations = e.View.Adapter.Count;

                                                               // With 10 per page the trigger is 2 rows from the
                                                               // end. With 10 rows loaded it fires once position 9,
                                                               // the last row, is visible (9 > 8).
                                                               if (currentLastVisiblePos > (totalLoadedOrganizations - (pageSize / 4)) && (!canLoadNewSet.HasValue || canLoadNewSet.Value))
                                                               {
                                                                   // Cleared before queuing so further scroll events
                                                                   // cannot start a second fetch of the same page.
                                                                   canLoadNewSet = false;
                                                                   ThreadPool.QueueUserWorkItem(o =>
                                                                                                    {
                                                                                                        // For example, 20 rows loaded gives page 1, so page
                                                                                                        // 2 is asked for next.
                                                                                                        var currentPage = (totalLoadedOrganizations / pageSize) - 1; //pages index start from 0
                                                                                                        var newStartFrom = pager.GetStartFrom(currentPage + 1, pageSize);
                                                                                                        var newEndIndex = pager.GetEndIndex(currentPage + 1, pageSize);

                                                                                                        try
                                                                                                        {
                                                                                                            var organizations = searchProvider.GetOrganizations(textSearch.Text, newStartFrom, newEndIndex);

                                                                                                            // A page shorter than pageSize marks the end of the
                                                                                                            // results, so scrolling stops loading.
                                                                                                            canLoadNewSet = organizations.Count >= pageSize;
                                                                                                        }
                                                                                                        catch (ApiEmptyResult)
                                                                                                        {
                                                                                                            // An empty result leaves canLoadNewSet false, so no
                                                                                                            // more pages are asked for.
                                                                                                            var organizations = new List<OrganizationViewModel>();
                                                                                                        }
                                                                                                    });
                                                               }
                                                           };

            ThreadPool.QueueUserWorkItem(o =>
                                             {
                                             try
                                             {
                                                // First page with no search text, rows 1 to
                                                // pageSize. If this throws ApiEmptyResult,
                                                // canLoadNewSet stays null and a scroll can still
                                                // try the next page.
                                                var organizations = searchProvider.GetOrganizations(null, start: 1, end: this.pageSize);

                                                canLoadNewSet = organizations.Count >= pageSize;
                                             }
                                             catch (ApiEmptyResult)
                                             {
                                             }
                                             });

            btnSearch.Click += (sender, e) =>{
                // The text is read on the UI thread before the fetch is queued.
                var searchTerms = textSearch.Text;

                try
                {
                    //chiudo automaticamente la tastiera
                    var imm = (InputMethodManager)GetSystemService("input_method");
                    imm.HideSoftInputFromWindow(textSearch.WindowToken, 0);

                    // Indeterminate dialog. The local is captured by the finally block below, and
                    // each click replaces it.
                    _progressDialog = ProgressDialog.Show(this, "Attendi...", "Cerchiamo i negozi...", true);

                    //ricreo (svuoto) l'adapter cosi' da svuotare l'elenco dei negozi attuale
                    var adapter2 = new OrganizationListAdapter(this, new List<OrganizationViewModel>());
                    // From here on, rows from OnItemReady go to this new adapter.
                    organizationListView.Adapter = adapter2;

                    ThreadPool.QueueUserWorkItem(o =>
                                                     {
                                                         try
                                                         {
                                                            // Every search starts again at the first page, and
                                                            // canLoadNewSet is set from this page alone.
                                                            var organizations = searchProvider.GetOrganizations(searchTerms, start: 1, end: this.pageSize);

                                                            canLoadNewSet = organizations.Count >= pageSize;
                                                         }
                                                         catch (ApiEmptyResult)
                                                         {
                                                         }
                                                         finally
                                                         {
                                                             // Hidden on the UI thread whatever the fetch
                                                             // outcome, since the dialog belongs to that thread.
                                                             RunOnUiThread(() =>
                                                                               {
                                                                               if (_progressDialog != null)
                                                                                   _progressDialog.Hide();
                                                                               });
                                                         }
                                                     });
                }
                catch (ApiEmptyResult)
                {
                    if (_progressDialog != null)
                        _progressDialog.Hide();

                    AlertDialog.Builder builder = new AlertDialog.Builder(this);
                    builder.SetMessage("Non va internet. Riprovare piu' tardi");
                    builder.SetPositiveButton("Ok", delegate { });
                    builder.Show();
                }
            };
        }
    }
}
