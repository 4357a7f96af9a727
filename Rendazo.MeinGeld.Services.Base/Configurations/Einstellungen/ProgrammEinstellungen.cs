/*
 * Holds dialog and receipt-block settings as static properties over Config, and defines the
 * Section name that every part of ProgrammEinstellungen uses. Getters fall back to the given
 * default when no scope has the key or its text does not convert; setters save to a scope file
 * immediately.
 */
namespace Rendazo.MeinGeld.Services.Configurations.Einstellungen
{
    /// <summary>
    /// Programmeinstellungen (Optionen des Benutzers und zuletzt gewählte Werte), gespeichert über
    /// <see cref="Config"/> im Abschnitt "ProgrammEinstellungen".
    /// </summary>
    public static partial class ProgrammEinstellungen
    {
        /// <summary>
        /// Every partial part stores its values under this section, so changing it hides all values
        /// saved so far.
        /// </summary>
        private const string Section = "ProgrammEinstellungen";

        #region Dialoge

        /// <summary>Splitbuchungen: Beträge mit umgekehrtem Vorzeichen eingeben</summary>
        public static bool SplitInvertieren
        {
            get => Config.GetBoolProperty(Section, nameof(SplitInvertieren), false);
            set => Config.SetProperty(Config.Scope.User, Section, nameof(SplitInvertieren), value);
        }

        /// <summary>Auswertungsdatum für Buchungen verwenden</summary>
        public static bool AuswertungsdatumVerwenden
        {
            // A missing entry reads as false; the stored text is parsed case-insensitively, so
            // "true" also counts.
            get => Config.GetBoolProperty(Section, nameof(AuswertungsdatumVerwenden), false);
            set => Config.SetProperty(Config.Scope.User, Section, nameof(AuswertungsdatumVerwenden), value);
        }

        /// <summary>Vergrößerung der Oberfläche (1 = 100 %)</summary>
        public static double ScaleFactor
        {
            // Written in the invariant culture, so 1.25 is saved as "1.25" and reads back as 1.25
            // under any UI culture.
            get => Config.GetDoubleProperty(Section, nameof(ScaleFactor), 1.0);
            // Saved to Local, but a User value for the same key would still win on reading, since
            // User is searched first.
            set => Config.SetProperty(Config.Scope.Local, Section, nameof(ScaleFactor), value);
        }

        /// <summary>Standarddrucker der Berichte (leer = Standarddrucker des Systems)</summary>
        public static string DruckerStandardDrucker
        {
            get => Config.GetStringProperty(Section, nameof(DruckerStandardDrucker), string.Empty);
            // Setting null removes the entry, after which the getter returns the empty default.
            set => Config.SetProperty(Config.Scope.Local, Section, nameof(DruckerStandardDrucker), value);
        }

        #endregion

        #region Quittungsblock

        /// <summary>Nummer der letzten Quittung</summary>
        public static string LetzteNummer
        {
            get => Config.GetStringProperty(Section, nameof(LetzteNummer), string.Empty);
            set => Config.SetProperty(Config.Scope.User, Section, nameof(LetzteNummer), value);
        }

        /// <summary>Steuernummer der letzten Quittung</summary>
        public static string LetzteSteuerNummer
        {
            get => Config.GetStringProperty(Section, nameof(LetzteSteuerNummer), string.Empty);
            set => Config.SetProperty(Config.Scope.User, Section, nameof(LetzteSteuerNummer), value);
        }

        /// <summary>Konto der letzten Quittung (-1 = keines)</summary>
        public static int LetzteKontoId
        {
            // Both missing and non-numeric entries, such as "abc", read as -1.
            get => Config.GetIntProperty(Section, nameof(LetzteKontoId), -1);
            set => Config.SetProperty(Config.Scope.User, Section, nameof(LetzteKontoId), value);
        }

        /// <summary>Kategorie der letzten Quittung (-1 = keine)</summary>
        public static int LetzteKategoryId
        {
            get => Config.GetIntProperty(Section, nameof(LetzteKategoryId), -1);
            set => Config.SetProperty(Config.Scope.User, Section, nameof(LetzteKategoryId), value);
        }

        #endregion
    }
}
