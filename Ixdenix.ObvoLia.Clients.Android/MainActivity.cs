/*
 * Drives one screen that signs the app in, registers for push messages, logs the user in through a
 * web page and reports device location to the backend. OnCreate fetches the API configuration and
 * an app token synchronously, sets up GPS updates and registers with the push service. Once the
 * login page reports authentication, it takes the user token from the page URL and registers the
 * push id for the device. Location callbacks from the GPS and network providers post the owner
 * position using the two tokens held in fields and send an info alert, as do provider state
 * changes. OnCreate must run before OnResume, which relies on the location manager it creates.
 */
using System;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Webkit;
using Android.Graphics;
using Android.Content;
using Android.Net;
using Ixdenix.Notification.ServiceLayer.Sdk;
using Ixdenix.Notification.ServiceLayer.Contract;
using Ixdenix.Notification.BusinessLayer.Entities;
using Ixdenix.Alert.ServiceLayer.Sdk;
using Ixdenix.Alert.ServiceLayer.Contract;
using Ixdenix.Alert.BusinessLayer.Entities;
using Ixdenix.Auth.ServiceLayer.Sdk;
using Ixdenix.Auth.ServiceLayer.Contract;
using Ixdenix.Ccl.Http;
using Ixdenix.Api.ServiceLayer.Contract;
using Ixdenix.Api.ServiceLayer.Sdk;
using Ixdenix.ObvoLia.ServiceLayer.Sdk;
using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.Clients.Android
{
  [Activity(Label = "Call Application", MainLauncher = false, Icon = "@drawable/icon")]
  public class MainActivity : Activity, global::Android.Locations.ILocationListener
  {
    /// <summary>
    /// Set only by the login web view's authentication handler, from the page URL; PositionCreate
    /// sends whatever it holds when a fix arrives.
    /// </summary>
    string userToken;
    /// <summary>
    /// Set in OnCreate from the app sign-in result and reused for position posts and push token
    /// registration.
    /// </summary>
    string appToken;

    global::Android.Locations.LocationManager _locationManager;
    /// <summary>
    /// First enabled provider meeting fine accuracy, or empty when none does; only used to read the
    /// last known location at start-up.
    /// </summary>
    string _locationProvider;

    /// <summary>
    /// Adds network-provider updates on every resume, alongside the GPS updates requested in
    /// OnCreate; both feed this activity's OnLocationChanged.
    /// </summary>
    protected override void OnResume()
    {
      base.OnResume();

      var provider = global::Android.Locations.LocationManager.NetworkProvider;

      if (_locationManager.IsProviderEnabled(provider))
      {
        // At most every 2000 ms, and only after at least 1 metre of movement.
        _locationManager.RequestLocationUpdates(
          provider,
          2000,
          1,
          this);

        System.Console.WriteLine(provider + "LOCATION UPDATED");
      }
      else
      {
        System.Console.WriteLine(provider + " is not available. Does the device have location services enabled?");
      }
    }

    /// <summary>
    /// Both the GPS and the network updates stop when the activity goes.
    /// </summary>
    protected override void OnDestroy()
    {
      base.OnDestroy();
      _locationManager.RemoveUpdates(this);
    }

    /// <summary>
    /// Each fix builds fresh service clients, posts the coordinates as an owner position, then
    /// sends an info alert naming the provider that produced it; both calls share one ApiClient.
    /// </summary>
    public void OnLocationChanged(global::Android.Locations.Location location)
    {
      // Puts the current second of the minute before the latitude, so successive fixes show as
      // different text.
      FindViewById<TextView>(Resource.Id.status_text).Text =
           System.DateTime.Now.Second
           + " "
           + location.Latitude.ToString();

      GlobalInfo globalInfo = new GlobalInfo();

      ApiClient apiClient = new ApiClient();

      OwnerService ownerService =
        new OwnerService(
          new ObvoLiaStartupService(globalInfo.ConfigurationApiUrl),
          apiClient);

      ownerService.PositionCreate(appToken, userToken, new PositionCreateRequest()
      {
        Lat = Convert.ToDecimal(location.Latitude),
        Lng = Convert.ToDecimal(location.Longitude),
        TypeId = PositionTypeBaseData.Owner
      });

      System.Console.WriteLine("Location set by " + location.Provider);

      AlertService alertService =
        new AlertService(
          new ObvoLiaStartupService(globalInfo.ConfigurationApiUrl),
          apiClient);

      alertService.AddAlert(new AddAlertRequest()
      {
        Alert = new AlertData()
        {
          Context = "Android",
          Message = "Location set by " + location.Provider,
          Level = "INFO"
        }

      });

    }

    /// <summary>
    /// Provider on/off and status callbacks only write to the console and forward the same text as
    /// an info alert.
    /// </summary>
    public void OnProviderEnabled(string provider)
    {
      System.Console.WriteLine("Location on " + provider);

      GlobalInfo globalInfo = new GlobalInfo();

      AlertService alertService =
        new AlertService(
          new ObvoLiaStartupService(globalInfo.ConfigurationApiUrl),
          new ApiClient());

      alertService.AddAlert(new AddAlertRequest()
      {
        Alert = new AlertData()
        {
          Context = "Android",
          Message = "Location on " + provider,
          Level = "INFO"
        }

      });
    }

    public void OnProviderDisabled(string provider)
    {
      System.Console.WriteLine("Location off " + provider);

      GlobalInfo globalInfo = new GlobalInfo();

      AlertService alertService =
        new AlertService(
          new ObvoLiaStartupService(globalInfo.ConfigurationApiUrl),
          new ApiClient());

      alertService.AddAlert(new AddAlertRequest()
      {
        Alert = new AlertData()
        {
          Context = "Android",
          Message = "Location off " + provider,
          Level = "INFO"
        }

      });
    }

    public void OnStatusChanged(string provider, global::Android.Locations.Availability status, global::Android.OS.Bundle extras)
    {
      System.Console.WriteLine("Location status " + provider + " - " + status);

      GlobalInfo globalInfo = new GlobalInfo();

      AlertService alertService =
        new AlertService(
          new ObvoLiaStartupService(globalInfo.ConfigurationApiUrl),
          new ApiClient());

      alertService.AddAlert(new AddAlertRequest()
      {
        Alert = new AlertData()
        {
          Context = "Android",
          Message = "Location status " + provider + " - " + status,
          Level = "INFO"
        }

      });
    }

    void InitializeLocationManager()
    {
      // OnResume, OnDestroy and the rest of this method all use this manager.
      _locationManager = (global::Android.Locations.LocationManager)GetSystemService(LocationService);

      global::Android.Locations.Criteria criteriaForLocationService = new global::Android.Locations.Criteria
      {
        Accuracy = global::Android.Locations.Accuracy.Fine
      };
      // The second argument true limits the result to enabled providers that satisfy fine
      // accuracy.
      global::System.Collections.Generic.IList<string> acceptableLocationProviders =
        _locationManager.GetProviders(criteriaForLocationService, true);

      if (acceptableLocationProviders.Any())
      {
        _locationProvider = acceptableLocationProviders.First();
      }
      else
      {
        _locationProvider = string.Empty;
      }

      var gps = global::Android.Locations.LocationManager.GpsProvider;

      // GPS updates are requested here, once per creation; network updates are added in OnResume.
      if (_locationManager.IsProviderEnabled(gps))
      {
        _locationManager.RequestLocationUpdates(
          gps,
          2000,
          1,
          this);

        System.Console.WriteLine(gps + "LOCATION UPDATED");
      }
      else
      {
        System.Console.WriteLine(gps + " is not available. Does the device have location services enabled?");
      }

      // Seeds the status text with the cached latitude, if the chosen provider has one, before any
      // fresh fix arrives.
      global::Android.Locations.Location location = _locationManager.GetLastKnownLocation(_locationProvider);
      if (location != null)
      {
        FindViewById<TextView>(Resource.Id.status_text).Text =
          location.Latitude.ToString();
      }
    }

    protected override void OnCreate(Bundle bundle)
    {
      base.OnCreate(bundle);
      SetContentView(Resource.Layout.Main);

      InitializeLocationManager();

      GlobalInfo globalInfo = new GlobalInfo();

      ObvoLiaStartupService startupService = new ObvoLiaStartupService(globalInfo.ConfigurationApiUrl);
      // Waits for the configuration before going on; conf supplies the login page URL and the
      // token parameter name used later.
      Ixdenix.Api.ServiceLayer.Contract.Apis conf = startupService.GetApis().Result;

      AuthService authService =
        new AuthService(
          new ObvoLiaStartupService(globalInfo.ConfigurationApiUrl),
          new ApiClient());

      var authResult =
        authService.AppSignIn(new AppSignInRequest()
        {
          AppId = "YOUR_APP_ID",
          AppSecret = "YOUR_APP_SECRET"
        });

      // Waits for sign-in; the same authResult is read again by the call button handler.
      appToken = authResult.Result.Value;

      // Checks device and manifest support before registering the sender ids with the push
      // service.
      PushSharp.Client.PushClient.CheckDevice(this);
      PushSharp.Client.PushClient.CheckManifest(this);


      PushSharp.Client.PushClient.Register(
        this,
        global::Ixdenix.ObvoLia.Clients.Android.PushHandlerBroadcastReceiver.SENDER_IDS);

      // The registration id read back here is the one reported, copied to the clipboard and, after
      // login, registered as the notification token.
      string id = PushSharp.Client.PushClient.GetRegistrationId(this);

      // ANDROID_ID of the device, sent as the Device of the notification token registration.
      string deviceId = global::Android.Provider.Settings.Secure
        .GetString(
          this.ContentResolver,
          global::Android.Provider.Settings.Secure.AndroidId);

      System.Console.WriteLine("IDS = " + id + " / " + deviceId);

      AlertService alertService =
        new AlertService(
          new ObvoLiaStartupService(globalInfo.ConfigurationApiUrl),
          new ApiClient());

      alertService.AddAlert(new AddAlertRequest()
      {
        Alert = new AlertData()
        {
          Context = "Android",
          Message = "IDS = " + id + " / " + deviceId,
          Level = "INFO"
        }

      });

      ClipboardManager clipboard = (ClipboardManager)GetSystemService(Context.ClipboardService);
      ClipData clip = ClipData.NewPlainText("id", id);
      clipboard.PrimaryClip = clip;

      EditText phoneNumberText = FindViewById<EditText>(Resource.Id.phone_number_text);
      WebView loginView = FindViewById<WebView>(Resource.Id.wb);

      LoginWebViewClient loginWebViewClient = new LoginWebViewClient();
      // Runs when the login page signals authentication. It takes the user token from the query of
      // the current page URL, using the parameter name from the configuration, then registers the
      // push id and device id under both tokens.
      loginWebViewClient.OnAuthenticated += (sender, e) =>
      {
        RequestUtilities requestUtilities = new RequestUtilities();
        // Null when the URL lacks that parameter; the registration below still runs with that
        // value.
        userToken = requestUtilities.GetQueryParameterValue(loginView.Url, conf.AuthTokenName);

        if (userToken != null)
        {
          System.Console.WriteLine("AUTH TOKEN = " + userToken);
        }

        NotificationService notificationservice =
          new NotificationService(
            new ObvoLiaStartupService(globalInfo.ConfigurationApiUrl),
            new ApiClient());

        notificationservice.NotificationTokenRegister(
          appToken,
          userToken,
          new NotificationTokenRegisterRequest()
          {
            Device = deviceId,
            Token = id,
            TokenType = NotificationDeliveryType.Android
          });

      };  // subscribe to the event

      loginView.SetWebViewClient(loginWebViewClient);

      // Cookies and JavaScript are switched on before the login page loads.
      CookieManager.Instance.SetAcceptCookie(true);
      loginView.Settings.JavaScriptEnabled = true;
      loginView.LoadUrl(conf.UserAuthPageUrl);

      Button callButton = FindViewById<Button>(Resource.Id.call_button);

      callButton.Enabled = true;
      // Each press writes the app token into the status field and asks for confirmation; only the
      // Call button dials.
      callButton.Click += (sender, e) =>
      {
        EditText statusText = FindViewById<EditText>(Resource.Id.status_text);
        statusText.Text = authResult.Result.Value;

        var callDialog = new AlertDialog.Builder(this);
        callDialog.SetMessage("Call " + phoneNumberText.Text + "?");
        callDialog.SetNeutralButton("Call", (d, o) =>
        {
          // Create intent to dial phone
          var callIntent = new Intent(Intent.ActionCall);
          // ACTION_CALL with a tel: URI places the call directly rather than opening the dialer
          // for the user to confirm.
          callIntent.SetData(global::Android.Net.Uri.Parse("tel:" + phoneNumberText.Text));
          StartActivity(callIntent);
        });
        callDialog.SetNegativeButton("Cancel", (d, s) => { return; });

        // Show the alert dialog to the user.
        callDialog.Show();
      };
    }

    public MainActivity()
    {
    }
  }

  /// <summary>
  /// Finds a named parameter in a URL's query string, matching the name without regard to case.
  /// </summary>
  public class RequestUtilities : IRequestUtilities
  {
    /// <summary>
    /// Takes the text after the last '?' (the whole string if there is none), drops anything from
    /// the first '#', splits on '&amp;', and keeps only pieces with exactly one '='. Example:
    /// "p?a=1&amp;Token=xyz#f" with name "token" gives "Token=xyz". A pair whose value itself
    /// contains '=' never matches; a null url returns null and an empty name throws.
    /// </summary>
    public string GetQueryParameter(string url, string parameterName)
    {
      if (url == null)
      {
        return null;
      }

      if (string.IsNullOrEmpty(parameterName))
      {
        throw new ArgumentException("parameterName");
      }

      string[] urlParts = url.Split('?');
      string queryString = urlParts[urlParts.Length - 1];
      string[] queryParameters = queryString.Split('#');

      if (queryParameters.Length < 1)
      {
        return null;
      }

      return queryParameters[0]
        .Split('&')
        .Where(s => s.Split('=').Length == 2)
        .Where(s => s.Split('=')[0].ToLower() == parameterName.ToLower())
        .FirstOrDefault();
    }

    /// <summary>
    /// Returns the part after '=' of the matched pair, e.g. "xyz" for "Token=xyz", or null when
    /// nothing matched.
    /// </summary>
    public string GetQueryParameterValue(string queryString, string parameterName)
    {
      string result = GetQueryParameter(queryString, parameterName);
      if (result != null)
      {
        return result.Split('=')[1];
      }

      return null;
    }
  }
}
