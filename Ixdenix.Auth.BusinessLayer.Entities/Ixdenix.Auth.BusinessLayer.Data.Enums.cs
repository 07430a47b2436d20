/*
 * Two enumerations with explicit numeric values; AvailableLoginMethods jumps from 4 to 100 for
 * EmailPassword.
 */
namespace Ixdenix.Auth.BusinessLayer.Entities
{
    public enum AuthTokenType
    {
        App = 1,
        User = 2,
        AppUser = 4
    }

    public enum AvailableLoginMethods
    {
        Facebook = 1,
        Twitter = 2,
        Google = 3,
        Microsoft = 4,
        EmailPassword = 100
    }
}
