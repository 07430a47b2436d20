/*
 * Android activity for the home section that, on a back press, opens the device home screen
 * instead of calling the base handler, so the activity is not finished by that press. Its two
 * dependencies arrive through the constructor, and its create and resume steps only defer to the
 * base layout activity.
 */
using System.Net.NetworkInformation;

using Android.App;
using Android.Graphics;
using Android.Runtime;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Support.V4.App;

namespace Ixdenix.ObvoLia.Clients.Android
{
    [Activity(Label = "Obvolia", MainLauncher = false, Icon = "@drawable/icon")]
    public class HomeActivitySection : BaseLayoutActivity
    {
        private IGlobalInfo globalInfo;
        private INotificationRepository notificationRepository;
        public HomeActivitySection(IGlobalInfo globalInfo,
            INotificationRepository notificationRepository)
        {
            this.globalInfo = globalInfo;
            this.notificationRepository = notificationRepository;
        }
        /// <summary>
        /// Android creates activities through a parameterless constructor, so this one supplies a
        /// new GlobalInfo and NotificationRepository.
        /// </summary>
        public HomeActivitySection()
            : this(new GlobalInfo(), new NotificationRepository())
        {
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        public override void OnBackPressed()
        {
            // ActionMain with CategoryHome resolves to the launcher, which leaves this activity
            // where it is.
            Intent intent = new Intent(Intent.ActionMain);
            intent.AddCategory(Intent.CategoryHome);
            intent.SetFlags(ActivityFlags.NewTask);
            StartActivity(intent);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }
}
