/*
 * Shows one organization, chosen by the "organizationId" intent extra, once a user token exists;
 * otherwise it opens the login screen. OnCreate fetches the organization on a pool thread and
 * starts loading its logo there. It then moves to the UI thread to fill the name, about text and
 * logo views. An exception raised during the fetch becomes a "no connection" dialog.
 */
using System;
using System.Threading;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Net;
using Android.Graphics;

using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;


namespace Ixdenix.ObvoLia.Clients.Android {
	[Activity (Label = "Obvolia.com")]
	public class OrganizationActivity : BaseLayoutActivity {


		private readonly ICacheProvider cacheProvider;
		private readonly IGlobalInfo globalInfo;
		private IImageLoader imageLoader;
		private IOrganizationRepository organizationRepository;
		private IPager pager;

		public OrganizationActivity(
			ICacheProvider cacheProvider, 
			IGlobalInfo globalInfo,
			IImageLoader imageLoader, 
			IOrganizationRepository organizationRepository) {

			this.cacheProvider = cacheProvider;
			this.globalInfo = globalInfo;
			this.imageLoader = imageLoader;
			this.organizationRepository = organizationRepository;
		}

		/// <summary>
		/// Android builds activities through the parameterless constructor, so this one wires up
		/// concrete implementations; the cache lifetime of 1440 minutes is 24 hours.
		/// </summary>
		public OrganizationActivity()
				: this(
				new CacheProvider(TimeSpan.FromMinutes(1440)),
				new GlobalInfo(),
				new ImageLoader(),
			new OrganizationRepository()) {
		}

		protected override void OnCreateEmptyContent (Bundle savedInstanceState) {
			this.SetContentView (Resource.Layout.Organization);
		}

		protected override void OnCreate (Bundle bundle) {
			base.OnCreate (bundle);

			if (this.globalInfo.GetUserToken() == null) {
				this.StartActivity (typeof(LoginActivity));
				return;
			}
			// Guid.Parse runs outside the try below, so a missing or malformed extra throws here
			// instead of showing the dialog.
			Guid organizationId = Guid.Parse (this.Intent.GetStringExtra ("organizationId"));
			// The organization and its logo may come from the network, so they are fetched off the
			// UI thread and the views are filled on it.
			ThreadPool.QueueUserWorkItem ((o) => {
				try {
					var organization = this.organizationRepository.GetOrganization (organizationId);
					if (organization.Organization != null && organization.Organization.OrganizationPresentationEntity.LogoImgId != null) {
						// The logo load starts only when an id exists; the UI thread later asks
						// the loader for the bitmap with the same id and offsets.
						this.imageLoader.Load (
							organization.Organization.OrganizationPresentationEntity.LogoImgId,
							organization.Organization.OrganizationPresentationEntity.LogoImgXOffset,
							organization.Organization.OrganizationPresentationEntity.LogoImgYOffset);
					}
					this.RunOnUiThread (() => {
						var nameTxt = this.FindViewById<TextView> (Resource.Id.product_name);
						var aboutTxt = this.FindViewById<TextView> (Resource.Id.about_organization);
						var logoImg = this.FindViewById<ImageView> (Resource.Id.product_image);

						// An organization the service has no result for comes back as an empty model; the
						// screen then stays blank.
						if (organization.Organization == null) {
							return;
						}
						nameTxt.SetText (organization.Organization.OrganizationEntity.Name, TextView.BufferType.Normal);
						aboutTxt.SetText (organization.Organization.OrganizationEntity.About, TextView.BufferType.Normal);
						if (organization.Organization.OrganizationPresentationEntity.LogoImgId != null) {
							using (var loadedImage = this.imageLoader.GetImage (
									 organization.Organization.OrganizationPresentationEntity.LogoImgId,
									 organization.Organization.OrganizationPresentationEntity.LogoImgXOffset,
									 organization.Organization.OrganizationPresentationEntity.LogoImgYOffset)) {

								// A logo the loader cannot return is replaced by the loader404
								// drawable, the same one used when the organization has no logo
								// id.
								if (loadedImage == null) {
									logoImg.SetImageResource (Resource.Drawable.loader404);
								} else {
									logoImg.SetImageBitmap (loadedImage);
								}
							}
						} else {
							logoImg.SetImageResource (Resource.Drawable.loader404);
						}
					});
				} catch (Exception) {
					this.RunOnUiThread (() => {
						var builder = new AlertDialog.Builder (this);
						builder.SetMessage ("Nessuna connessione.");
						builder.SetPositiveButton ("ok", (d, x) => { });
						builder.Show ();
					});
				}
			});
		}

	}
}
