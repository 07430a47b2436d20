/*
 * Collects three Android helpers: a great-circle distance between two coordinates, a list adapter
 * that shows provisions and lets the user archive or toggle each one, and a connectivity check.
 * The adapter uses the list it was given as its backing store. Row buttons change that list or an
 * item's type on the UI thread, refresh the view, then call the repository on a thread-pool
 * worker, which logs any failure. ConnectionInfo reports connected until a ConnectivityManager is
 * supplied through SetManager.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Threading;
using Android.Media;
using Android.Content;
using Android.App;
using Android.Provider;
using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;
using Android.Net;
using Android.Widget;
using Android.Graphics;

namespace Ixdenix.ObvoLia.Clients.Android
{
  public class DistanceCalcs
  {
    /// <summary>
    /// Uses the spherical law of cosines: the central angle in degrees times 60 nautical miles per
    /// degree, times 1.1515 miles per nautical mile, times 1609.344 metres per mile. Example: from
    /// (0,0) to (1,0) the angle is 1 degree, so 60 × 1.1515 × 1609.344 ≈ 111,190 metres.
    /// </summary>
    public double DistanceInMetres(
      double lat1,
      double lon1,
      double lat2,
      double lon2)
    {
      // Identical points return 0 at once, skipping the trigonometry.
      if ((lat1 == lat2) && (lon1 == lon2))
      {
        return 0;
      }

      double theta = lon1 - lon2;
      double dist =
        Math.Sin(deg2rad(lat1))
        * Math.Sin(deg2rad(lat2))
        + Math.Cos(deg2rad(lat1))
        * Math.Cos(deg2rad(lat2))
        * Math.Cos(deg2rad(theta));

      dist = Math.Acos(dist);
      // Rounding can push the cosine just above 1 for very close points, so Acos returns NaN; that
      // case is reported as 0 metres.
      if (Double.IsNaN(dist))
      {
        return 0;
      }

      dist = rad2deg(dist);
      dist = dist * 60 * 1.1515 * 1609.344;

      return (dist);
    }

    private static double deg2rad(double deg)
    {
      return (deg * Math.PI / 180.0);
    }

    private static double rad2deg(double rad)
    {
      return (rad / Math.PI * 180.0);
    }
  }

  public class ProvisionListAdapter : BaseAdapter<ProvisionViewModel>
  {
    readonly ICacheProvider cacheProvider;
    readonly IGlobalInfo globalInfo;
    readonly IProvisionRepository provisionRepository;
    readonly ILogger logger;
    readonly INotificationFormatter formatter;

    Activity context;
    /// <summary>
    /// Builds default collaborators, including a cache whose entries last five minutes, and
    /// delegates to the full constructor.
    /// </summary>
    public ProvisionListAdapter(
      Activity context,
      IList<ProvisionViewModel> tasks)
      : this(
      new GlobalInfo(),
      new CacheProvider(TimeSpan.FromMinutes(5)),
      new ProvisionRepository(),
      new Logger(),
      new NotificationFormatter(),
      context,
      tasks)
    {
    }

    IList<ProvisionViewModel> provisions = new List<ProvisionViewModel>();

    public ProvisionListAdapter(
      IGlobalInfo globalInfo,
      ICacheProvider cacheProvider,
      IProvisionRepository provisionRepository,
      ILogger logger,
      INotificationFormatter formatter,
      Activity context, IList<ProvisionViewModel> tasks)
    {
      this.formatter = formatter;
      this.context = context;

      // Keeps the caller's list object itself, so removals made by the archive button also change
      // the caller's list.
      provisions = tasks;

      this.globalInfo = globalInfo;
      this.cacheProvider = cacheProvider;
      this.provisionRepository = provisionRepository;
      this.logger = logger;
    }

    public IList<ProvisionViewModel> Provisions
    {
      get
      {
        return provisions;
      }
      set
      {
        provisions = value;
      }
    }

    /// <summary>
    /// The position doubles as the item id, so ids shift when an item is removed.
    /// </summary>
    public override ProvisionViewModel this[int index] { get { return provisions[index]; } }
    public override long GetItemId(int position) { return position; }
    public override int Count { get { return provisions.Count; } }

    public override global::Android.Views.View GetView(
      int position,
      global::Android.Views.View convertView,
      global::Android.Views.ViewGroup parent)
    {
      // Reuses the recycled row when one is given; a row that is not a LinearLayout becomes null
      // and is reported through the catch block.
      var view = (convertView ?? context.LayoutInflater
        .Inflate(Resource.Layout.ProvisionListItem, parent, false)) as LinearLayout;

      try
      {
        if (view == null)
        {
          throw new Exception("View is null. Check if is liner layout");
        }

        var item = provisions[position];

        if (item != null)
        {
          var tasksStatusField = view.FindViewById<TextView>(Resource.Id.MessageText);
          var tasksNewLabel = view.FindViewById<TextView>(Resource.Id.NewFlagCaption);
          var tasksDateField = view.FindViewById<TextView>(Resource.Id.DateFlagCaption);
          var archiveProvisionButton = view.FindViewById<ImageView>(Resource.Id.ArchiveButton);
          var disableProvisionButton = view.FindViewById<ImageView>(Resource.Id.DisableButton);



          tasksStatusField
            .SetText(item.Provision.Desc, TextView.BufferType.Normal);

          // Shows "(new)" only when NotificationPresent is true; false or null leaves it blank.
          tasksNewLabel
            .SetText(
              item.Provision.NotificationPresent == true
                ? "(new)"
                : "",
              TextView.BufferType.Normal);

          tasksDateField
            .SetText(
              formatter.Format(item.Provision.SuggestedProductsUpdatedDateTime),
              TextView.BufferType.Normal);

          archiveProvisionButton.FocusableInTouchMode = false;
          archiveProvisionButton.Focusable = false;
          archiveProvisionButton.Clickable = true;

          disableProvisionButton.FocusableInTouchMode = false;
          disableProvisionButton.Focusable = false;
          disableProvisionButton.Clickable = true;

          // Active rows get black text and a stop icon, and disabled rows get grey text and a
          // start icon; any other type keeps whatever the recycled row showed.
          if (item.Provision.TypeId
            == Ixdenix.ObvoLia.BusinessLayer.Entities.ProvisionType.ActiveProvision)
          {
            tasksStatusField.SetTextColor(global::Android.Graphics.Color.ParseColor("#ff000000"));
            disableProvisionButton.SetImageResource(Resource.Drawable.stop);
          }
          else if (item.Provision.TypeId
            == Ixdenix.ObvoLia.BusinessLayer.Entities.ProvisionType.DisableProvision)
          {
            tasksStatusField.SetTextColor(global::Android.Graphics.Color.Gray);
            disableProvisionButton.SetImageResource(Resource.Drawable.start);
          }

          // A null Tag marks a freshly inflated row, so handlers are attached once per row view.
          // Recycled rows keep their handlers, which read the current item from the button's Tag,
          // reset on every bind below.
          if (view.Tag == null)
          {
            archiveProvisionButton.Click
                += (s, e) =>
                    {
                      ImageView button = s as ImageView;
                      if (button != null && button.Tag != null)
                      {
                        ProvisionViewModel data = button.Tag as ProvisionViewModel;

                        // Removes the item and refreshes before the repository delete, so the row
                        // disappears whether or not the delete succeeds.
                        provisions.Remove(data);
                        NotifyDataSetChanged();

                        ThreadPool.QueueUserWorkItem((o) =>
                        {
                          try
                          {
                            provisionRepository.DeleteProvision(data.ProvisionId);
                          }
                          catch (Exception ex)
                          {
                            logger.Error(ex.ToString());
                          }
                        });
                      }
                    };

            disableProvisionButton.Click
                += (s, e) =>
                {
                  ImageView button = s as ImageView;
                  if (button != null && button.Tag != null)
                  {
                    ProvisionViewModel data = button.Tag as ProvisionViewModel;

                    // Flips the type in place and updates the colour and icon at once;
                    // tasksStatusField and disableProvisionButton are children of the same row
                    // view as the clicked button.
                    if (data.Provision.TypeId
                      == Ixdenix.ObvoLia.BusinessLayer.Entities.ProvisionType.ActiveProvision)
                    {
                      data.Provision.TypeId = Ixdenix.ObvoLia.BusinessLayer.Entities.ProvisionType.DisableProvision;
                      tasksStatusField.SetTextColor(global::Android.Graphics.Color.Gray);
                      disableProvisionButton.SetImageResource(Resource.Drawable.start);
                    }
                    else if (data.Provision.TypeId
                      == Ixdenix.ObvoLia.BusinessLayer.Entities.ProvisionType.DisableProvision)
                    {
                      data.Provision.TypeId = Ixdenix.ObvoLia.BusinessLayer.Entities.ProvisionType.ActiveProvision;
                      tasksStatusField.SetTextColor(global::Android.Graphics.Color.ParseColor("#ff000000"));
                      disableProvisionButton.SetImageResource(Resource.Drawable.stop);
                    }

                    NotifyDataSetChanged();

                    // Runs after the local TypeId has been flipped, so it branches on the new
                    // state: a provision made active is unarchived, one made inactive archived.
                    ThreadPool.QueueUserWorkItem((o) =>
                    {
                      try
                      {
                        if (data.Provision.TypeId
                          == Ixdenix.ObvoLia.BusinessLayer.Entities.ProvisionType.ActiveProvision)
                        {
                          provisionRepository.ProvisionUnarchive(data.ProvisionId);
                        }
                        else if (data.Provision.TypeId
                          == Ixdenix.ObvoLia.BusinessLayer.Entities.ProvisionType.DisableProvision)
                        {
                          provisionRepository.ArchiveProvision(data.ProvisionId);
                        }
                      }
                      catch (Exception ex)
                      {
                        logger.Error(ex.ToString());
                      }
                    });
                  }
                };

          }

          // Tags are set on every bind so that handlers attached for an earlier item act on the
          // item now shown.
          view.Tag = item;
          disableProvisionButton.Tag = item;
          archiveProvisionButton.Tag = item;

          return view;
        }

        return view;
      }
      catch (Exception ex)
      {
        // Errors are logged and the row, which may be null, is returned instead of letting the
        // exception leave the adapter.
        logger.Error(ex.ToString());

        return view;
      }
    }
  }

  public class ConnectionInfo : IConnectionInfo
  {
    ConnectivityManager connectivityManager { get; set; }

    public void SetManager(ConnectivityManager connectivityManager)
    {
      this.connectivityManager = connectivityManager;
    }

    public bool IsConnected()
    {
      // Without a manager no check can be made, so the device is treated as connected.
      if (connectivityManager == null)
      {
        return true;
      }

      NetworkInfo activeConnection = connectivityManager.ActiveNetworkInfo;

      // Connected only when an active network exists and reports IsConnected; no active network
      // counts as not connected.
      if (activeConnection != null)
      {
        if (activeConnection.IsConnected)
        {
          return true;
        }
      }

      return false;
    }
  }
}
