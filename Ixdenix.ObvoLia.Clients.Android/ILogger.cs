/*
 * Contract for logging a message at a named level, or as an error.
 */
namespace Ixdenix.ObvoLia.Clients.Android
{
  public interface ILogger
  {
    void Log(string message, string level);
    void Error(string message);
  }
}
