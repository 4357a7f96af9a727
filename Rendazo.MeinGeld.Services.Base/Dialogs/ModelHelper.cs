using System.Globalization;

namespace Rendazo.MeinGeld.Services.Dialogs
{
    /// <summary>
    /// Formatierung von Werten für Meldungen.
    /// </summary>
    public static class ModelHelper
    {
        /// <summary>
        /// Ein Geldbetrag mit zwei Nachkommastellen, rechtsbündig auf die Breite aufgefüllt.
        /// </summary>
        /// <param name="betrag">der Betrag</param>
        /// <param name="breite">Mindestlänge des Textes</param>
        public static string ConvertToMoneyStr(double betrag, int breite)
        {
            return betrag.ToString("N2", CultureInfo.CurrentCulture).PadLeft(breite);
        }
    }
}
