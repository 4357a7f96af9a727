/*
 * Keeps the online-banking, data-vault and online-center options as static properties over Config,
 * all under the Section shared by every part of ProgrammEinstellungen. Each getter asks Config,
 * which returns the first value found in the scope order User, Local, Machine, Organization,
 * ApplicationSetting, or the given default when none is stored or the stored text does not
 * convert. Each setter writes the User scope and saves that scope's file at once. DBGuid differs:
 * it has no setter, and its getter creates and stores a value the first time it is read.
 */
using System;
using Rendazo.MeinGeld.Services.Base.Enums;

namespace Rendazo.MeinGeld.Services.Configurations.Einstellungen
{
    /// <summary>
    /// Programmeinstellungen des Onlinebankings.
    /// </summary>
    public static partial class ProgrammEinstellungen
    {
        #region Datentresor

        /// <summary>Kennwort des Datentresors im Programm speichern</summary>
        public static bool SaveDTPassword
        {
            // Stored as "True" or "False" in the invariant culture; a missing or unparsable entry
            // yields false.
            get => Config.GetBoolProperty(Section, nameof(SaveDTPassword), false);
            // Writes and saves the user file on every set, even when the value is unchanged.
            set => Config.SetProperty(Config.Scope.User, Section, nameof(SaveDTPassword), value);
        }

        /// <summary>PINs und Zugangsdaten im Datentresor speichern</summary>
        public static bool SaveLoginDataInDT
        {
            get => Config.GetBoolProperty(Section, nameof(SaveLoginDataInDT), false);
            set => Config.SetProperty(Config.Scope.User, Section, nameof(SaveLoginDataInDT), value);
        }

        /// <summary>Datentresor nach dem Senden der Aufträge schließen</summary>
        public static bool CloseDtAfterTransaction
        {
            get => Config.GetBoolProperty(Section, nameof(CloseDtAfterTransaction), false);
            set => Config.SetProperty(Config.Scope.User, Section, nameof(CloseDtAfterTransaction), value);
        }

        #endregion

        #region Onlinebanking

        /// <summary>Protokoll der Onlinebanking-Komponente schreiben</summary>
        public static bool LoggingLog
        {
            // Like every flag in this part, a User value wins over any Machine or Organization
            // value because User is searched first.
            get => Config.GetBoolProperty(Section, nameof(LoggingLog), false);
            set => Config.SetProperty(Config.Scope.User, Section, nameof(LoggingLog), value);
        }

        /// <summary>Empfängerregeln der Onlinebanking-Komponente anwenden</summary>
        public static bool EmpfaengerregelAktivieren
        {
            get => Config.GetBoolProperty(Section, nameof(EmpfaengerregelAktivieren), false);
            set => Config.SetProperty(Config.Scope.User, Section, nameof(EmpfaengerregelAktivieren), value);
        }

        /// <summary>Mehrere Lastschriften automatisch als Sammler senden</summary>
        public static bool AutomatischSammlerVersenden
        {
            get => Config.GetBoolProperty(Section, nameof(AutomatischSammlerVersenden), false);
            set => Config.SetProperty(Config.Scope.User, Section, nameof(AutomatischSammlerVersenden), value);
        }

        /// <summary>Kennung der Datenbank, einmal erzeugt und dann beibehalten</summary>
        public static string DBGuid
        {
            get
            {
                // An empty default lets one check cover both a missing entry and an entry saved as
                // empty text.
                var guid = Config.GetStringProperty(Section, nameof(DBGuid), string.Empty);
                if (string.IsNullOrEmpty(guid))
                {
                    // The new value is written to the User scope right away, so later reads, in
                    // this and later runs, return the same text; because the property has no
                    // setter, reading it is what creates the value.
                    guid = Guid.NewGuid().ToString();
                    Config.SetProperty(Config.Scope.User, Section, nameof(DBGuid), guid);
                }

                return guid;
            }
        }

        /// <summary>Eingehende Lastschriften zur Prüfung markieren</summary>
        public static LastschriftenPruefen LastschriftenOption
        {
            // Kept as the enum's integer: for example, a stored "2" becomes
            // (LastschriftenPruefen)2, and a missing or non-numeric entry becomes Nein; the cast
            // does not check that the number names a member.
            get => (LastschriftenPruefen)Config.GetIntProperty(Section, nameof(LastschriftenOption), (int)LastschriftenPruefen.Nein);
            // The cast to int makes Config store the number rather than the member name, which
            // matches what the getter parses.
            set => Config.SetProperty(Config.Scope.User, Section, nameof(LastschriftenOption), (int)value);
        }

        #endregion

        #region Onlinecenter

        /// <summary>Beim Abgleich den Verwendungszweck der Bank übernehmen</summary>
        public static bool OnlineCenterVerwendungszweckBevorzugen
        {
            get => Config.GetBoolProperty(Section, nameof(OnlineCenterVerwendungszweckBevorzugen), false);
            set => Config.SetProperty(Config.Scope.User, Section, nameof(OnlineCenterVerwendungszweckBevorzugen), value);
        }

        /// <summary>Beim Abgleich den Empfänger der Bank übernehmen</summary>
        public static bool OnlineCenterEmpfaengerBevorzugen
        {
            get => Config.GetBoolProperty(Section, nameof(OnlineCenterEmpfaengerBevorzugen), false);
            set => Config.SetProperty(Config.Scope.User, Section, nameof(OnlineCenterEmpfaengerBevorzugen), value);
        }

        /// <summary>Umsätze mit dem Betrag 0 nicht übernehmen</summary>
        public static bool OnlineCenterFilterZeroBookings
        {
            get => Config.GetBoolProperty(Section, nameof(OnlineCenterFilterZeroBookings), false);
            set => Config.SetProperty(Config.Scope.User, Section, nameof(OnlineCenterFilterZeroBookings), value);
        }

        /// <summary>Nur Kurse der gehaltenen Währungen und Wertpapiere aktualisieren</summary>
        public static bool OnlineCenterRefreshOnlyHoldExchangesAndSecurities
        {
            // Unlike the other flags here, this one defaults to true when nothing is stored.
            get => Config.GetBoolProperty(Section, nameof(OnlineCenterRefreshOnlyHoldExchangesAndSecurities), true);
            set => Config.SetProperty(Config.Scope.User, Section, nameof(OnlineCenterRefreshOnlyHoldExchangesAndSecurities), value);
        }

        /// <summary>Kurse bevorzugt über den Kursdienst statt über die Bank abrufen</summary>
        public static bool KursdiensteBevorzugtAbrufen
        {
            get => Config.GetBoolProperty(Section, nameof(KursdiensteBevorzugtAbrufen), false);
            set => Config.SetProperty(Config.Scope.User, Section, nameof(KursdiensteBevorzugtAbrufen), value);
        }

        #endregion
    }
}
