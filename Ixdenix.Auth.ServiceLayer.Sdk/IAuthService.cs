/*
 * Declares the app sign-in operation, which AuthService implements through the API client.
 */
using Ixdenix.Auth.ServiceLayer.Contract;

namespace Ixdenix.Auth.ServiceLayer.Sdk
{
    public interface IAuthService
    {
        AppSignInResponse AppSignIn(AppSignInRequest request);
    }
}
