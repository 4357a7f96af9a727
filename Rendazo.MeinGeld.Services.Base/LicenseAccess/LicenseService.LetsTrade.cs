namespace Rendazo.MeinGeld.Services.LicenseAccess
{
    /// <summary>
    /// Angaben der Lizenz für die Onlinebanking-Komponente.
    /// </summary>
    public static partial class LicenseService
    {
        /// <summary>
        /// Kennung der Lizenz für die Onlinebanking-Komponente; leer, solange keine Lizenz vorliegt.
        /// </summary>
        public static string LtGuid
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Werbekennzeichen der Lizenz; leer, solange keine Lizenz vorliegt.
        /// </summary>
        public static string WKZ
        {
            get { return string.Empty; }
        }
    }

    /// <summary>
    /// Angaben des Produkts für die Onlinebanking-Komponente.
    /// </summary>
    public partial class ProduktConfig
    {
        /// <summary>
        /// Bis zu diesem Datum darf die Onlinebanking-Komponente aktualisiert werden; leer, solange keine Lizenz vorliegt.
        /// </summary>
        public string LtUpdateEnd
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Name, unter dem sich das Programm bei der Onlinebanking-Komponente meldet.
        /// </summary>
        public string LTClient
        {
            get { return ProduktName; }
        }

        /// <summary>
        /// FinTS-Registrierungsnummer des Produkts; leer, solange das Produkt nicht registriert ist.
        /// </summary>
        public string FinTSRegistrationID
        {
            get { return string.Empty; }
        }
    }
}
