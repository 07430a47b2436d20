/*
 * Holds the readable text for error codes as string constants whose names follow the
 * AuthServiceErrorCode pattern, so a caller can pair a code with its message by name. AuthInternal
 * and AuthClient texts are English, while AuthUserInput texts are Italian.
 */
namespace Ixdenix.Auth.ServiceLayer.Contract
{
    public class AuthServiceErrorDesc
    {
        public const string AuthInternal0001 = "Hidden account generates the same login";
        public const string AuthClient0001 = "Input parameter is not defined";
        public const string AuthClient0003 = "Wrong token";
        public const string AuthClient0009 = "Application credential are invalid";
        public const string AuthUserInput0001 = "Inserire la e-mail";
        public const string AuthUserInput0003 = "Inserire la password";
        public const string AuthUserInput0006 = "dati del nuovo utente sono sbagliati"; // не найден пользователь
        /// <summary>
        /// AuthUserInput0007 and AuthUserInput0011 share the text "campo obbligatorio", so the
        /// message alone does not tell an empty password from an empty email; only the constant
        /// name does.
        /// </summary>
        public const string AuthUserInput0007 = "campo obbligatorio"; // password vuota
        public const string AuthUserInput0008 = "password non corrisponde"; // password non corrisponde
        /// <summary>
        /// The 5-character minimum is written into the message, so changing the enforced length
        /// means editing this text too.
        /// </summary>
        public const string AuthUserInput0009 = "lunghezza minima è 5 caratteri"; // password преккорота 5 знаков
        public const string AuthUserInput0010 = "password non deve essere uguale alla e-mail"; // password non deve essere uguale alla e-mail
        public const string AuthUserInput0011 = "campo obbligatorio"; // email vuota
        public const string AuthUserInput0012 = "email già occupata. Selezionare un altro indirizzo"; // email zata
        public const string AuthUserInput0013 = "email è sbagliata. Verificare l'indirizzo"; // email sbagliata
        public const string AuthUserInput0014 = "l'email è accettata"; 
        public const string AuthUserInput0020 = "Utente non esiste oppure registrato con Facebook / Google / Twitter / Microsoft. Verificare se la mail è corretta"; // Не аторизоваться по соц логину
        public const string AuthUserInput0022 = "Inserire email"; // Пустой email в запросе
        public const string AuthUserInput0023 = "password è accettata";
        /// <summary>
        /// Same text as AuthUserInput0012, so a client sees one message both for an occupied email
        /// and for an already registered user.
        /// </summary>
        public const string AuthUserInput0027 = "email già occupata. Selezionare un altro indirizzo"; // Пользователь уже зарегистрирован
        public const string AuthUserInput0028 = "Specificare AppSecret"; // Не указан secret
        public const string AuthUserInput0029 = "Specificare AppId"; // Не указан id
        public const string AuthUserInput0030 = "La vecchia password non è corretta"; 
        public const string AuthUserInput0088 = "Email / Password non validi";
    }
}
