/*
 * Contract for app-wide settings: a read-only configuration API URL and app credentials, plus set,
 * get and delete for user and app tokens, device id and registration id.
 */
namespace Ixdenix.ObvoLia.Clients.Android
{
  public interface IGlobalInfo
  {
    string ConfigurationApiUrl { get; }
    string AppId { get; }
    string AppSecret { get; }

    void SetUserToken(string userToken);
    string GetUserToken();
    void DeleteLoginToken();

    void DeleteAppToken();
    string GetAppToken();
    void SetAppToken(string appToken);

    void SetDeviceId(string deviceId);
    string GetDeviceId();
    void DeleteDeviceId();

    void SetRegistrationId(string registrationId);
    string GetRegistrationId();
    void DeleteRegistrationId();
  }
}
