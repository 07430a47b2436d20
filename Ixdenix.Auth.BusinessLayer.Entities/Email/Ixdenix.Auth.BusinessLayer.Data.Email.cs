/*
 * Pairs an email address with a temporary password as plain settable properties.
 */
namespace Ixdenix.Auth.BusinessLayer.Entities.Email
{
    public class PasswordRecoveryContract
    {
        public string Email { get; set; }
        public string TempPassword { get; set; }
    }
}
