using System.Linq;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Hilfen einer Buchung für das Onlinebanking.
    /// </summary>
    public partial class Buchung
    {
        /// <summary>
        /// Ist die Buchung eine abgebuchte Lastschrift, deren Berechtigung (Abbuchungserlaubnis) zu prüfen ist
        /// </summary>
        public bool CheckLegitimieren => Betrag < 0 && (Vorgang == "Lastschrift" || Vorgang == "SEPA-Lastschrift");

        /// <summary>
        /// Hat die Buchung eine Bankverbindung des Empfängers (Bankleitzahl bzw. BIC und Kontonummer bzw. IBAN)
        /// </summary>
        public bool HatBankverbindung => !string.IsNullOrEmpty(EmpfBLZ) && !string.IsNullOrEmpty(EmpfKontonummer);

        /// <summary>
        /// Entfernt doppelte Zuordnungen desselben Dokuments zu dieser Buchung.
        /// </summary>
        public void EliminateDuplicateDokumentZuordnungen()
        {
            var doppelte = DokumentZuordnungSet
                .Where(z => z.Dokument != null)
                .GroupBy(z => z.Dokument)
                .SelectMany(g => g.Skip(1))
                .ToList();
            foreach (var zuordnung in doppelte)
            {
                UnitOfWork.GetRepository<DokumentZuordnung>().Delete(zuordnung);
            }
        }
    }
}
