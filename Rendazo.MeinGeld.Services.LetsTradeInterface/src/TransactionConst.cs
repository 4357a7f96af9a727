/*
 * Holds shared constants: integer codes 0 to 3 named Erfolgreich, Fehler,
 * AuthentifizierungAbgebrochen and WarnungVorhanden, plus five string markers whose values equal
 * their names.
 */
namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
    public class TransactionConst
    {
        public const int Erfolgreich = 0;
        public const int Fehler = 1;
        public const int AuthentifizierungAbgebrochen = 2;
        public const int WarnungVorhanden = 3;

        public const string NONE = "NONE";
        public const string IGNORE = "IGNORE";
        public const string CHANGE = "CHANGE";
        public const string DELETE = "DELETE";
        public const string INSERT = "INSERT";
    }
}
