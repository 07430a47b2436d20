/*
 * Installs a process-wide handler that logs any unhandled Android exception as FATAL and marks it
 * handled, and holds a shared nullable latitude and longitude.
 */
using System;
using Android.Runtime;

namespace Ixdenix.ObvoLia.Clients.Android
{
  public class Global
  {
    static ILogger logger = new Logger();

    public static void Init()
    { 
      AndroidEnvironment.UnhandledExceptionRaiser +=
        (s, e) =>
        {
          logger.Log(e.Exception.ToString(), "FATAL");
          e.Handled = true;
        };
    }

    public static decimal? Lat { get; set; }
    public static decimal? Lng { get; set; }
  }
}
