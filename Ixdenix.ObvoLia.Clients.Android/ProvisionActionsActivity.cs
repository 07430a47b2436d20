/*
 * An activity that only runs the base creation step; it sets no content view and reads nothing
 * from the bundle or intent.
 */
using Android.App;
using Android.OS;
using Android.Content;
using Android.Widget;
using Ixdenix.ObvoLia.ServiceLayer.Sdk;
using Ixdenix.Alert.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.Clients.Android
{
  [Activity(Label = "ProvisionActionsActivity")]
  public class ProvisionActionsActivity : Activity
  {
    protected override void OnCreate(Bundle bundle)
    {
      base.OnCreate(bundle);
    }
  }
}
