/*
 * Binds a ListView of OfferViewModel entries, picking an organization or product layout per entry.
 * Each GetView call blanks the row when it is new or last showed a different item, then shows the
 * entry's city and a "..." distance. It then queues a job that loads the full record, its
 * provision and its images through the injected repositories and image loader. The job posts back
 * to the activity's UI thread, which fills the row only if it still belongs to the same entry. On
 * a row's first fill the UI step also attaches the click handlers, and on every outcome it
 * disposes the loaded bitmaps.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Widget;
using Android.Graphics;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Android.Content;
using Android.Views;
using System.Threading;
namespace Ixdenix.ObvoLia.Clients.Android
{
	/// <summary>
	/// List adapter for the feed with two row layouts: organization rows for entries of type
	/// Organization, and product rows for everything else. Rows are filled in two passes:
	/// placeholders are set at once, and a thread-pool job then fetches the data and sets it on the
	/// UI thread.
	/// </summary>
	public class FeedsListAdapter : BaseAdapter<OfferViewModel> 
	{
		/// <summary>
		/// The activity supplies the layout inflater for new rows and the UI thread that background
		/// jobs post their results to.
		/// </summary>
		Activity context;
		ICacheProvider cacheProvider;
		IGlobalInfo globalInfo;
		IImageLoader imageLoader;
		IProductOrganizationRepository productOrganizationRepository;
		ILogger logger;
		IDistanceFormatter distanceFormatter;
		IOrganizationRepository organizationRepository;
		IProvisionRepository provisionRepository;
		/// <summary>
		/// Builds the default concrete services, with a five-minute cache, and passes them to the
		/// injectable constructor below.
		/// </summary>
		public FeedsListAdapter(Activity context, IList<OfferViewModel> products)
			: this(new GlobalInfo(), new CacheProvider(TimeSpan.FromMinutes(5)), new ImageLoader(), new ProductOrganizationRepository(), 
				new OrganizationRepository(), new ProvisionRepository(),  new Logger(), new DistanceFormatter(),context, products) 
		{

		}
		/// <summary>
		/// The adapter keeps a reference to the caller's list rather than a copy, so Count, the
		/// indexer and GetView read whatever that list holds at the time of each call.
		/// </summary>
		private IList<OfferViewModel> products = new List<OfferViewModel>();
		public FeedsListAdapter(IGlobalInfo globalInfo, ICacheProvider cacheProvider, IImageLoader imageLoader, IProductOrganizationRepository productOrganizationRepository,
			IOrganizationRepository organizationRepository, IProvisionRepository provisionRepository, ILogger logger, IDistanceFormatter distanceFormatter, Activity context, IList<OfferViewModel> products)
		{
			this.provisionRepository = provisionRepository;
			this.distanceFormatter = distanceFormatter;
			this.logger = logger;
			this.context = context;
			this.products = products;
			this.globalInfo = globalInfo;
			this.cacheProvider = cacheProvider;
			this.imageLoader = imageLoader;
			this.productOrganizationRepository = productOrganizationRepository;
			this.organizationRepository = organizationRepository;
		}

		public IList<OfferViewModel>  Products
		{
			get
			{
				return this.products;
			}
			set
			{
				this.products = value;
			}
		}
		public override OfferViewModel this[int index]
		{
			get { return this.products[index]; }
		}
		/// <summary>
		/// Ids are list positions, so an item's id changes when entries are inserted or removed
		/// before it.
		/// </summary>
		public override long GetItemId(int position)
		{
			return position;
		}
		public override int Count
		{
			get { return this.products.Count; }
		}
		/// <summary>
		/// ListView recycles a row only into a position of the same type, so each Get…View method
		/// receives either null or a row inflated from its own layout. Returned values must stay
		/// within 0..ViewTypeCount-1.
		/// </summary>
		public override int GetItemViewType(int position)
		{
			if (this.products[position].RelationTypeId == SuggestedProductRelationType.Organization)
			{
				return 0; //organization view
			}
			else
			{
				return 1; //product view
			}
		}
		public override int ViewTypeCount
		{
			get
			{
				return 2; //organization view and product view
			}
		}

		/// <summary>
		/// Uses the same test as GetItemViewType; the two must agree, or a recycled row of one
		/// layout would reach the other layout's binding code.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			if (this.products[position].RelationTypeId == SuggestedProductRelationType.Organization)
			{
				return GetOrganizationView(position, convertView, parent);
			}
			else
			{
				return GetProductView(position, convertView, parent);
			}
		}

		/// <summary>
		/// The row is returned at once with placeholders or its previous content, and the fetched
		/// data is written into it later from the UI thread.
		/// </summary>
		public View GetOrganizationView(int position, View convertView, ViewGroup parent)
		{
			var imageUtils = new ImageUtils();
			var offer = this.products[position];
			// A recycled row is reused as is. The as-cast gives null if the root is not a
			// LinearLayout; the check below then throws, the catch at the end logs it, and null is
			// returned.
			var view = (convertView ?? this.context.LayoutInflater.Inflate(Resource.Layout.organization_feed, parent, false)) as LinearLayout;
			try
			{
				if (view == null)
				{
					throw new Exception("View is null. Check if is liner layout");
				}

				// A null entry gets the row back untouched, so a recycled row keeps whatever it
				// showed before.
				if (offer == null)
				{
					return view;
				}

				var provisionTxt = view.FindViewById<TextView>(Resource.Id.listprovision);
				var txtName = view.FindViewById<TextView>(Resource.Id.txtname);
				var image = view.FindViewById<ImageView>(Resource.Id.list_image);
				var txtDescription = view.FindViewById<TextView>(Resource.Id.txtdescription);
				var city = view.FindViewById<TextView>(Resource.Id.txtcity);
				var distance = view.FindViewById<TextView>(Resource.Id.distance);
				
				// The row's tag holds the id of the item it last showed. Only a new row, or one
				// whose id differs from this entry's ProductOrganizationId, is blanked, so
				// rebinding the same item keeps its text and image instead of flashing
				// placeholders.
				if (view.Tag == null || ((ListItemTag) view.Tag).MailObjectId != offer.ProductOrganizationId)
				{
					provisionTxt.SetText("", TextView.BufferType.Normal);
					txtName.SetText("", TextView.BufferType.Normal);
					city.SetText("", TextView.BufferType.Normal);

					image.SetImageResource(Resource.Drawable.noimage);
					
					distance.SetText("", TextView.BufferType.Normal);
					txtDescription.SetText("", TextView.BufferType.Normal);
				}


				// The entry's own city shows until the fetched organization replaces it with the
				// "a {city}" text.
				city.SetText(offer.City, TextView.BufferType.Normal);
				var distanceCalcs = new DistanceCalcs();

				distance.SetText($"...", TextView.BufferType.Normal);
				// The repository and image calls may go to the network, so they run off the UI
				// thread. Nothing cancels this job when the row is recycled; the row keeps the item
				// it is bound to in txtName's tag, and a job for another item leaves the row alone.
				txtName.Tag = offer;
				ThreadPool.QueueUserWorkItem(o =>
				{
					try
					{

						// Both calls may block. If anything in this loading step throws, the catch
						// below logs it and the row keeps its placeholders.
						OrganizationViewModel item = organizationRepository.GetOrganization(offer.ProductOrganizationId);
						var provisionItem = provisionRepository.GetProvisionById(offer.ProvisionId);
						Bitmap logoBitmap = null;
						Bitmap clippedLogo = null;

						// A download happens only when the organization has a logo id. The clip is
						// made here from the loaded bitmap, off the UI thread.
						if (item.Organization.OrganizationPresentationEntity.LogoImgId != null)
						{
							logoBitmap =
								imageLoader.GetImage(item.Organization.OrganizationPresentationEntity.LogoImgId,
									item.Organization.OrganizationPresentationEntity.LogoImgXOffset,
									item.Organization.OrganizationPresentationEntity.LogoImgYOffset);
							if (logoBitmap != null)
							{
								clippedLogo = imageUtils.GetClip(logoBitmap);
							}
						}

						context.RunOnUiThread(() =>
						{
							try
							{
								if (txtName.Tag != offer)
								{
									return;
								}
								// A null row tag means this row object has never been filled, so
								// the handler is attached once per row. It reads the id from the
								// image's tag at click time, so it opens whichever organization
								// the row shows then.
								if (view.Tag == null)
								{
									image.Click += (s, e) =>
									{
										var imageSender = s as ImageView;
										if (imageSender != null && imageSender.Tag != null)
										{
											var tag = imageSender.Tag as ListItemTag;
											var intent = new Intent(view.Context, typeof (ShowcaseActivity));
											intent.PutExtra("organizationId", tag.MailObjectId.ToString());
											view.Context.StartActivity(intent);
										}
									};
								}
								// Tagging both the row and the image lets the blanking check above
								// and the click handler read the same organization id.
								var itemTag = new ListItemTag
								{
									MailObjectId = item.OrganizationId
								};

								view.Tag = itemTag;
								image.Tag = itemTag;

								provisionTxt.SetText(provisionItem.Provision.Desc, TextView.BufferType.Normal);
								txtName.SetText(item.Organization.OrganizationEntity.Name, TextView.BufferType.Normal);
								city.SetText(string.Format("a {0}", item.Organization.OrganizationEntity.City), TextView.BufferType.Normal);
								txtDescription.SetText(item.Organization.OrganizationEntity.About, TextView.BufferType.Normal);

								// The distance needs the organization's coordinates and the device
								// position in Global. The result in metres goes to the formatter
								// as a decimal and is followed by "da te"; otherwise the "..."
								// placeholder stays.
								if (item.Organization.OrganizationEntity.Lat != null && item.Organization.OrganizationEntity.Lng != null &&
								    Global.Lat != null && Global.Lng != null)
								{
									var metres = distanceCalcs.DistanceInMetres(Convert.ToDouble(item.Organization.OrganizationEntity.Lat.Value),
										Convert.ToDouble(item.Organization.OrganizationEntity.Lng.Value), Convert.ToDouble(Global.Lat), Convert.ToDouble(Global.Lng));
									distance.SetText(string.Format("{0} da te",
										this.distanceFormatter.Format(Convert.ToDecimal(metres))), TextView.BufferType.Normal);
								}
								else
								{
									distance.SetText($"...", TextView.BufferType.Normal);
								}

							
								if (clippedLogo != null)
								{
									image.SetImageBitmap(clippedLogo);
								}
							}
							catch (Exception ex)
							{
								this.logger.Error(ex.ToString());
							}
							finally
							{
								// Runs whether the row was filled, skipped as stale, or threw, so
								// every loaded bitmap wrapper is disposed.
								if (logoBitmap != null)
								{
									logoBitmap.Dispose();
								}
								if (clippedLogo != null)
								{
									clippedLogo.Dispose();
								}
							}
						});
					}
					catch (Exception ex)
					{
						// Catches failures of the loading step only; errors in the UI step are
						// caught and logged inside that callback.
						logger.Error(ex.ToString());
					}
				});

				if (view != null)
				{
					return view;
				}
				return null;
			}
			catch (Exception ex)
			{
				this.logger.Error(ex.ToString());
				return view;
			}
		}
		/// <summary>
		/// Product rows follow the same flow as organization rows, but load the product, its first
		/// photo and the shop's clipped logo, and fill three price lines as well as the text.
		/// </summary>
		public View GetProductView(int position, View convertView, ViewGroup parent)
		{
			var imageUtils = new ImageUtils();
			var offer = this.products[position];
			var view = (convertView ?? this.context.LayoutInflater.Inflate(Resource.Layout.feed, parent, false)) as LinearLayout;
			try
			{
				if (view == null)
				{
					throw new Exception("View is null. Check if is liner layout");
				}

				if (offer == null)
				{
					return view;
				}

				var provisionTxt = view.FindViewById<TextView>(Resource.Id.listprovision);
				var txtName = view.FindViewById<TextView>(Resource.Id.txtname);
				var image = view.FindViewById<ImageView>(Resource.Id.list_image);
				var organizationImage = view.FindViewById<ImageView>(Resource.Id.organization_image);
				var txtDescription = view.FindViewById<TextView>(Resource.Id.txtdescription);
				var fullPrice = view.FindViewById<TextView>(Resource.Id.fullprice);
				var discount = view.FindViewById<TextView>(Resource.Id.discount);
				var price = view.FindViewById<TextView>(Resource.Id.price);
				var city = view.FindViewById<TextView>(Resource.Id.txtcity);
				var distance = view.FindViewById<TextView>(Resource.Id.distance);
				// Same blanking rule as organization rows; here the tag's main id is the
				// ProductOrganizationId that this check compares against.
				if (view.Tag == null || ((ListItemTag) view.Tag).MailObjectId != offer.ProductOrganizationId)
				{
					provisionTxt.SetText("", TextView.BufferType.Normal);
					txtName.SetText("", TextView.BufferType.Normal);
					city.SetText("", TextView.BufferType.Normal);

					image.SetImageResource(Resource.Drawable.noimage);
					organizationImage.SetImageResource(Resource.Drawable.noimage);

					fullPrice.SetText("", TextView.BufferType.Normal);
					discount.SetText("", TextView.BufferType.Normal);
					price.SetText("", TextView.BufferType.Normal);

					distance.SetText("", TextView.BufferType.Normal);
					txtDescription.SetText("", TextView.BufferType.Normal);
				}


				city.SetText(offer.City, TextView.BufferType.Normal);
				var distanceCalcs = new DistanceCalcs();

				distance.SetText($"...", TextView.BufferType.Normal);
				txtName.Tag = offer;
				ThreadPool.QueueUserWorkItem(o =>
				{
					try
					{
						// As for organization rows, any exception in this loading step is logged
						// and the row keeps its placeholders.
						OfferViewModel item = productOrganizationRepository.GetProduct(offer.ProductOrganizationId);
						var provisionItem = provisionRepository.GetProvisionById(offer.ProvisionId);
						Bitmap photoBitmap = null;
						Bitmap logoBitmap = null;
						Bitmap clippedLogo = null;
						// Only the first photo is loaded; an item with no photos keeps the
						// "noimage" placeholder.
						if (item.Item.Photos != null && item.Item.Photos.Count > 0)
						{
							photoBitmap = imageLoader.GetImage(item.Item.Photos[0].FileId, item.Item.Photos[0].FileXOffset, item.Item.Photos[0].FileYOffset);
						}

						if (item.Organization.OrganizationPresentationEntity.LogoImgId != null)
						{
							logoBitmap = imageLoader.GetImage(item.Organization.OrganizationPresentationEntity.LogoImgId, item.Organization.OrganizationPresentationEntity.LogoImgXOffset, item.Organization.OrganizationPresentationEntity.LogoImgYOffset);
							if (logoBitmap != null)
							{
								 clippedLogo = imageUtils.GetClip(logoBitmap);
							}
						}
						context.RunOnUiThread(() =>
						{
							try
							{
								if (txtName.Tag != offer)
								{
									return;
								}
								if (view.Tag == null)
								{

									// Attached once per row object, as for organization rows. The
									// product image opens the product page and the logo opens the
									// shop, each reading its id from the shared tag at click time.
									image.Click += (s, e) =>
									{
										var imageSender = s as ImageView;
										if (imageSender != null && imageSender.Tag != null)
										{
											var tag = imageSender.Tag as ListItemTag;
											var intent = new Intent(view.Context, typeof (ProductActivity));
											intent.PutExtra("productOrganizationId", tag.MailObjectId.ToString());
											view.Context.StartActivity(intent);
										}
									};
									organizationImage.Click += (s, e) =>
									{
										var imageSender = s as ImageView;
										if (imageSender != null && imageSender.Tag != null)
										{
											var tag = imageSender.Tag as ListItemTag;
											var intent = new Intent(view.Context, typeof (ShowcaseActivity));
											intent.PutExtra("organizationId", tag.SecondaryObject1Id.ToString());
											view.Context.StartActivity(intent);
										}
									};
								}
								// The main id drives the blanking check and the product link; the
								// secondary id carries the shop's id for the logo link.
								var itemTag = new ListItemTag
								{
									MailObjectId = item.ProductOrganizationId,
									SecondaryObject1Id = item.Organization.OrganizationEntity.Id
								};

								view.Tag = itemTag;
								image.Tag = itemTag;
								organizationImage.Tag = itemTag;

								provisionTxt.SetText(provisionItem.Provision.Desc, TextView.BufferType.Normal);
								txtName.SetText(item.Item.Info.Name, TextView.BufferType.Normal);
								city.SetText(string.Format("a {0} nel negozio {1}",
									item.Organization.OrganizationEntity.City, item.Organization.OrganizationEntity.Name), TextView.BufferType.Normal);
								// Prices are formatted with two decimals, so 12.5 appears as
								// "12.50". A missing price leaves its amount blank.
								fullPrice.SetText(string.Format("Prezzo in negozio € {0}", item.Item.Price.Price?.ToString("0.00")), TextView.BufferType.Normal);
								discount.SetText(string.Format("Sconto vetrina online € {0}", item.Item.Price.Discount?.ToString("0.00")), TextView.BufferType.Normal);
								price.SetText(string.Format("Prezzo esclusivo € {0}", item.Item.Price.FinalPrice?.ToString("0.00")), TextView.BufferType.Normal);
								txtDescription.SetText(item.Item.Info.Desc, TextView.BufferType.Normal);

								// Same distance rule as organization rows, with the shop's
								// coordinates.
								if (item.Organization.OrganizationEntity.Lat != null && item.Organization.OrganizationEntity.Lng != null &&
								    Global.Lat != null && Global.Lng != null)
								{
									var metres = distanceCalcs.DistanceInMetres(Convert.ToDouble(item.Organization.OrganizationEntity.Lat.Value),
										Convert.ToDouble(item.Organization.OrganizationEntity.Lng.Value), Convert.ToDouble(Global.Lat), Convert.ToDouble(Global.Lng));
									distance.SetText(string.Format("{0} da te",
										this.distanceFormatter.Format(Convert.ToDecimal(metres))), TextView.BufferType.Normal);
								}
								else
								{
									distance.SetText($"...", TextView.BufferType.Normal);
								}
								if (photoBitmap != null)
								{
									image.SetImageBitmap(photoBitmap);
								}
								if (clippedLogo != null)
								{
									organizationImage.SetImageBitmap(clippedLogo);
								}
							}
							catch (Exception ex)
							{
								logger.Error(ex.ToString());
							}
							finally
							{
								// Disposes all three bitmaps on every outcome of the UI step, as
								// for organization rows.
								if (photoBitmap != null)
								{
									photoBitmap.Dispose();
								}
								if (logoBitmap != null)
								{
									logoBitmap.Dispose();
								}
								if (clippedLogo != null)
								{
									clippedLogo.Dispose();
								}
							}
						});
					}
					catch (Exception ex)
					{
						logger.Error(ex.ToString());
					}
				});

				if (view != null)
				{
					return view;
				}
				return null;
			}
			catch (Exception ex)
			{
				logger.Error(ex.ToString());
				return view;
			}
		}
	}
}
