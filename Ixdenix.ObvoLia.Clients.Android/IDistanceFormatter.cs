/*
 * Contract that turns an optional decimal distance into display text.
 */
using System;
namespace Ixdenix.ObvoLia.Clients.Android
{
  public interface IDistanceFormatter
  {
    string Format(Decimal? distance);
  }
}
