namespace Rendazo.MeinGeld.Services.Configurations.Einstellungen
{
    /// <summary>
    /// Programmeinstellungen der Buchungsliste.
    /// </summary>
    public static partial class ProgrammEinstellungen
    {
        #region Buchungsliste

        /// <summary>Neue Buchungen in der Buchungsliste als ungelesen markieren</summary>
        public static bool BuchungslisteMarkNeueBuchungen
        {
            get => Config.GetBoolProperty(Section, nameof(BuchungslisteMarkNeueBuchungen), true);
            set => Config.SetProperty(Config.Scope.User, Section, nameof(BuchungslisteMarkNeueBuchungen), value);
        }

        #endregion
    }
}
