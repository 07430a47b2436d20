/*
 * Human-readable messages keyed by the same names as the ErrorCode constants and grouped as
 * Internal, Client and UserInput. The Client texts and a few Internal ones are English, and the
 * rest are Italian. ErrorCode's Internal0004 and Internal0019 have no entry here, so a message
 * cannot be assumed for every code.
 */
using System;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    public class ErrorDesc
    {
        /// <summary>
        /// Internal0000x1 uses the same non-numeric suffix as the matching ErrorCode constant.
        /// </summary>
        public const String Internal0000x1 =            "current owner is null";

        public const String Internal0001 =              "Default organization is not defined";
        public const String Internal0002 =              "utente non esiste";
        public const String Internal0003 =              "utente non ha il grouppo di default";
        public const String Internal0005 =              "utente non ha la categoria di default";
        public const String Internal0006 =              "categoria di default non può essere cancellata";
        public const String Internal0007 =              "utente con logic specificato già esiste";
        /// <summary>
        /// Internal0008 appears only here and has no constant of the same name in ErrorCode.
        /// </summary>
        public const String Internal0008 =              "utente non registrato";
        public const String Internal0009 =              "global purpose è già collegato al purpose del utente";
        public const String Internal0010 =              "identificativo è già stato usato";
        public const String Internal0011 =              "utente con email esiste";
        public const String Internal0012 =              "vetrina non può essere cancellare perchè sono state inserite le spese";
        public const String Internal0013 =              "Url del negozio e' gia' occupato. Selezionarne un altro";
        public const String Internal0014 =              "categoria utilizzata non esiste";
        public const String Internal0015 =              "impostare invio mail per se stesso e/o inserire almeno una mail aggiuntiva";
        public const String Internal0016 =              "prodotto con questo codice esiste";
        public const String Internal0017 =              "prodotto con questo codice non esiste";
        public const String Internal0018 =              "alcuni codici corrispondono agli articoli diversi";

        public const String Client0001 =                "Input parameter is not defined";
        public const String Client0002 =                "Input data are non initialized correctly";
        public const String Client0003 =                "user is null";
        public const String Client0004 =                "Unauthorized";

        /// <summary>
        /// UserInput texts are written for display, and several of them name the field that is
        /// required.
        /// </summary>
        public const String UserInput0004 =             "codice publico errato";
        public const String UserInput0012 =             "email già occupata. Selezionare un altro indirizzo";
        public const String UserInput0021 =             "inserire il nome della categoria";
        public const String UserInput0024 =             "per proseguire con la registrazione è necessario accettare il trattamento dei dati personali";
        public const String UserInput0025 =             "la categoria con questo nome esiste già";
        /// <summary>
        /// UserInput0026 and UserInput0027 hold the same text, as do UserInput0032, UserInput0034
        /// and UserInput0035, so only the code tells these cases apart.
        /// </summary>
        public const String UserInput0026 =             "alcune email inserite non sono corrette. Si prega di controllare i dati inseriti.";
        public const String UserInput0027 =             "alcune email inserite non sono corrette. Si prega di controllare i dati inseriti.";
        public const String UserInput0028 =             "uno dei id e' oggligatorio";
        public const String UserInput0029 =             "prezzo e' oggligatorio";
        public const String UserInput0030 =             "quantita' e' oggligatoria";
        public const String UserInput0031 =             "sconto e' oggligatorio";
        public const String UserInput0032 =             "Nome e' oggligatorio";
        public const String UserInput0033 =             "Url negozio e' obbligatorio";
        public const String UserInput0034 =             "Nome e' oggligatorio";
        public const String UserInput0035 =             "Nome e' oggligatorio";
        /// <summary>
        /// These two longer messages give instructions. UserInput0036 explains picking an address
        /// from the map proposals, and UserInput0037 says each hashtag must start with '#' and
        /// contain no spaces.
        /// </summary>
        public const String UserInput0036 =             "Indirizzo non e' riconosciuto. Dopo aver scritto l'indirizzo, fare click sull'indirizzo che propone la mappa. Se le proposte non sono precise, selezionare l'indirizzo piu' vicino ed aggiustarlo in sequito";
        public const String UserInput0037 =             "Solo i hashtag sono ammessi al interno del campo 'Lista hashtag'. La prima lettera deve essere '#' senza spazi. Esempio: #borsabologna #saintvalentine";
    }
}
