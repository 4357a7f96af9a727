using Microsoft.Practices.Prism.Commands;

namespace Rendazo.MeinGeld.Services.Commands
{
    /// <summary>
    /// Commands des Hauptprogramms, die die Dialoge auslösen.
    /// </summary>
    public static partial class MainCommands
    {
        /// <summary>Legt die Erinnerung eines markierten Eintrags an oder bearbeitet sie (Parameter: ErinnerungCommandArgs).</summary>
        public static readonly CompositeCommand CreateOrEditErinnerungCommand = new CompositeCommand();

        /// <summary>Löscht die Erinnerung eines markierten Eintrags (Parameter: ErinnerungCommandArgs).</summary>
        public static readonly CompositeCommand DeleteErinnerungCommand = new CompositeCommand();
    }
}
