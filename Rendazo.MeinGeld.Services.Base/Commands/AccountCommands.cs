using Microsoft.Practices.Prism.Commands;

namespace Rendazo.MeinGeld.Services.Commands
{
    /// <summary>
    /// Programmweite Befehle rund um Konten; die Dienste melden ihre Ausführung hier an.
    /// </summary>
    public static class AccountCommands
    {
        /// <summary>
        /// Öffnet den Assistenten zum Einrichten eines Kontos
        /// </summary>
        public static readonly CompositeCommand OpenAccountWizzardAndCreateAccount = new CompositeCommand();

        /// <summary>
        /// Richtet den Chipkartenleser ein
        /// </summary>
        public static readonly CompositeCommand SetupChipCardReader = new CompositeCommand();

        /// <summary>
        /// Liest die Daten der Geldkarte ein
        /// </summary>
        public static readonly CompositeCommand ReadDataFromMoneyCard = new CompositeCommand();
    }
}
