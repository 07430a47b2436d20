/*
 * Contract for a keyed result cache: load through a function, delete one key or a base, set
 * connectivity.
 */
using System;
namespace Ixdenix.ObvoLia.Clients.Android
{
  public interface ICacheProvider
  {
    void SetManager(global::Android.Net.ConnectivityManager connectivityManager);
    T GetFromCache<T>(Func<T> func, string baseCacheParameter, params object[] pars) where T : class;
    void Delete(string requiredPar, params object[] pars);
    void DeleteBase(string requiredPar);
  }
}
