/*
 * Receives push messages through the PushSharp service base and turns them into status-bar
 * notifications. OnMessage reads a type code, an object id and a badge count from the intent
 * extras. Type 3 produces an offer notification that opens ProvisionDetailsActivity, and types 4
 * and 5 a purchase notification that opens PurchaseActivity, each only when an object id is
 * present. Failures while parsing or posting are caught and logged, and the registration callbacks
 * do nothing.
 */
using System;
using Android.App;
using Android.Content;
using Android.Util;
using PushSharp.Client;
using Ixdenix.Api.ServiceLayer.Sdk;
using Ixdenix.Alert.ServiceLayer.Sdk;
using Ixdenix.Auth.ServiceLayer.Sdk;
using Ixdenix.Ccl.Http;
using Ixdenix.Alert.ServiceLayer.Contract;
using Ixdenix.Alert.BusinessLayer.Entities;
using Android.Support.V4.App;
using Ixdenix.Notification.ServiceLayer.Sdk;
using Ixdenix.Notification.ServiceLayer.Contract;
using Ixdenix.Notification.BusinessLayer.Entities;
using Android.Media;
using Ixdenix.ObvoLia.ServiceLayer.Sdk;
using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;
using Ixdenix.Auth.ServiceLayer.Contract;
using Ixdenix.Ccl;

namespace Ixdenix.ObvoLia.Clients.Android
{
  [Service] //Must use the service tag
  public class PushHandlerService
    : PushHandlerServiceBase
  {
    ILogger logger;

    public PushHandlerService()
      : this(new Logger())
    { }

    /// <summary>
    /// Hands the broadcast receiver's sender ids to the base, so the service and receiver use the
    /// same list.
    /// </summary>
    public PushHandlerService(ILogger logger)
      : base(PushHandlerBroadcastReceiver.SENDER_IDS)
    {
      this.logger = logger;
    }

    protected override void OnRegistered(
      Context context,
      string registrationId)
    { }

    protected override void OnUnRegistered(
      Context context,
      string registrationId)
    { }

    protected override void OnMessage(
      Context context,
      Intent intent)
    {
      try
      {
        if (intent != null && intent.Extras != null)
        {
          // int.Parse and Guid.Parse throw on malformed values; the catch below logs them and no
          // notification is shown.
          int? notificationTypeId =
            intent.Extras.ContainsKey("nt")
              ? int.Parse(intent.Extras.Get("nt").ToString())
              : (int?)null;

          Guid? notificationObjectId =
              intent.Extras.ContainsKey("no")
                ? Guid.Parse(intent.Extras.Get("no").ToString())
                : (Guid?)null;

          int? badge =
              intent.Extras.ContainsKey("badge")
                ? int.Parse(intent.Extras.Get("badge").ToString())
                : (int?)null;

          if (notificationTypeId == 3)
          {
            // Falls back to a fixed default text when the message has no alert extra.
            string notification =
              intent.Extras.ContainsKey("alert")
                ? intent.Extras.Get("alert").ToString()
                : "nuovo avviso";

            if (notificationObjectId != null)
            {
              this.CreateOfferNotification("Obvolia", notification, notificationObjectId, badge);
            }
          }
          if (notificationTypeId == 4 || notificationTypeId == 5)
          {
            string notification =
              intent.Extras.ContainsKey("alert")
                ? intent.Extras.Get("alert").ToString()
                : "nuovo avviso";

            if (notificationObjectId != null)
            {
              this.CreatePurchaseNotification("Obvolia", notification, notificationObjectId);
            }
          }
        }

        // Logs receipt after any notification is posted, so it also runs for unrecognised type
        // codes.
        logger.Log("Recieve android notification notificationObjectId=" + (intent.Extras.ContainsKey("no") ? intent.Extras.Get("no").ToString() : "null"), "INFO");
      }
      catch (Exception ex)
      {
        logger.Error(ex.ToString());
      }
    }

    protected override void OnError(Context context, string errorId)
    {
      logger.Error(errorId);
    }

    void CreateOfferNotification(
      string title,
      string desc,
      Guid? provisionId,
      int? badge)
    {
      var notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;

      var resultIntent = new Intent(this, typeof(ProvisionDetailsActivity));
      // The request code follows the provision id, so each provision's notifications keep their
      // own PendingIntent and open that provision.
      resultIntent.PutExtra("provisionId", provisionId.ToString());

      var notificationIntent = PendingIntent.GetActivity(
          this,
          provisionId.GetHashCode(),
          resultIntent,
          PendingIntentFlags.UpdateCurrent);

      global::Android.Net.Uri ringtone = RingtoneManager.GetDefaultUri(RingtoneType.Notification);

      var builder = new NotificationCompat.Builder(this)
            .SetContentIntent(notificationIntent)
            .SetSmallIcon(Resource.Drawable.blue)
            .SetContentTitle(title)
            .SetContentText(desc)
            .SetAutoCancel(true)
            .SetDefaults((int)NotificationDefaults.Vibrate)
            .SetSound(ringtone);

      // The badge count becomes the notification's number only when the message carried one.
      if (badge != null)
      {
        builder.SetNumber((int)badge);
      }

      // A random id from 1 to 9999 lets offer notifications stack up rather than replace one
      // another, unless two draws happen to match.
      notificationManager.Notify(new Random().Next(1, 10000), builder.Build());
    }

    void CreatePurchaseNotification(
      string title,
      string desc,
      Guid? purchaseId)
    {
      var notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;

      var resultIntent = new Intent(this, typeof(PurchaseActivity));

      resultIntent.PutExtra("purchaseId", purchaseId.ToString());

      // Request code 0 with UpdateCurrent makes every purchase notification share one
      // PendingIntent, whose purchaseId extra is overwritten by the latest message.
      var notificationIntent = PendingIntent.GetActivity(
          this,
          0,
          resultIntent,
          PendingIntentFlags.UpdateCurrent);

      var notification = new global::Android.App.Notification(17301647, title);

      notification.Flags = global::Android.App.NotificationFlags.AutoCancel;

      notification.SetLatestEventInfo(this,
        title,
        desc,
        notificationIntent);

      // The fixed id 1 makes each purchase notification replace the previous one.
      notificationManager.Notify(1, notification);
    }
  }
}
