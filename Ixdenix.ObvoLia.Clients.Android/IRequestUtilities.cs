/*
 * Contract for extracting a named query parameter from a URL or query string.
 */
namespace Ixdenix.ObvoLia.Clients.Android
{
  public interface IRequestUtilities
  {
    string GetQueryParameter(string url, string parameterName);
    string GetQueryParameterValue(string queryString, string parameterName);
  }
}
