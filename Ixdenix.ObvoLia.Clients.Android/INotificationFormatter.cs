/*
 * Contract that turns an optional date into notification display text.
 */
using System;
namespace Ixdenix.ObvoLia.Clients.Android
{
  public interface INotificationFormatter
  {
    string Format(DateTime? date);
  }
}
