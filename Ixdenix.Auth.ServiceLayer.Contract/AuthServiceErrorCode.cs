namespace Ixdenix.Auth.ServiceLayer.Contract
{
    /// <summary>
    /// Each value equals its own constant name, so codes sent to clients stay stable if a member is
    /// renamed only by hand.
    /// </summary>
    public class AuthServiceErrorCode
    {
        public const string AuthInternal0001 = "AuthInternal0001";
        public const string AuthClient0001 = "AuthClient0001";
        public const string AuthClient0003 = "AuthClient0003"; // wrong token
        public const string AuthClient0009 = "AuthClient0009"; // wrong credentials
        public const string AuthUserInput0001 = "AuthUserInput0001";
        public const string AuthUserInput0003 = "AuthUserInput0003";
        public const string AuthUserInput0006 = "AuthUserInput0006"; // не найден пользователь
        public const string AuthUserInput0012 = "AuthUserInput0012";
        public const string AuthUserInput0020 = "AuthUserInput0020"; // Не аторизоваться по соц логину
        public const string AuthUserInput0022 = "AuthUserInput0022"; // Пустой email в запросе
        public const string AuthUserInput0023 = "AuthUserInput0023";
        public const string AuthUserInput0027 = "AuthUserInput0027"; // Пользователь уже зарегистрирован
        public const string AuthUserInput0028 = "AuthUserInput0028"; // Не указан secret
        public const string AuthUserInput0029 = "AuthUserInput0029"; // Не указан id
        public const string AuthUserInput0030 = "AuthUserInput0030";
        /// <summary>
        /// This code has one zero more than the matching AuthUserInput0088 entry in
        /// AuthServiceErrorDesc, so the two names do not line up.
        /// </summary>
        public const string AuthUserInput00088 = "AuthUserInput00088";
    }
}
