/*
 * Shows one product, chosen by the "productOrganizationId" intent extra, once a user token exists.
 * OnCreate fetches the product on the UI thread and fills the name and description at once. Two
 * pool work items then each get the first photo from the image loader and hand it back to the UI
 * thread. The first work item sets the product image and the second sets the organization image.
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
	public class Product1Activity : BaseLayoutActivity {
			

		private readonly ICacheProvider cacheProvider;
		private readonly IGlobalInfo globalInfo;
		private IImageLoader imageLoader;
		private IProductOrganizationRepository productProvider;
		private IPager pager;

		public Product1Activity(
			ICacheProvider cacheProvider, 
			IGlobalInfo globalInfo,
			IImageLoader imageLoader, 
			IProductOrganizationRepository productProvider) {

			this.cacheProvider = cacheProvider;
			this.globalInfo = globalInfo;
			this.imageLoader = imageLoader;
			this.productProvider = productProvider;
		}

		public Product1Activity()
				: this(
				new CacheProvider(TimeSpan.FromMinutes(1440)),
				new GlobalInfo(),
				new ImageLoader(),
			new ProductOrganizationRepository()) {
		}

		protected override void OnCreateEmptyContent (Bundle savedInstanceState) {
			this.SetContentView (Resource.Layout.Product1);
		}

		protected override void OnCreate (Bundle bundle) {
			base.OnCreate (bundle);

			if (this.globalInfo.GetUserToken() == null) {
				this.StartActivity(typeof(LoginActivity));
				return;
			}
			// Guid.Parse throws when the extra is missing or is not a GUID.
			Guid productOrganizationId = Guid.Parse(this.Intent.GetStringExtra("productOrganizationId"));
			// The product is fetched synchronously here, before the views are looked up, so the
			// name and description are set without a thread switch.
			var product = this.productProvider.GetProduct (productOrganizationId);
			var nameTxt = this.FindViewById<TextView> (Resource.Id.product_name);
			var descTxt = this.FindViewById<TextView> (Resource.Id.desc_organization);
			var photoImg = this.FindViewById<ImageView> (Resource.Id.product_image);
			var logoImg = this.FindViewById<ImageView> (Resource.Id.organizationImage);

			nameTxt.SetText(product.Item.Info.Name, TextView.BufferType.Normal);
			descTxt.SetText(product.Item.Info.Desc, TextView.BufferType.Normal);
			ThreadPool.QueueUserWorkItem((o)=>{
				// Photos must be non-null and non-empty before index 0 is read; only the first
				// photo is used in this screen.
				if(product.Item.Photos!=null && product.Item.Photos.Count>0){			
				using (var loadedImg=this.imageLoader.GetImage(
						product.Item.Photos[0].FileId,
						product.Item.Photos[0].FileXOffset,
						product.Item.Photos[0].FileYOffset)) {		
					}
				}
			// On the UI thread the same photo is requested again by its id and offsets; a null
			// bitmap leaves the product image unchanged.
			this.RunOnUiThread(()=>{
				
			if(product.Item.Photos!=null && product.Item.Photos.Count>0){			
				using (var loadedImage=this.imageLoader.GetImage(
						product.Item.Photos[0].FileId,
						product.Item.Photos[0].FileXOffset,
						product.Item.Photos[0].FileYOffset)) {
			
					if (loadedImage == null){
						return;
					}else{
						photoImg.SetImageBitmap(loadedImage);
					}
				}
			}
				
			});
	});


			// These are the same steps as the work item above, but the result goes to the
			// organization image view.
			ThreadPool.QueueUserWorkItem((o)=>{
				if(product.Item.Photos!=null && product.Item.Photos.Count>0){			
				using (var loadedImg=this.imageLoader.GetImage(
						product.Item.Photos[0].FileId,
						product.Item.Photos[0].FileXOffset,
						product.Item.Photos[0].FileYOffset)) {		
					}
				}
				this.RunOnUiThread(()=>{

					if(product.Item.Photos!=null && product.Item.Photos.Count>0){			
						using (var loadedImage=this.imageLoader.GetImage(
							product.Item.Photos[0].FileId,
							product.Item.Photos[0].FileXOffset,
							product.Item.Photos[0].FileYOffset)) {

							if (loadedImage == null){
								return;
							}else{
								logoImg.SetImageBitmap(loadedImage);
							}
						}
					}

				});
			});
		}

	}
}
