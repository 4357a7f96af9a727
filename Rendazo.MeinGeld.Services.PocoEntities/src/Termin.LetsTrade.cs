using Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Angaben eines Termins für das Onlinebanking.
    /// </summary>
    public partial class Termin
    {
        /// <summary>
        /// Hat der Termin eine Bankverbindung des Empfängers (Bankleitzahl bzw. BIC und Kontonummer bzw. IBAN)
        /// </summary>
        public bool HatBankverbindung => !string.IsNullOrEmpty(EmpfBLZ) && !string.IsNullOrEmpty(EmpfKontonummer);

        /// <summary>
        /// Ist die Bankverbindung des Empfängers eine SEPA-Bankverbindung (IBAN/BIC)
        /// </summary>
        public bool IsSepa => SepaUtils.IsSepa(EmpfKontonummer, EmpfBLZ);
    }
}
