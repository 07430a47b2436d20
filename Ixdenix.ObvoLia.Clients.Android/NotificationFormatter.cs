/*
 * Turns a date into an Italian relative-age label measured from the local clock, truncating each
 * unit. For example, 90 minutes ago gives "1 ore fa" and 3.5 days ago gives "3 giorni fa". Null
 * gives an empty string, and a week or more falls back to the date's own ToString().
 */
using System;
using Android.App;
using Android.Widget;
using Android.Graphics;
using Android.Content;
using Android.Views;
using Android.OS;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.Clients.Android
{
	public class NotificationFormatter : INotificationFormatter
	{
		public string Format(DateTime? date)
		{
			if (date == null)
			{
				return string.Empty;
			}
			var timespan = DateTime.Now - date.Value;
			if (timespan.TotalMinutes < 60)
			{
				return string.Format("{0} min fa", (int) timespan.TotalMinutes);
			}
			else if (timespan.TotalMinutes < 24*60)
			{
				return string.Format("{0} ore fa", (int) timespan.TotalHours);
			}
			else if (timespan.TotalMinutes < 7*24*60)
			{
				return string.Format("{0} giorni fa", (int) timespan.TotalDays);
			}
			else
			{
				return string.Format("{0}", date.Value.ToString());
			}
		}
	}
}
