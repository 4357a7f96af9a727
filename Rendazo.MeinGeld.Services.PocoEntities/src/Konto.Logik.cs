namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Globalization;
    using System.Linq;
    using Rendazo.MeinGeld.LetsTrade.Constanten;
    using Rendazo.MeinGeld.Services.Base.Enums;

    /// <summary>
    /// Abgeleitete Eigenschaften des Kontos, die die übrigen Teile der Klasse lesen, aber nicht enthalten.
    /// </summary>
    public partial class Konto
    {
        #region Felder

        private Adresse _adresse;
        private Adresse _adresse2;
        private Kontakt _contact;
        private bool lockAdresse;
        private bool lockAdresse2;
        private bool lockContact;
        private FixupCollection<Ausgangskorb> _ausgangskorbSet;
        private FixupCollection<BSEBuchung> _bSEBuchungSet;
        private FixupCollection<Buchung> _buchungGegenKontoIDSet;
        private FixupCollection<Buchung> _buchungKontoIDSet;
        private FixupCollection<ScreenParser> _screenParserSet;
        private FixupCollection<Steuerschaetzer> _steuerschaetzerSet;
        private FixupCollection<Termin> _terminZuGegenKontoIDSet;
        private FixupCollection<Termin> _terminZuKontoIDSet;
        private FixupCollection<DepotOrder> _depotOrderVerrechnungskonten;
        private FixupCollection<BestandsdepotOrder> _bestandsdepotOrderSet;
        private FixupCollection<SepaBankseitigeEmpfaenger> _sepaBankseitigeEmpfaengerSet;
        private SammlerHelper _sammlerHelper;

        #endregion Felder

        #region Kontoart

        /// <summary>
        /// Die Kontoart des Kontotyps; ohne Kontotyp die Kontotyp-ID.
        /// </summary>
        private AccountType Kontoart
        {
            get { return Kontotyp?.AccountType ?? (AccountType)KontotypID; }
        }

        /// <summary>
        /// true für Depots (Kontoarten 500 bis 599).
        /// </summary>
        public bool IsDepot
        {
            get { return (int)Kontoart >= (int)AccountType.Depot && (int)Kontoart < 600; }
        }

        /// <summary>
        /// true für Punktekonten.
        /// </summary>
        public bool IsPunktekonto
        {
            get { return Kontoart == AccountType.Punktekonto; }
        }

        /// <summary>
        /// true, wenn das Konto einen Onlinezugang hat.
        /// </summary>
        public bool IsOnlineKonto
        {
            get { return OnlineZugang.GetValueOrDefault() > 0; }
        }

        /// <summary>
        /// true, wenn das Konto ohne Onlinezugang geführt wird.
        /// </summary>
        public bool IsOfflineKonto
        {
            get { return !IsOnlineKonto; }
        }

        /// <summary>
        /// Der Zugang des Kontos als Text.
        /// </summary>
        public string ZugangString
        {
            get
            {
                return IsOnlineKonto
                    ? string.Format(CultureInfo.CurrentCulture, "Online (Zugang {0})", OnlineZugang)
                    : "Offline";
            }
        }

        /// <summary>
        /// Art der Verrechnung (Spalte Verrechnungstyp).
        /// </summary>
        public VerechnungsType VerechnungsType
        {
            get { return (VerechnungsType)Verrechnungstyp.GetValueOrDefault(); }
        }

        #endregion Kontoart

        #region Anzeige

        /// <summary>
        /// Kürzel der Kontowährung: das der Währung, sonst die Spalte Kontowaehrung.
        /// </summary>
        public string Waehrungskuerzel
        {
            get { return Waehrung?.Kuerzel ?? Kontowaehrung; }
        }

        /// <summary>
        /// Name des ersten Kontoinhabers (Adresse).
        /// </summary>
        public string Kontoinhaber
        {
            get { return GetName(Adresse); }
        }

        /// <summary>
        /// Name des zweiten Kontoinhabers (Adresse2).
        /// </summary>
        public string Kontoinhaber2
        {
            get { return GetName(Adresse2); }
        }

        /// <summary>
        /// Gruppe des Kontos in Übersichten, nach seiner Kontoart.
        /// </summary>
        public string Gruppierung
        {
            get { return GetGruppierung(Kontoart, "Unbekannt"); }
        }

        /// <summary>
        /// Gruppe einer Kontoart: Bankkonten, Kredit- und Vorsorgekonten, Depots; sonst <paramref name="standard"/>.
        /// </summary>
        public static string GetGruppierung(AccountType kontoart, string standard)
        {
            var wert = (int)kontoart;
            if (wert >= 100 && wert < 200)
            {
                return "Bankkonten";
            }
            if (wert >= 200 && wert < 300)
            {
                return "Kredit- und Vorsorgekonten";
            }
            if (wert >= 500 && wert < 600)
            {
                return "Depots";
            }
            return standard;
        }

        /// <summary>
        /// Gruppe zu einer Kontotyp-ID.
        /// </summary>
        public static string GetGruppierung(int kontotypId, string standard)
        {
            return GetGruppierung((AccountType)kontotypId, standard);
        }

        /// <summary>
        /// Die Buchung mit der spätesten Valuta; null ohne Buchungen.
        /// </summary>
        public Buchung LetzteBuchung
        {
            get { return BuchungKontoIDSet.OrderByDescending(b => b.Valuta).ThenByDescending(b => b.BuchungID).FirstOrDefault(); }
        }

        /// <summary>
        /// Angaben der Bank zu Sammleraufträgen des Kontos.
        /// </summary>
        public SammlerHelper SammlerHelper
        {
            get { return _sammlerHelper ?? (_sammlerHelper = new SammlerHelper()); }
        }

        public bool ScreenParserSetNotNull
        {
            get { return _screenParserSet != null; }
        }

        private static string GetName(Adresse adresse)
        {
            if (adresse == null)
            {
                return null;
            }
            var name = string.Join(" ", new[] { adresse.Vorname, adresse.Nachname }.Where(s => !string.IsNullOrWhiteSpace(s)));
            return string.IsNullOrEmpty(name) ? adresse.Organisation : name;
        }

        #endregion Anzeige

        #region Kontostand

        /// <summary>
        /// Rechnet den laufenden Stand der Buchungen neu (in Konto- und Hauswährung, nach Valuta; Teile von
        /// Splittbuchungen zählen über ihre Hauptbuchung) und meldet den Programmkontostand neu. Gebuchte und
        /// vorgemerkte Buchungen zählen immer, erwartete, geplante und prognostizierte nur mit
        /// <paramref name="mitErwarteten"/>.
        /// </summary>
        /// <param name="mitErwarteten">true: auch erwartete und geplante Buchungen zählen.</param>
        /// <param name="speichern">true: anschließend speichern.</param>
        public void CalculateAccountBalance(bool mitErwarteten = true, bool speichern = false)
        {
            var stand = Kontostand ?? 0;
            var standHw = Kontostand ?? 0;
            foreach (var buchung in HauptBuchungen().OrderBy(b => b.Valuta).ThenBy(b => b.BuchungID))
            {
                if (mitErwarteten || IstGebucht(buchung) || buchung.Buchungstyp == (int)BuchungsTyp.Vorgemerkt)
                {
                    stand += buchung.Betrag;
                    standHw += buchung.BetragHauswaehrung;
                }
                if (buchung.Stand != stand)
                {
                    buchung.Stand = stand;
                }
                if (buchung.StandHauswaehrung != standHw)
                {
                    buchung.StandHauswaehrung = standHw;
                }
            }
            OnPropertyChanged(null, nameof(Programmkontostand));
            OnPropertyChanged(null, nameof(KontostandAbweichung));
            if (speichern && UnitOfWork != null)
            {
                UnitOfWork.Save();
            }
        }

        /// <summary>
        /// Bei einer Kreditkarte mit Sparplan: meldet die Auszahlung neu, die aus dem Programmkontostand folgt.
        /// </summary>
        public void CalculateSparplanAuszahlung()
        {
            OnPropertyChanged(null, nameof(Programmkontostand));
        }

        /// <summary>
        /// Meldet die Abweichung zwischen Bank- und Programmkontostand neu.
        /// </summary>
        public void UpdateWarning()
        {
            OnPropertyChanged(null, nameof(KontostandAbweichung));
        }

        #endregion Kontostand
    }

    /// <summary>
    /// Ob die Bank bei den Sammleraufträgen des Kontos auch Einzelbuchungen annimmt.
    /// </summary>
    public class SammlerHelper
    {
        /// <summary>SEPA-Sammelüberweisung.</summary>
        public SammlerInfo CcmSammler { get; } = new SammlerInfo();

        /// <summary>Terminierte SEPA-Sammelüberweisung.</summary>
        public SammlerInfo CmeSammler { get; } = new SammlerInfo();

        /// <summary>SEPA-Sammellastschrift.</summary>
        public SammlerInfo DmeSammler { get; } = new SammlerInfo();

        /// <summary>SEPA-Firmensammellastschrift.</summary>
        public SammlerInfo BmeSammler { get; } = new SammlerInfo();

        /// <summary>SEPA-Sammellastschrift COR1.</summary>
        public SammlerInfo DmcSammler { get; } = new SammlerInfo();

        /// <summary>
        /// true, wenn bei einer der Sammlerarten keine Einzelbuchung erlaubt ist.
        /// </summary>
        public bool IsSingleBookingNotAllowed
        {
            get { return new[] { CcmSammler, CmeSammler, DmeSammler, BmeSammler, DmcSammler }.Any(s => !s.IsSingleBookingAllowed); }
        }
    }

    /// <summary>
    /// Angabe der Bank zu einer Sammlerart.
    /// </summary>
    public class SammlerInfo
    {
        /// <summary>Ob die Bank die Aufträge auch einzeln gebucht annimmt; ohne Angabe der Bank ja.</summary>
        public bool IsSingleBookingAllowed { get; set; } = true;
    }
}
