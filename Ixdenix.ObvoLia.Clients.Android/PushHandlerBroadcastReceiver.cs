using Android.App;
using Android.Content;
using PushSharp.Client;
using PushSharp;

namespace Ixdenix.ObvoLia.Clients.Android
{
  /// <summary>
  /// To create a broadcast receiver for production change the IntentFilter 
  /// Category to be the Package Name of the application.
  /// </summary>
  [BroadcastReceiver(Permission = PushSharp.Client.Constants.PERMISSION)]
  [IntentFilter(new string[] { PushSharp.Client.Constants.INTENT_FROM_GCM_MESSAGE }, Categories = new[] { "@PACKAGE_NAME@" })]
  [IntentFilter(new string[] { PushSharp.Client.Constants.INTENT_FROM_GCM_REGISTRATION_CALLBACK }, Categories = new[] { "@PACKAGE_NAME@" })]
  [IntentFilter(new string[] { PushSharp.Client.Constants.INTENT_FROM_GCM_LIBRARY_RETRY }, Categories = new[] { "@PACKAGE_NAME@" })]
  public class PushHandlerBroadcastReceiver
    : PushHandlerBroadcastReceiverBase<PushHandlerService>
  {
    // Both Register and PushHandlerService use these ids, so they must match.
    public static string[] SENDER_IDS =
      new string[] { "YOUR_SENDER_ID" }; //Replace with your Google Project ID
  }
}
