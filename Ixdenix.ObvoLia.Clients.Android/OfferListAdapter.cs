/*
 * Binds OfferViewModel items to list rows. GetItemViewType and GetView make the same
 * RelationTypeId test, so the recycled row a ListView hands back has the layout its item needs.
 * Each row clears its fields when its ListItemTag names another item and shows the offer's City at
 * once. It then queues a repository lookup and image loads, posts the results through the
 * activity's RunOnUiThread, and drops them if txtName's tag no longer holds the same offer. The
 * ListItemTag stored on the row and its image views carries the ids the click handlers use to open
 * ProductActivity or ShowcaseActivity.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using Android.Util;

using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.Clients.Android
{
    /// <summary>
    /// List adapter for offers, using two row layouts: organization rows for Organization
    /// offers and product rows for all others. Each row fills its basic fields at once, then loads
    /// details and images on a thread-pool thread and applies them on the UI thread.
    /// </summary>
    public class OffersListAdapter : global::Android.Widget.BaseAdapter<OfferViewModel>
    {
        /// <summary>
        /// Convenience constructor that builds default services, including a cache provider with a
        /// five-minute span, and passes them to the main constructor.
        /// </summary>
        public OffersListAdapter(Activity context, IList<OfferViewModel> products)
            :this
            (   
                new GlobalInfo(),
                new CacheProvider(TimeSpan.FromMinutes(5)),
                new ImageLoader(),
                new ProductOrganizationRepository(),
                new OrganizationRepository(),
                new Logger(),
                new DistanceFormatter(),
                context, products
            )
        {
            
        }

        Activity context;

        ICacheProvider cacheProvider;
        IGlobalInfo globalInfo;
        IImageLoader imageLoader;
        readonly IProductOrganizationRepository productOrganizationRepository;
        readonly ILogger logger;
        IDistanceFormatter distanceFormatter;
        IOrganizationRepository organizationRepository;

        /// <summary>
        /// The main constructor replaces this initial empty list with its argument, so a null
        /// argument leaves the adapter with no list, and Count then throws.
        /// </summary>
        IList<OfferViewModel> products = new List<OfferViewModel>();

        /// <summary>
        /// The list passed as products becomes the backing list itself, so later changes to it show in
        /// Count and the indexer without calling this setter.
        /// </summary>
        public OffersListAdapter(
            
            IGlobalInfo globalInfo,
            ICacheProvider cacheProvider,
            IImageLoader imageLoader,
            IProductOrganizationRepository productOrganizationRepository, 
            IOrganizationRepository organizationRepository, 
            ILogger logger, 
            IDistanceFormatter distanceFormatter,

            Activity context, 
            IList<OfferViewModel> products)
        {
            this.organizationRepository = organizationRepository;
            this.distanceFormatter = distanceFormatter;
            this.logger = logger;
            this.context = context;
            this.products = products;
            this.globalInfo = globalInfo;
            this.cacheProvider = cacheProvider;
            this.imageLoader = imageLoader;
            this.productOrganizationRepository = productOrganizationRepository;
        }

        /// <summary>
        /// The setter only swaps the backing list and does not call NotifyDataSetChanged, so the
        /// list view redraws only when something else notifies it.
        /// </summary>
        public IList<OfferViewModel> Products
        {
            get
            {
                return products;

            }
            set
            {
                this.products = value;

            }
        }

        public override OfferViewModel this[int index]
        {
            get
            {
                return products[index];

            }
        }

        /// <summary>
        /// The id is the row position, so ids change whenever items are inserted or removed ahead
        /// of a row.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override int Count
        {
            get
            {
                return products.Count;
            }
        }

        /// <summary>
        /// Returns 0 for Organization offers and 1 for every other value, a null RelationTypeId
        /// included. Both values must stay below ViewTypeCount, and the test must match GetView so
        /// a recycled view always fits its layout.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (products[position].RelationTypeId == SuggestedProductRelationType.Organization)
                return 0;
            else
                return 1;
        }

        public override int ViewTypeCount
        {
            get
            {
                return 2;
            }
        }




        public override View GetView(int position,
            View convertView, ViewGroup parent)
        {
            if (products[position].RelationTypeId == SuggestedProductRelationType.Organization)
                return GetOrganizationView(position, convertView, parent);
            else
                return GetProductView(position, convertView, parent);
        }

        /// <summary>
        /// Reuses convertView when given and otherwise inflates OrganizationOffer. The as cast
        /// yields null if the layout root is not a LinearLayout; the check below then throws, and
        /// the catch logs it and returns null.
        /// </summary>
        public View GetOrganizationView(int position, View convertView, ViewGroup parent)
        {
            var view = ((convertView ??
                    context.LayoutInflater.Inflate(
                    Resource.Layout.OrganizationOffer,
                    parent,
                    false)) as LinearLayout);

            var offer = products[position];
            var imageUtils = new ImageUtils();

            try
            {

                if (view == null)
                    throw new Exception("View is null. Check if is liner layout");

                if (offer == null)
                    return view;

                var txtName = view.FindViewById<TextView>(Resource.Id.txt);
                var image = view.FindViewById<ImageView>(Resource.Id.img);
                var txtDescription = view.FindViewById<TextView>(Resource.Id.txtDescription);
                var city = view.FindViewById<TextView>(Resource.Id.city);
                var distance = view.FindViewById<TextView>(Resource.Id.distance);

                // A view with no tag, or one whose tag's MailObjectId differs from this offer's
                // ProductOrganizationId, still shows another item's data, so every field is reset
                // to empty text and the noimage placeholder first. A tag of any other type would
                // make the cast throw, which lands in the outer catch.
                if (view.Tag == null ||
                    ((ListItemTag)(view.Tag)).MailObjectId != offer.ProductOrganizationId)
                {
                    txtName.SetText("", TextView.BufferType.Normal);
                    city.SetText("", TextView.BufferType.Normal);
                    image.SetImageResource(Resource.Drawable.noimage);
                    distance.SetText("", TextView.BufferType.Normal);
                    txtDescription.SetText("", TextView.BufferType.Normal);
                }

                city.SetText(offer.City, TextView.BufferType.Normal);
                
                var distanceCalcs = new DistanceCalcs();

                // Placeholder text until the background work can compute a distance.
                distance.SetText(String.Format("..."), TextView.BufferType.Normal);


                // Runs the repository and image calls off the UI thread. Nothing cancels this work
                // if the row is recycled first; the row keeps the item it is bound to in txtName's
                // tag, and a late result for another item leaves the row alone.
                txtName.Tag = offer;
                // The worker captures offer, the view and its child views from this call.
                System.Threading.ThreadPool.QueueUserWorkItem(o =>
                {
                    try
                    {
                        var org = organizationRepository.GetOrganization(offer.ProductOrganizationId);

                        Bitmap logoBitmap = null;
                        Bitmap clippedLogo = null;

                        // The logo is fetched only when LogoImgId has a value. It is clipped only
                        // if GetImage returned a bitmap, so clippedLogo stays null otherwise and
                        // the placeholder image remains.
                        if (org.Organization.OrganizationPresentationEntity.LogoImgId.HasValue)
                        {
                            logoBitmap = imageLoader.GetImage(
                                   org.Organization.OrganizationPresentationEntity.LogoImgId,
                                   org.Organization.OrganizationPresentationEntity.LogoImgXOffset,
                                   org.Organization.OrganizationPresentationEntity.LogoImgYOffset
                                   );
                            if (logoBitmap != null)
                            {
                                clippedLogo = imageUtils.GetClip(logoBitmap);
                            }

                        }

                        // All view changes are posted to the UI thread, because the worker thread
                        // runs apart from it.
                        context.RunOnUiThread(() =>
                        {
                            try
                            {
                                if (txtName.Tag != offer)
                                    return;
                                // A null view tag means this view has never been bound here, so
                                // each view gets exactly one click handler, even when it is
                                // recycled. The handler reads image.Tag at click time, so it
                                // always opens the item most recently bound to the row.
                                if (view.Tag == null)
                                {
                                    image.Click += (s, args) =>
                                    {
                                        var v = (s as ImageView);
                                        if (null != v && v.Tag != null)
                                        {
                                            var t = v.Tag as ListItemTag;
                                            var intent = new Intent(view.Context, typeof(ShowcaseActivity));
                                            intent.PutExtra("organizationId", t.MailObjectId.ToString());
                                            view.Context.StartActivity(intent);
                                        }
                                    };
                                }
                                // The organization id goes into both tags: the row's tag feeds the
                                // recycle check, and the image's tag feeds the click handler,
                                // which passes it to ShowcaseActivity as the organizationId extra
                                // string.
                                var itemTag = new ListItemTag()
                                {
                                    MailObjectId = org.OrganizationId
                                };
                                view.Tag = itemTag;
                                image.Tag = itemTag;
                                txtName.SetText(org.Organization.OrganizationEntity.Name, TextView.BufferType.Normal);

                                city.SetText(String.Format("a {0}", org.Organization.OrganizationEntity.City), TextView.BufferType.Normal);

                                txtDescription.SetText(org.Organization.OrganizationEntity.About, TextView.BufferType.Normal);

                                // A distance appears only when both organization coordinates and
                                // both Global coordinates have values. The result in metres is
                                // converted to decimal for the formatter, and in every other case
                                // the placeholder stays.
                                if (org.Organization.OrganizationEntity.Lat.HasValue &&
                                    org.Organization.OrganizationEntity.Lng.HasValue &&
                                    Global.Lat.HasValue &&
                                    Global.Lng.HasValue)
                                {
                                    var dis = distanceCalcs.DistanceInMetres(
                                        Convert.ToDouble(org.Organization.OrganizationEntity.Lat.Value),
                                        Convert.ToDouble(org.Organization.OrganizationEntity.Lng.Value),
                                        Convert.ToDouble(Global.Lat),
                                        Convert.ToDouble(Global.Lng));
                                    distance.SetText(String.Format("{0} da te",
                                        this.distanceFormatter.Format(Convert.ToDecimal(dis))),
                                        TextView.BufferType.Normal);
                                }
                                else
                                {
                                    distance.SetText(String.Format("..."), TextView.BufferType.Normal);
                                }


                                if (clippedLogo != null)
                                    image.SetImageBitmap(clippedLogo);
                            }
                            catch (Exception e)
                            {
                                logger.Error(e.ToString());
                            }
                            finally
                            {
                                // The finally block also runs after the stale-row return above, so
                                // bitmaps loaded for a row that has since moved to another item
                                // are still disposed.
                                if (logoBitmap != null)
                                    logoBitmap.Dispose();
                                if (clippedLogo != null)
                                    clippedLogo.Dispose();
                            }
                        });
                    }
                    catch (Exception e)
                    {
                        // Catches failures in the repository lookup or image loading, such as an
                        // organization with no presentation data. The row then keeps whatever it
                        // showed before.
                        logger.Error(e.ToString());
                    }
                });

                if (view == null)
                    return null;
                // Returns at once, before the queued work finishes.
                return view;


            }
            catch (Exception e)
            {
                // Any failure while binding is logged, and the view is returned as far as it was
                // filled.
                logger.Error(e.ToString());
                return view;
            }
        }

        /// <summary>
        /// Reuses convertView or inflates ProductOffer, using the same null-layout and offer checks
        /// as GetOrganizationView.
        /// </summary>
        public View GetProductView(int position, View convertView, ViewGroup parent)
        {
            var view = ((convertView ??
                    context.LayoutInflater.Inflate(
                    Resource.Layout.ProductOffer,
                    parent,
                    false)) as LinearLayout);

            var imageUtils = new ImageUtils();

            try
            {

                if (view == null)
                    throw new Exception("View is null. Check if is liner layout");

                var offer = products[position];

                if (offer == null)
                    return view;

                var txtName = view.FindViewById<TextView>(Resource.Id.txt);
                var image = view.FindViewById<ImageView>(Resource.Id.img);
                var organizationImage = view.FindViewById<ImageView>(Resource.Id.organizationimg);
                var txtDescription = view.FindViewById<TextView>(Resource.Id.txtDescription);
                
                var fullPrice = view.FindViewById<TextView>(Resource.Id.fullPrice);
                var discount = view.FindViewById<TextView>(Resource.Id.discount);
                var price = view.FindViewById<TextView>(Resource.Id.price);

                

                var city = view.FindViewById<TextView>(Resource.Id.city);
                
                var distance = view.FindViewById<TextView>(Resource.Id.distance);

                // The same recycle check as the organization row, which here also resets the three
                // price labels and the organization image.
                if (view.Tag == null ||
                    ((ListItemTag)(view.Tag)).MailObjectId != offer.ProductOrganizationId)
                {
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

                
                var distanceCalcs = new DistanceCalcs();

                city.SetText(offer.City, TextView.BufferType.Normal);

                distance.SetText(String.Format("..."), TextView.BufferType.Normal);

                // Marks the row with the offer it is now bound to; the UI-thread callback compares
                // against this mark.
                txtName.Tag = offer;
                System.Threading.ThreadPool.QueueUserWorkItem(o =>
                {
                    try
                    {
                        var product = productOrganizationRepository.GetProduct(offer.ProductOrganizationId);

                        Bitmap photoBitmap = null;

                        // Only the first photo is loaded, and only when the product has a
                        // non-empty Photos list; otherwise photoBitmap stays null and the image
                        // keeps its placeholder.
                        if (null != product.Item.Photos && product.Item.Photos.Count > 0)
                        {
                            photoBitmap = imageLoader.GetImage(
                           product.Item.Photos[0].FileId,
                           product.Item.Photos[0].FileXOffset,
                           product.Item.Photos[0].FileYOffset);
                        }

                        Bitmap logoBitmap = null;
                        Bitmap clippedLogo = null;

                        if (product.Organization.OrganizationPresentationEntity.LogoImgId.HasValue)
                        {
                            logoBitmap = imageLoader.GetImage(
                                   product.Organization.OrganizationPresentationEntity.LogoImgId,
                                   product.Organization.OrganizationPresentationEntity.LogoImgXOffset,
                                   product.Organization.OrganizationPresentationEntity.LogoImgYOffset
                                   );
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
                                    return;
                                // Two handlers are attached on a view's first binding. The product
                                // image opens ProductActivity with MailObjectId, and the
                                // organization image opens ShowcaseActivity with
                                // SecondaryObject1Id, both read from the clicked view's current
                                // tag.
                                if (view.Tag == null)
                                {
                                    image.Click += (s, args) =>
                                    {
                                        var v = (s as ImageView);
                                        if (null != v && v.Tag != null)
                                        {
                                            var t = v.Tag as ListItemTag;
                                            var intent = new Intent(view.Context, typeof(ProductActivity));
                                            intent.PutExtra("productOrganizationId", t.MailObjectId.ToString());
                                            view.Context.StartActivity(intent);
                                        }
                                    };

                                    organizationImage.Click += (s, args) =>
                                    {
                                        var v = (s as ImageView);
                                        if (null != v && v.Tag != null)
                                        {
                                            var t = v.Tag as ListItemTag;
                                            var intent = new Intent(view.Context, typeof(ShowcaseActivity));
                                            intent.PutExtra("organizationId", t.SecondaryObject1Id.ToString());
                                            view.Context.StartActivity(intent);
                                        }
                                    };
                                }

                                // Carries both ids, so a single tag object serves the recycle
                                // check and both click handlers.
                                var itemTag = new ListItemTag()
                                    {                                        
                                        MailObjectId = product.ProductOrganizationId,
                                        SecondaryObject1Id = product.Organization.OrganizationEntity.Id
                                    };
                                view.Tag = itemTag;
                                image.Tag = itemTag;
                                organizationImage.Tag = itemTag;
                                txtName.SetText(product.Item.Info.Name, TextView.BufferType.Normal);

                                // Combines the organization's city and shop name into one location
                                // line.
                                city.SetText(String.Format("a {0} nel negozio {1}",
                                    product.Organization.OrganizationEntity.City,
                                    product.Organization.OrganizationEntity.Name), TextView.BufferType.Normal);

                                // The three prices print with two decimals, for example 12.5
                                // becomes "12.50". A null price leaves its amount blank.
                                fullPrice.SetText(String.Format("Prezzo in negozio € {0}", product.Item.Price.Price?.ToString("0.00")), TextView.BufferType.Normal);
                                discount.SetText(String.Format("Sconto vetrina online € {0}", product.Item.Price.Discount?.ToString("0.00")), TextView.BufferType.Normal);
                                price.SetText(String.Format("Prezzo esclusivo € {0}", product.Item.Price.FinalPrice?.ToString("0.00")), TextView.BufferType.Normal);

                                txtDescription.SetText(product.Item.Info.Desc, TextView.BufferType.Normal);

                                // The distance follows the same rule as organization rows,
                                // computed from the product's organization coordinates.
                                if (product.Organization.OrganizationEntity.Lat.HasValue &&
                                    product.Organization.OrganizationEntity.Lng.HasValue &&
                                    Global.Lat.HasValue &&
                                    Global.Lng.HasValue)
                                {
                                    var dis = distanceCalcs.DistanceInMetres(
                                        Convert.ToDouble(product.Organization.OrganizationEntity.Lat.Value),
                                        Convert.ToDouble(product.Organization.OrganizationEntity.Lng.Value),
                                        Convert.ToDouble(Global.Lat),
                                        Convert.ToDouble(Global.Lng));
                                    distance.SetText(String.Format("{0} da te",
                                        this.distanceFormatter.Format(Convert.ToDecimal(dis))),
                                        TextView.BufferType.Normal);
                                }
                                else
                                {
                                    distance.SetText(String.Format("..."), TextView.BufferType.Normal);
                                }
                                // A bitmap replaces the placeholder only if it was loaded; a null
                                // bitmap leaves the current image in place.
                                if (photoBitmap != null)
                                    image.SetImageBitmap(photoBitmap);
                                if (clippedLogo != null)
                                    organizationImage.SetImageBitmap(clippedLogo);
                            }
                            catch (Exception e)
                            {
                                logger.Error(e.ToString());
                            }
                            finally
                            {
                                // All three bitmaps are disposed on every path through the
                                // callback, the stale-row return included.
                                if (photoBitmap != null)
                                    photoBitmap.Dispose();
                                if (logoBitmap != null)
                                    logoBitmap.Dispose();
                                if (clippedLogo != null)
                                    clippedLogo.Dispose();
                            }
                        });
                    }
                    catch (Exception e)
                    {
                        logger.Error(e.ToString());
                    }
                });

                return view;


            }
            catch (Exception e)
            {
                logger.Error(e.ToString());
                return view;
            }
        }
    }

    /// <summary>
    /// Holds one list entry. RelationTypeId picks the row layout, ProductOrganizationId keys the
    /// detail lookups and the recycle check, and City is shown before the details arrive.
    /// </summary>
    public class OfferViewModel : Java.Lang.Object
    {
        public Guid? ProductOrganizationId { get; set; }
        public SuggestedProductRelationType? RelationTypeId { get; set; }
        public Guid? ProvisionId { get; set; }
        public DateTime? FoundDateTime { get; set; }
        public String City { get; set; }
        public decimal? Distance { get; set; }
        public ProductItem Item { get; set; }
        public OrganizationContract Organization { get; set; }
    }
}
