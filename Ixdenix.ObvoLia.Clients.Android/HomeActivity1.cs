/*
 * Home screen activity that shows the Home layout and wires four image buttons and a logout button
 * so that each click starts one other activity. A back press shows the device home screen instead
 * of closing this activity.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Ixdenix.ObvoLia.Clients.Android
{
	[Activity (Label = "Obvolia", MainLauncher = false, Icon = "@drawable/icon")]
	public class HomeActivity1 : BaseLayoutActivity
	{
		private ImageButton searchProduct;
		private ImageButton searchShop;
		private ImageButton searchProductFavorite;
		private ImageButton searchShopFavorite;
		private Button logout;

		private IGlobalInfo globalInfo;
		private INotificationRepository notificationRepository;

		/// <summary>
		/// Takes its dependencies as parameters so they can be supplied from outside. The
		/// parameterless constructor below passes new GlobalInfo and NotificationRepository
		/// instances.
		/// </summary>
		public HomeActivity1 (IGlobalInfo globalInfo,
		                      INotificationRepository notificationRepository)
		{
			this.globalInfo = globalInfo;
			this.notificationRepository = notificationRepository;
		}

		/// <summary>
		/// Android creates activities through a parameterless constructor, so this is the one that
		/// runs at launch.
		/// </summary>
		public HomeActivity1 ()
			: this (new GlobalInfo (), new NotificationRepository()) {}

		protected override void OnResume ()
		{
			base.OnResume ();
		}

		/// <summary>
		/// Base is not called, so the activity is not finished. An ActionMain intent with
		/// CategoryHome brings up the launcher and leaves this activity in its task.
		/// </summary>
		public override void OnBackPressed ()
		{
			Intent startMain = new Intent(Intent.ActionMain);
			startMain.AddCategory(Intent.CategoryHome);
			startMain.SetFlags(ActivityFlags.NewTask);
			StartActivity(startMain);
		}

		/// <summary>
		/// Supplies the Home layout whose button ids OnCreate looks up.
		/// </summary>
		protected override void OnCreateEmptyContent(Bundle savedInstanceState)
		{
			SetContentView(Resource.Layout.Home);
		}

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			// Each lookup assumes the Home layout is already set when base.OnCreate returns. If an
			// id is missing, FindViewById gives null and the Click subscription that follows
			// throws.
			searchProduct = FindViewById<ImageButton>( Resource.Id.searchProduct);

			searchProduct.Click += (sender, e) =>                            
			{
				StartActivity(typeof(OffersActivity));
			};

			searchShop = FindViewById<ImageButton>( Resource.Id.searchShop);

			searchShop.Click += (sender, e) =>                            
			{
				StartActivity(typeof(SearchShopsActivity));
			};

			searchProductFavorite = FindViewById<ImageButton>(Resource.Id.searchProductFavorite);

			searchProductFavorite.Click += (sender, e) =>                            
			{
				StartActivity(typeof(SearchProductFavoriteActivity));
			};

			searchShopFavorite = FindViewById<ImageButton>(Resource.Id.searchShopFavorite);

			searchShopFavorite.Click += (sender, e) =>                            
			{
				StartActivity(typeof(SearchShopsFavoriteActivity));
			};

			logout = FindViewById<Button>(Resource.Id.btnLogout);

			logout.Click += (sender, e) =>                            
			{
				StartActivity(typeof(LogoutActivity));
			};
		}


	}
}
