/*
 * Fixed integer identifiers for the columns of the recipient picker, under which
 * BankverbindungenUebersichtSettings stores its data. Saved settings refer to these numbers, so
 * changing a value would attach existing settings to another column.
 */
namespace Rendazo.MeinGeld.Services.Dialogs.BankverbindungenUebersichtDialog
{
    /// <summary>
    /// Kennungen der Spalten der Empfängerauswahl (unter ihnen speichert <see cref="BankverbindungenUebersichtSettings"/>).
    /// </summary>
    public static class BankverbindungenUebersichtColumns
    {
        public const int Name = 1;
        public const int Kontoname = 2;
        public const int Vorlagenname = 3;
        public const int Kontonummer = 4;
        public const int Iban = 5;
        public const int KontonummerIban = 6;
        public const int Blz = 7;
        public const int Bic = 8;
        public const int BlzBic = 9;
        public const int Bank = 10;
    }
}
