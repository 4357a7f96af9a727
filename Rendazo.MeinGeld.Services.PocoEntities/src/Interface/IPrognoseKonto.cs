using System;

namespace Rendazo.MeinGeld.Services.PocoEntities.Interface
{
    public interface IPrognoseKonto
    {
        int KontoID { get; set; }
        string Kontoname { get; set; }
        int KontotypID { get; set; }
        DateTime? LUAbfrage { get; set; }
        DateTime? SaldoVom { get; set; }
        int? OnlineZugang { get; set; }
        decimal? Bankkontostand { get; set; }
        decimal? Kontostand { get; set; }
        /// <summary>
        /// Read-only balance as kept by the program, next to the bank balance and Kontostand.
        /// </summary>
        decimal? Programmkontostand { get; }
        bool? KontoAktiv { get; }
        /// <summary>
        /// Nullable; decides whether the account takes part in the forecast.
        /// </summary>
        bool? KontoUsedForPrognose { get; set; }

        Kontotyp Kontotyp { get; set; }
        FixupCollection<Buchung> BuchungKontoIDSet { get; }
        FixupCollection<Buchung> BuchungGegenKontoIDSet { get; }
        FixupCollection<Termin> TerminZuKontoIDSet { get; }
        FixupCollection<Ausgangskorb> AusgangskorbSet { get; }
        Waehrung Waehrung { get; set; }

        /// <summary>
        /// Gibt den Kontostand zu einem bestimmten Datum zurück.
        /// Der Kontostand entspricht nicht dem tatsächlichen Kontostand, da auch zukünftige Buchungen und Termine berücksicht werden.
        /// </summary>
        /// <param name="datum">der Zeitpunkt</param>
        /// <param name="erwartet">gibt an, ob erwartete Buchungen (erwartete Regeln) berücksichtigt werden sollen</param>
        /// <param name="anstehend">gibt an, ob anstehende Buchungen inkl. Anstehender Regeln berücksichtigt werden sollen</param>
        /// <param name="vorgemerkt">gibt an, ob vorgemerkte Buchungen berücksichtigt werden sollen</param>
        decimal GetKontostandZuDatum(
            DateTime datum,
            bool erwartet,
            bool anstehend,
            bool vorgemerkt);

        /// <summary>
        /// Prüft, ob für das Konto Buchungen vorhanden sind, die nach dem übergebenen Datum liegen
        /// </summary>
        /// <param name="datum">der Zeitpunkt</param>
        /// <param name="kursive">Kursive Buchungen (vom Kreditinstitut noch nicht bestätigte Buchungen, die aber bereits verbucht wurden) berücksichtigen</param>
        bool ExistierenBuchungenInZukunft(DateTime datum, bool kursive);

        /// <summary>
        /// Signals a difference between balances.
        /// </summary>
        bool KontostandAbweichung { get; }
    }
}
