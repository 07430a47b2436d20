/*
 * Base activity that authenticates the app against the auth service, sets up push registration and
 * location tracking, and gives derived screens a common header and navigation menu. OnCreate runs
 * four steps in order. CheckAuthentication sends the user to LoginActivity when there is no user
 * token. InitApp gets an app token, and InitManagers registers the device for push and starts
 * location updates. Subclasses hook in through OnCreateEmptyContent, which runs before any network
 * work, and OnCreateInitialized, which runs only once the app token step succeeds. Location fixes
 * are rounded and compared against the shared Global.Lat/Lng, so a position is posted only when it
 * has moved.
 */
using System;
using Android.App;
using Android.Locations;
using Android.OS;
using Android.Text.Style;
using Android.Text;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Graphics;
using PushSharp;
using PushSharp.Client;
using Android.Provider;
using Android.Views;
using Ixdenix.Notification.BusinessLayer.Data;
using System.Threading;
using Ixdenix.ObvoLia.ServiceLayer.Sdk;
using Ixdenix.Api.ServiceLayer.Sdk;
using System.Collections.Generic;
using System.Linq;

namespace Ixdenix.ObvoLia.Clients.Android
{
    public class BaseLayoutActivity : Activity, ILocationListener
    {
        #region Private Fields
        /// <summary>
        /// Dependencies are injected through the constructor so they can be replaced; the
        /// parameterless constructor builds the concrete implementations.
        /// </summary>
        private IGlobalInfo globalInfo;
        private INotificationRepository notificationRepository;
        private ILogger logger;
        private IPositionRepository positionRepository;

        private ObvoLiaStartupServiceProvider startup;

        /// <summary>
        /// Stays null until InitializeLocationManager runs, which also acts as its run-once guard;
        /// GetPosition treats null as "no position".
        /// </summary>
        protected LocationManager locationManager;
        protected string locationProvider;

        #endregion

        #region Public Constructors
        /// <summary>
        /// Runs once per process before the first instance is created, so the shared Global state
        /// exists before OnLocationChanged reads Global.Lat/Lng.
        /// </summary>
        static BaseLayoutActivity()
        {
            Global.Init();
        }

        public BaseLayoutActivity(
            IGlobalInfo globalInfo,
            INotificationRepository notificationRepository,
            ILogger logger,
            IPositionRepository positionRepository,
            ObvoLiaStartupServiceProvider startup)
        {
            this.startup = startup;

            this.positionRepository = positionRepository;
            this.logger = logger;
            this.globalInfo = globalInfo;
            this.notificationRepository = notificationRepository;
            this.logger = logger;
        }

        public BaseLayoutActivity() : this(new GlobalInfo(), new NotificationRepository(), new Logger(), new PositionRepository(), new ObvoLiaStartupServiceProvider())
        {
        }

        /// <summary>
        /// Returns true when an app token already exists or was just obtained. On any exception it
        /// logs, shows a dialog and returns false, so OnCreate skips the rest of initialization.
        /// </summary>
        protected bool InitApp(Bundle savedInstanceState)
        {
            try
            {
                // Authenticate requests on services
                if (this.globalInfo.GetAppToken() == null)
                {
                    // This System use static credentials
                    var startupAuthService = new Ixdenix.Auth.ServiceLayer.Sdk.AuthService(this.startup, new Ixdenix.Ccl.Http.ApiClient());
                    // The static AppId/AppSecret pair is exchanged for an app token, which is
                    // stored so later launches skip this call while GetAppToken returns non-null.
                    var resultAuthenticateApp = startupAuthService.AppSignIn(new Ixdenix.Auth.ServiceLayer.Contract.AppSignInRequest()
                    {
                        AppId = this.globalInfo.AppId,
                        AppSecret = this.globalInfo.AppSecret
                    });
                    this.globalInfo.SetAppToken(resultAuthenticateApp.Result.Value);
                }

                return true;
            }
            catch (Exception exc)
            {
                this.logger.Error(exc.ToString());

                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetMessage("Nessuna connessione.");
                // The retry button repeats the same continuation as OnCreate (InitManagers, then
                // OnCreateInitialized) but does not re-run OnCreateEmptyContent, which has already
                // run. Each failed retry opens a new dialog.
                builder.SetPositiveButton("Riprovare", (d, x) =>
                {
                    if (this.InitApp(savedInstanceState))
                    {
                        this.InitManagers(savedInstanceState);
                        this.OnCreateInitialized(savedInstanceState);
                    }
                });
                builder.Show();

                return false;
            }
        }
        protected void InitHeader()
        {
            // Set title
            this.ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#fff5f5f5")));
            SpannableString title = new SpannableString("Obvolia");
            // The span covers the whole title, from 0 to Length, so every character is drawn
            // black.
            title.SetSpan(new ForegroundColorSpan(Color.Black), 0, 0 + title.Length(), SpanTypes.InclusiveInclusive);
            this.ActionBar.TitleFormatted = title;
        }
        protected virtual void OnCreateInitialized(Bundle savedInstanceState)
        {
        }
        protected virtual void OnCreateEmptyContent(Bundle savedInstanceState)
        {
        }
        /// <summary>
        /// When there is no user token it starts LoginActivity and returns false, which makes
        /// OnCreate skip header, content and app initialization. The current activity is not
        /// finished here.
        /// </summary>
        protected virtual bool CheckAuthentication(Bundle savedInstanceState)
        {
            if (this.globalInfo.GetUserToken() == null)
            {
                this.StartActivity(typeof(LoginActivity));
                return false;
            }

            return true;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Check authentication
            base.OnCreate(savedInstanceState);
            // Order matters: the header and empty content are set up before the possibly slow or
            // failing app sign-in, and OnCreateInitialized runs only after a token is available.
            if (this.CheckAuthentication(savedInstanceState))
            {
                this.InitHeader();
                this.OnCreateEmptyContent(savedInstanceState);
                if (this.InitApp(savedInstanceState))
                {
                    this.InitManagers(savedInstanceState);
                    this.OnCreateInitialized(savedInstanceState);
                }
            }
        }

        /// <summary>
        /// Any exception in the push checks is logged and also skips InitializeLocationManager,
        /// because both share one try block.
        /// </summary>
        private void InitManagers(Bundle savedInstanceState)
        {
            try
            {
                // Register device
                PushClient.CheckDevice(this);
                PushClient.CheckManifest(this);
                PushClient.Register(this, PushHandlerBroadcastReceiver.SENDER_IDS);

                string deviceId = Settings.Secure.GetString(this.ContentResolver, Settings.Secure.AndroidId);
                string deviceIdSaved = this.globalInfo.GetDeviceId();

                string pushId = this.globalInfo.GetRegistrationId();
                string pushIdClient = PushClient.GetRegistrationId(this);

                // Re-registers when the Android ID differs from the stored one or the stored push
                // ID is empty or differs from the client's. Example: if a previous RegisterToken
                // failed, the device ID now matches, but pushId is still old or empty, so
                // registration is tried again.
                if (string.IsNullOrEmpty(deviceIdSaved) || deviceId != deviceIdSaved || string.IsNullOrEmpty(pushId) || pushId != pushIdClient)
                {
                    // The network call runs on a thread-pool thread. The registration ID is saved
                    // only after RegisterToken succeeds, while the device ID below is saved at
                    // once on the calling thread.
                    ThreadPool.QueueUserWorkItem(o =>
                    {
                        try
                        {
                            notificationRepository.RegisterToken(deviceId, pushIdClient);
                            this.globalInfo.SetRegistrationId(pushIdClient);
                        }
                        catch (Exception e)
                        {
                            this.logger.Error(e.ToString());
                        }
                    });

                    this.globalInfo.SetDeviceId(deviceId);
                }

                // Register location
                this.InitializeLocationManager();
            }
            catch (Exception exc)
            {
                this.logger.Error(exc.ToString());
            }
        }        

        /// <summary>
        /// Returns a PositionLatLng whose Lat and Lng are null when there is no manager, no
        /// provider or no last known fix. An empty provider string passes the null check and is
        /// still queried.
        /// </summary>
        protected PositionLatLng GetPosition()
        {
            decimal? lat = null;
            decimal? lng = null;
            if (this.locationManager != null && this.locationProvider != null)
            {
                // Get the last known location
                Location lastKnownLocation = this.locationManager.GetLastKnownLocation(this.locationProvider);
                if (lastKnownLocation != null)
                {
                    lat = Convert.ToDecimal(lastKnownLocation.Latitude);
                    lng = Convert.ToDecimal(lastKnownLocation.Longitude);
                }
            }

            return this.RoundPosition(lat, lng);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Rounds each coordinate to three decimals with Math.Round's default to-even midpoint
        /// rule; null stays null. Example: 45.46462 becomes 45.465 and 9.18951 becomes 9.190.
        /// </summary>
        private PositionLatLng RoundPosition(decimal? lat, decimal? lng)
        {
            return new PositionLatLng()
            {
                Lat = (lat == null)?((decimal?)null):Math.Round((decimal)lat, 3),
                Lng = (lng == null) ? ((decimal?)null) : Math.Round((decimal)lng, 3)
            };
        }
        #endregion

        #region Private Methods/Location Manager
        public void OnProviderEnabled(string provider)
        {
            System.Console.WriteLine("Location on " + provider, "INFO");
            this.logger.Log("Location on " + provider, "INFO");
        }
        public void OnProviderDisabled(string provider)
        {
            System.Console.WriteLine("Location off " + provider, "INFO");
            this.logger.Log("Location off " + provider, "INFO");
        }
        public void OnStatusChanged(string provider, Availability status, Bundle extras)
        {
            System.Console.WriteLine("Location status " + provider + " - " + status, "INFO");
            this.logger.Log("Location status " + provider + " - " + status, "INFO");
        }
        /// <summary>
        /// The rounded position decides whether anything happens. Movement that does not change the
        /// third decimal is ignored, which filters small jitter between fixes.
        /// </summary>
        public void OnLocationChanged(Location location)
        {
            PositionLatLng currentPosition = this.RoundPosition(Convert.ToDecimal(location.Latitude), Convert.ToDecimal(location.Longitude));
            if (currentPosition != null)
            {
                if (Global.Lat != currentPosition.Lat || Global.Lng != currentPosition.Lng)
                {
                    ThreadPool.QueueUserWorkItem(p =>
                    {
                        try
                        {
                            // The unrounded coordinates are posted, while Global keeps the rounded
                            // ones for comparison. Global is updated only after a successful post,
                            // so a failed post is retried on the next differing fix.
                            this.positionRepository.PositionCreate(Convert.ToDecimal(location.Latitude), Convert.ToDecimal(location.Longitude));

                            Global.Lat = currentPosition.Lat;
                            Global.Lng = currentPosition.Lng;
                        }
                        catch (Exception exc)
                        {
                            this.logger.Error(exc.ToString());
                        }
                    });

                    // These log lines run immediately on the calling thread, whether or not the
                    // background post later succeeds.
                    System.Console.WriteLine("Location set by " + location.Provider + " / " + location.Latitude + " / " + location.Longitude);
                    this.logger.Log("Location set by " + location.Provider + " / " + location.Latitude + " / " + location.Longitude, "INFO");
                }
            }
        }
        /// <summary>
        /// Runs its body only once per instance, while locationManager is null. Later calls, such
        /// as a dialog retry, do not register a second listener.
        /// </summary>
        private void InitializeLocationManager()
        {
            if (this.locationManager == null)
            {
                this.locationManager = (LocationManager)this.GetSystemService(Context.LocationService);

                Criteria criteriaForLocationService = new Criteria
                {
                    Accuracy = Accuracy.Fine
                };
                // Only enabled providers that satisfy fine accuracy are listed, and the first one
                // is used. With none, the provider becomes an empty string, and any exception from
                // the calls below reaches InitManagers's catch.
                IList<string> acceptableLocationProviders = this.locationManager.GetProviders(criteriaForLocationService, true);

                if (acceptableLocationProviders.Any())
                {
                    this.locationProvider = acceptableLocationProviders.First();
                }
                else
                {
                    this.locationProvider = string.Empty;
                }
               
                if (this.locationManager.IsProviderEnabled(this.locationProvider))
                {
                    // Updates are requested at most once per hour (3600000 ms) and only after at
                    // least 100 metres of movement, with this activity as the listener.
                    this.locationManager.RequestLocationUpdates(this.locationProvider, 3600000, 100, this);
                    System.Console.WriteLine(this.locationProvider + "LOCATION UPDATED");
                }
                else
                {
                    System.Console.WriteLine(this.locationProvider + " is not available. Does the device have location services enabled?");
                }
            }    
        }
        #endregion

        #region BaseActivity
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // The login screen gets no menu, and OnOptionsItemSelected ignores items there for the
            // same reason.
            if (!(this is LoginActivity))
                this.MenuInflater.Inflate(Resource.Menu.MainMenu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (!(this is LoginActivity))
            {

                // Each item starts its activity unless the current screen is already that
                // activity. In that case it breaks and falls through to the base handler instead
                // of stacking a duplicate screen.
                switch (item.ItemId)
                {
                    case Resource.Id.mainmenu_feeds:
                        if (!(this is FeedsActivity))
                        {
                            Intent intentFeeds = new Intent(this, typeof(FeedsActivity));
                            StartActivity(intentFeeds);
                            return true;
                        }
                        break;
                    case Resource.Id.mainmenu_offers:
                        if (!(this is OffersActivity))
                        {
                            Intent intentOffers = new Intent(this, typeof(OffersActivity));
                            StartActivity(intentOffers);
                            return true;
                        }
                        break;
                    case Resource.Id.mainmenu_provisions:
                        if (!(this is ProvisionsActivity))
                        {
                            Intent intentProvisions = new Intent(this, typeof(ProvisionsActivity));
                            StartActivity(intentProvisions);
                            return true;
                        }
                        break;
                    case Resource.Id.mainmenu_notifications:
                        if (!(this is NotificationsActivity))
                        {
                            Intent intentNotifications = new Intent(this, typeof(NotificationsActivity));
                            StartActivity(intentNotifications);
                            return true;
                        }
                        break;
                }
            }

            return base.OnOptionsItemSelected(item);
        }
        #endregion

        /// <summary>
        /// Shows, on the UI thread, the alert for a fetch that failed.
        /// </summary>
        protected void ShowFetchFailed()
        {
            // Posting to the UI thread lets callers invoke this from thread-pool work items, since
            // dialogs can only be shown from the UI thread.
            RunOnUiThread(() =>
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetMessage("Non va internet. Riprovare piu' tardi");
                builder.SetPositiveButton("Ok", delegate { });
                builder.Show();
            });
        }
    }
}
