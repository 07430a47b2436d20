/*
 * Contract for network checks through an Android ConnectivityManager given via SetManager.
 */
using Android.Net;
namespace Ixdenix.ObvoLia.Clients.Android
{
  public interface IConnectionInfo
  {
      void SetManager(ConnectivityManager connectivityManager);
      bool IsConnected();
  }
}
