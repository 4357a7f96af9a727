namespace Rendazo.MeinGeld.Services.Base.Consts
{
    /// <summary>
    /// Namen der Dialoge: unter ihnen sind die Popups registriert und die Einstellungen der Dialoge gespeichert.
    /// </summary>
    public static partial class DialogConst
    {
        /// <summary>Auswahl Empfänger/Zahlungspflichtiger aus den Bankverbindungen</summary>
        public const string BankverbindungSuche = "BankverbindungSuche";

        /// <summary>Kontenauswahl</summary>
        public const string KontoAuswahlDialog = "KontoAuswahlDialog";

        /// <summary>Umbuchungen</summary>
        public const string UmbuchungDialog = "UmbuchungDialog";
    }
}
