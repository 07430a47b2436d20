/*
 * Fills list rows with organizations, showing each one's name, its activity description and a
 * logo. The logo is fetched through the image loader by the presentation entity's logo id and
 * offsets, then trimmed by ImageUtils.GetClip. The app icon replaces it when there is no id or no
 * image. A recycled row is reused when offered. Display metrics and a Resources object are built
 * once into static fields on the first GetView of any instance.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System;
using Android.Content.Res;
using Android.Util;
using Android.Content;
using Ixdenix.Api.ServiceLayer.Sdk;
using Android.Graphics;

namespace Ixdenix.ObvoLia.Clients.Android
{
    public class OrganizationListAdapter : BaseAdapter<OrganizationViewModel>
    {
        
        Activity context;
        ICacheProvider cacheProvider;
        IGlobalInfo globalInfo;

        IImageLoader imageLoader;

        /// <summary>
        /// The short constructor wires a new GlobalInfo, a 5-minute CacheProvider and an
        /// ImageLoader with its own startup service.
        /// </summary>
        public OrganizationListAdapter(Activity context, IList<OrganizationViewModel> organizations)
            : this(new GlobalInfo(), new CacheProvider(TimeSpan.FromMinutes(5)), new ImageLoader(), context, organizations)
        {
        }

        public IList<OrganizationViewModel> Organizations
        {
            get { return organizations; }
            // Replacing the list does not call NotifyDataSetChanged; Count and the indexer read
            // the new list right away.
            set { organizations = value; }
        }

        private IList<OrganizationViewModel> organizations = new List<OrganizationViewModel>();

        public OrganizationListAdapter(IGlobalInfo globalInfo, ICacheProvider cacheProvider, IImageLoader imageLoader, Activity context, IList<OrganizationViewModel> organizations)
        {
            this.context = context;
            this.organizations = organizations;

            this.globalInfo = globalInfo;
            this.cacheProvider = cacheProvider;

            this.imageLoader = imageLoader;
        }	

		public override OrganizationViewModel this[int index] {
			get { return organizations[index]; }
		}
		
		public override long GetItemId(int position)
		{
			// The row id is the position itself.
			return position;
		}
		
		public override int Count {
            get { return organizations.Count; }
		}
		
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			if(mResources == null)
				PrepareResources(context);
			
			View view = null;
			try
			{
                view = convertView ?? context.LayoutInflater.Inflate(Resource.Layout.OrganizationListItem, parent, false);
				if (view == null) return null;
                var organization = organizations[position];
                // A null entry returns the row without binding any field.
                if (organization == null) return view;

                var organizationNameTextView = view.FindViewById<TextView>(Resource.Id.NameText);
                var organizationNotesTextView = view.FindViewById<TextView>(Resource.Id.NotesText);
                var organizationImage = view.FindViewById<ImageView>(Resource.Id.productImage);
                
                // Organization, its OrganizationEntity and its OrganizationPresentationEntity must
                // be non-null; a null throws, and the catch returns the row half bound.
                organizationNameTextView.SetText(organization.Organization.OrganizationEntity.Name, TextView.BufferType.Normal);
                organizationNotesTextView.SetText(organization.Organization.OrganizationEntity.ActivityDesc, TextView.BufferType.Normal);
                

                // Uses the logo when one is set and loads, otherwise the app icon.
                if (organization.Organization.OrganizationPresentationEntity.LogoImgId.HasValue)
                {
                    // This can download over the network, inside GetView, the first time an id and
                    // offsets are seen; later calls read the stored file.
                    var bitmap = imageLoader.GetImage(organization.Organization.OrganizationPresentationEntity.LogoImgId,
                                                      organization.Organization.OrganizationPresentationEntity.LogoImgXOffset,
                                                      organization.Organization.OrganizationPresentationEntity.LogoImgYOffset);

                    if (bitmap == null)
                    {
                        organizationImage.SetImageResource(Resource.Drawable.Icon);
                        return view;
                    }

                    // The decoded bitmap is disposed when the block ends, after GetClip's result
                    // has been set on the image view.
                    using (bitmap)
                    {
                        var imgUtils = new ImageUtils();
                        var refinedImage = imgUtils.GetClip(bitmap);

                        organizationImage.SetImageBitmap(refinedImage);
                    }
                }
                else
                {
                    organizationImage.SetImageResource(Resource.Drawable.Icon);
                }

                
                if (view == null)
                    return null;

                    return view;
			}
			catch (System.Exception) 
			{
				return view; 
			}
		}
		
		static void PrepareResources(Context context)
		{
			// Metrics are filled only once per process, since both fields are static.
			if(mMetrics != null)
				return;
			
			// Metrics come from the Activity's default display, so the context passed in must be
			// an Activity or the cast throws.
			mMetrics = new DisplayMetrics();
			((Activity)context).WindowManager.DefaultDisplay.GetMetrics(mMetrics);

			mResources = new Resources (context.Assets, mMetrics, context.Resources.Configuration);
		}
		
		static Resources mResources;
		static DisplayMetrics mMetrics;
	}
}
