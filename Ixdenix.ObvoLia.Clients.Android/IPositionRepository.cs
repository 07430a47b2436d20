/*
 * Contract for recording a position from optional latitude and longitude.
 */
using System;
namespace Ixdenix.ObvoLia.Clients.Android
{
  public interface IPositionRepository
  {
    void PositionCreate(Decimal? lat, Decimal? lng);
  }
}
