namespace Rendazo.MeinGeld.Services.LicenseAccess
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Lizenzauskunft des Programms: Seriennummer und die Funktionen, die die Lizenz freischaltet.
    /// </summary>
    /// <remarks>
    /// Freigeschaltet wird eine Funktion nur durch eine Lizenz. Dieses Programm hält keine Lizenz, daher ist
    /// die Seriennummer leer und keine lizenzpflichtige Funktion erlaubt.
    /// </remarks>
    public static partial class LicenseService
    {
        #region Felder

        private static readonly ProduktConfig _produktConfig = new ProduktConfig(new LicenseFeatures(null));

        #endregion Felder

        #region Eigenschaften

        /// <summary>
        /// Die Seriennummer der Lizenz; leer, solange keine Lizenz vorliegt.
        /// </summary>
        public static string Seriennummer
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Die Produktkonfiguration mit den freigeschalteten Funktionen.
        /// </summary>
        public static ProduktConfig ProduktConfig
        {
            get { return _produktConfig; }
        }

        #endregion Eigenschaften
    }

    /// <summary>
    /// Konfiguration des Produkts.
    /// </summary>
    public partial class ProduktConfig
    {
        /// <summary>
        /// Erstellt die Konfiguration mit den Funktionen der Lizenz.
        /// </summary>
        public ProduktConfig(LicenseFeatures features)
        {
            Features = features;
        }

        /// <summary>
        /// Name der Anwendung.
        /// </summary>
        public string ApplikationsName
        {
            get { return "MeinGeld"; }
        }

        /// <summary>
        /// Name des Produkts.
        /// </summary>
        public string ProduktName
        {
            get { return "MeinGeld"; }
        }

        /// <summary>
        /// Die Funktionen, die die Lizenz freischaltet.
        /// </summary>
        public LicenseFeatures Features { get; private set; }
    }

    /// <summary>
    /// Die von einer Lizenz freigeschalteten Funktionen.
    /// </summary>
    public partial class LicenseFeatures
    {
        private readonly HashSet<Enum> _freigeschaltet;

        /// <summary>
        /// Erstellt die Menge aus den Funktionen einer Lizenz; null: keine Lizenz, nichts freigeschaltet.
        /// </summary>
        public LicenseFeatures(IEnumerable<Enum> freigeschaltet)
        {
            _freigeschaltet = freigeschaltet == null ? new HashSet<Enum>() : new HashSet<Enum>(freigeschaltet);
        }

        /// <summary>
        /// true, wenn die Lizenz die Funktion freischaltet.
        /// </summary>
        /// <param name="feature">Ein Wert aus <see cref="BasicFeatures"/>, <see cref="BookingFeatures"/>,
        /// <see cref="DevisenFeatures"/>, <see cref="TransactionTypes"/>, <see cref="AccessTypes"/> oder
        /// <see cref="AccountTypes"/>.</param>
        public bool IsAllowed(Enum feature)
        {
            return feature != null && _freigeschaltet.Contains(feature);
        }
    }

    /// <summary>Lizenzpflichtige Grundfunktionen.</summary>
    public enum BasicFeatures
    {
        ErweiterteAutomatik,
        AutomatischeBehandlungBezahlterRechnungen,
        Categories,
        Wertpapierverwaltung,
        Termine,
        Sparplanverwaltung,
        RuleServiceSingleRule,
        OnlineCenter,
        ExPortProfessional,
        EnhancedAccountStatement,
        EDVKategorien,
        Belege_via_LetsTrade,
        BasicBanking_Regelrechnung,
        BasicBanking_Kontoticker,
    }

    /// <summary>Lizenzpflichtige Buchungsfunktionen.</summary>
    public enum BookingFeatures
    {
        BankAccountSplits,
        SplittingOfBookings,
    }

    /// <summary>Lizenzpflichtige Fremdwährungsfunktionen.</summary>
    public enum DevisenFeatures
    {
        Devisen,
        DevisenKontoFuehren,
        BookingInOtherCurrency,
    }

    /// <summary>Lizenzpflichtige Geschäftsvorfälle.</summary>
    public enum TransactionTypes
    {
        Dauerauftraege,
        TargetUeberweisung,
        TerminierteCamt053,
        TerminierteCamt054,
        Lastschrift,
        LatestTransacionsHbci,
        OnlineBanking,
        ScraperBanking,
    }

    /// <summary>Lizenzpflichtige Zugangsarten.</summary>
    public enum AccessTypes
    {
        Ebics,
        FinTs,
        Hbci,
        Screenparsing,
        Xs2a,
    }

    /// <summary>Lizenzpflichtige Kontoarten.</summary>
    public enum AccountTypes
    {
        Offline,
        Bank,
        Online_Bank,
        Gesamt_Online,
        FintsBanking,
        Girokonto,
        Sparkonto,
        Mischkonto,
        Prepaidkonto,
        Kredit,
        Verbindlichkeiten,
        Depot,
        Depotkonto,
        Online_Depot,
        Wertpapierkonto,
        Wertpapierkonto_Online,
    }
}
