/*
 * Holds one split line of a booking as a bindable object: the constructor copies a
 * SplitItemParameter into its properties, and a Map overload later writes the edited values into a
 * Buchung or a Termin. Setters of the reference properties also fill the matching display names. A
 * change of Kategorie after construction fills the tax and free categories, the VAT rate and the
 * fixed-cost flag from the category tree. The item listens to its own change notifications to set
 * Modified and clear IsNew, but only after the constructor has finished. Betrag flips
 * ForegroundIndicator against a stored original indicator when its sign counts as changed, and
 * what counts as changed depends on ProgrammEinstellungen.SplitInvertieren.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Rendazo.MeinGeld.Services.Base.PlatzhalterHelper;
using Rendazo.MeinGeld.Services.Configurations.Einstellungen;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.Utils.Classes.BaseClasses;
using Rendazo.Utils.Classes.Extensions;

namespace Rendazo.MeinGeld.Services.Dialogs.SplitDialog
{
    public class SplitItem : NotifyPropertyChanged
    {
        #region Private members

        /// <summary>
        /// Set only as the last step of the constructor, so it gates both the category cascade in
        /// the Kategorie setter and the Modified tracking in OnSplitItem_PropertyChanged; neither
        /// runs during construction.
        /// </summary>
        private readonly bool _initComplete;
        /// <summary>
        /// Reference value whose sign the Betrag setter compares against; it is taken from the
        /// parameter's indicator or amount and is replaced only by ChangeIndicator.
        /// </summary>
        private decimal _originalIndicator;
        private decimal _foregroundIndicator;
        private Konto _gegenKonto;
        private string _gegenkontoname;
        private bool _isUmbuchung;
        private Kategorie _kategorie;
        private string _kategoriename;
        private Kategorie _steuer;
        private string _steuername;
        private Kategorie _frei1;
        private string _frei1Name;
        private Kategorie _frei2;
        private string _frei2Name;
        private Kategorie _frei3;
        private string _frei3Name;
        private string _beschreibung;
        private string _notiz;
        private decimal _mwst;
        private decimal _betrag;
        private object _betrag2;
        private DateTime _auswertungsdatum;
        private bool _fixkosten;
        private bool _isNew;
        private bool _modified;

        #endregion

        #region Public Properties

        public bool Existing { get; set; }

        public Konto KontoFromBuchung { get; set; }

        public ISplitablePoco Buchung { get; set; }

        public Buchung GegenBuchung { get; set; }

        /// <summary>
        ///     Gibt an ob die Vorzeichen unterschiedlich sind, Wird in der Splittemplateview benötigt für die VZ-Buttons
        /// </summary>
        public decimal ForegroundIndicator
        {
            get => _foregroundIndicator;
            set
            {
                _foregroundIndicator = value;
                OnPropertyChanged(nameof(ForegroundIndicator), nameof(ForegroundIndicator));
            }
        }

        public Konto GegenKonto
        {
            get => _gegenKonto;
            set
            {
                // Setting null keeps the previous Gegenkontoname, because the name is only copied
                // when an account is present; Steuer and Frei1 to Frei3 behave the same way with
                // their names.
                if (value == _gegenKonto) return;
                _gegenKonto = value;
                if (_gegenKonto != null) Gegenkontoname = _gegenKonto.Kontoname;
                OnPropertyChanged(property: nameof(GegenKonto));
            }
        }

        public string Gegenkontoname
        {
            get => _gegenkontoname;
            set
            {
                if (value == _gegenkontoname) return;
                _gegenkontoname = value;
                OnPropertyChanged(property: nameof(Gegenkontoname));
            }
        }

        public bool IsUmbuchung
        {
            get => _isUmbuchung;
            set
            {
                if (value == _isUmbuchung) return;
                _isUmbuchung = value;
                OnPropertyChanged(property: nameof(IsUmbuchung));
            }
        }

        public Kategorie Kategorie
        {
            get => _kategorie;
            set
            {
                // There is no equality check here, so assigning the same category again still
                // raises a notification and, after construction, marks the item as modified.
                _kategorie = value;
                if (_kategorie != null)
                {
                    Kategoriename = _kategorie.Kategoriename;
                    // The cascade only runs for user changes after construction, so the values
                    // passed to the constructor for Steuer, Frei1 to Frei3, Mwst and Fixkosten are
                    // not overwritten by the category defaults.
                    if (_initComplete)
                    {
                        if (_kategorie.KategorieBaum2 != null) Steuer = _kategorie.KategorieBaum2;
                        if (_kategorie.KategorieBaum3 != null) Frei1 = _kategorie.KategorieBaum3;
                        if (_kategorie.KategorieBaum4 != null) Frei2 = _kategorie.KategorieBaum4;
                        if (_kategorie.KategorieBaum5 != null) Frei3 = _kategorie.KategorieBaum5;
                        // A VAT rate already entered is kept; only a zero rate takes the
                        // category's rate, and a null category rate gives 0.
                        if (Mwst == 0) Mwst = _kategorie.MwstSatz?? 0;
                        // Unlike the other fields, Fixkosten is always replaced by the category's
                        // flag.
                        Fixkosten = _kategorie.Fixkosten;
                    }
                }

                OnPropertyChanged(property: nameof(Kategorie));
            }
        }

        public string Kategoriename
        {
            get => _kategoriename;
            set
            {
                if (value == _kategoriename) return;
                _kategoriename = value;
                OnPropertyChanged(property: nameof(Kategoriename));
            }
        }
        public Kategorie Steuer 
        { 
            get => _steuer; 
            set
            {
                _steuer = value;
                if (_steuer != null) Steuername = _steuer.Kategoriename;
                OnPropertyChanged(property: nameof(Steuer));
            }
        }

        public string Steuername
        {
            get => _steuername;
            set
            {
                if (value == _steuername) return;
                _steuername = value;
                OnPropertyChanged(property: nameof(Steuername));
            }
        }
        public Kategorie Frei1
        {
            get => _frei1;
            set
            {
                if (value == _frei1) return;
                _frei1 = value;
                if (_frei1 != null) Frei1Name = _frei1.Kategoriename;
                OnPropertyChanged(property: nameof(Frei1));
            }
        }

        public string Frei1Name
        {
            get => _frei1Name;
            set
            {
                if (value == _frei1Name) return;
                _frei1Name = value;
                OnPropertyChanged(property: nameof(Frei1Name));
            }
        }

        public Kategorie Frei2
        {
            get => _frei2;
            set
            {
                if (value == _frei2) return;
                _frei2 = value;
                if (_frei2 != null) Frei2Name = _frei2.Kategoriename;
                OnPropertyChanged(property: nameof(Frei2));
            }
        }

        public string Frei2Name
        {
            get => _frei2Name;
            set
            {
                if (value == _frei2Name) return;
                _frei2Name = value;
                OnPropertyChanged(property: nameof(Frei2Name));
            }
        }

        public Kategorie Frei3
        {
            get => _frei3;
            set
            {
                if (value == _frei3) return;
                _frei3 = value;
                if (_frei3 != null) Frei3Name = _frei3.Kategoriename;
                OnPropertyChanged(property: nameof(Frei3));
            }
        }

        public string Frei3Name
        {
            get => _frei3Name;
            set
            {
                if (value == _frei3Name) return;
                _frei3Name = value;
                OnPropertyChanged(property: nameof(Frei3Name));
            }
        }

        public string Beschreibung 
        { 
            get => _beschreibung; 
            set
            {
                _beschreibung = value;
                OnPropertyChanged(property: nameof(Beschreibung));
            }
        }

        public string Notiz
        {
            get => _notiz;
            set
            {
                if (value == _notiz) return;
                _notiz = value;
                OnPropertyChanged(property: nameof(Notiz));
            }
        }

        public decimal Mwst
        {
            get => _mwst;
            set
            {
                _mwst = value;
                OnPropertyChanged(property: nameof(Mwst));
            }
        }

        public decimal Betrag
        {
            get => _betrag;
            set
            {
                // The comparison uses the unrounded input, while the stored value is the result of
                // DoRound.
                if (_betrag == value) return;
                _betrag = value.DoRound();
                //das foreground Symbol soll sich bei Vorzeichenwechsel ändern
                bool vzgeändert;
                // With SplitInvertieren off, any negative amount counts as a sign change, e.g. -20
                // flips the indicator whatever the original sign. With it on, the signs of the
                // amount and the original indicator are compared: original 50 and amount -20 give
                // -50, and amount 0 also flips because Math.Sign(0) is 0.
                if (ProgrammEinstellungen.SplitInvertieren == false) // Wenn nicht invertiert wird, ist es ein Vorzeichenwechsel wenn der Wert < 0 ist
                    vzgeändert = _betrag < 0;
                else
                    vzgeändert = Math.Sign(_originalIndicator) != Math.Sign(_betrag);
                OnPropertyChanged(property: nameof(Betrag));
                if (vzgeändert)
                {
                    ForegroundIndicator = decimal.Negate(_originalIndicator);
                }
                else
                {
                    // When the sign no longer counts as changed, an indicator that was flipped
                    // earlier is restored, e.g. -50 returns to 50 once Betrag is positive again.
                    if (Math.Sign(ForegroundIndicator) != Math.Sign(_originalIndicator))
                        ForegroundIndicator = _originalIndicator;
                }
            }
        }

        public object Betrag2
        {
            get
            {
                // The text is rebuilt from Betrag on every read, so the setter's value is replaced
                // on the next get; 1234.5 in a German culture reads as "1.234,50".
                _betrag2 = Betrag.ToString("N2", CultureInfo.CurrentCulture);
                return _betrag2;
            }
            set => _betrag2 = value;
        }

        public DateTime Auswertungsdatum
        {
            get => _auswertungsdatum;
            set
            {
                if (value == _auswertungsdatum) return;
                _auswertungsdatum = value;
                OnPropertyChanged(property: nameof(Auswertungsdatum));
            }
        }

        public bool Fixkosten
        {
            get => _fixkosten;
            set
            {
                if (value == _fixkosten) return;
                _fixkosten = value;
                OnPropertyChanged(property: nameof(Fixkosten));
            }
        }

        public bool Modified
        {
            get => _modified;
            set
            {
                if (_modified == value) return;
                _modified = value;
                OnPropertyChanged(property: nameof(Modified));
            }
        }
        public bool IsNew { get => _isNew;
            set
            {
                if (value == _isNew) return;
                _isNew = value;
                OnPropertyChanged(property: nameof(IsNew));
            }
        }

        public bool GegenBuchungErzeugen { get; set; }
        #endregion

        #region Ctor
        public SplitItem(SplitItemParameter parameter)
        {
            // Subscribing first is harmless because the handler ignores all notifications until
            // _initComplete is set at the end.
            PropertyChanged += OnSplitItem_PropertyChanged;
            Kategorie = parameter.Kategorie;
            ForegroundIndicator = parameter.Foregroundindicator ?? parameter.Betrag;
            
            // Must be assigned before Betrag below, because the Betrag setter compares the sign of
            // the amount against this value.
            _originalIndicator = parameter.Foregroundindicator ?? parameter.Betrag;

            #region Betrag

            // The signed amount is kept when SplitInvertieren is on or the parameter is not
            // absolute; otherwise the amount is shown unsigned, with the sign adjusted against the
            // main split.
            if (ZeigeBetragMitVorzeichnen(parameter.Absolute))
                Betrag = parameter.Betrag;
            else
            {
                var betrag = Math.Abs(parameter.Betrag); // Nur Betrag
                if (parameter.Buchung != null)
                {
                    // Kann beim Hinzufügen eines Splits auftreten. Die Daten für den Split sind vorhanden
                    var parent = parameter.Buchung.HauptSplit;
                    // Die Splitbuchung ist immer entgegengesetzt zu der Buchung wo sie angezeigt wird. Die Hauptbuchung kann Soll sein, die
                    // Split kann aber auch Soll sein. Hauptsplit muss bei einer Buchung ein Soll sein
                    if (IstVorzeichenUnterschiedlich(parameter.Betrag, parent))
                        Betrag = betrag * (-1);
                    else
                        Betrag = betrag;
                }
                else
                    Betrag = betrag;
            }

            #endregion
            
            Steuer = parameter.Steuer;
            Frei1 = parameter.Frei1;
            Frei2 = parameter.Frei2;
            Frei3 = parameter.Frei3;
            GegenKonto = parameter.Gegenkonto;
            // An item counts as a transfer exactly when a counter account was supplied.
            IsUmbuchung = GegenKonto != null;
            Mwst = parameter.Mwst;
            Auswertungsdatum = parameter.Auswertungsdatum;
            //Da wird bei kürzeren Text immer das letzte Zeichen (new line) auf den Text addiert
            //Hängt anscheinend mit dem Combobox Controll zusammen. 
            if (!string.IsNullOrEmpty(parameter.Beschreibung))
                Beschreibung = parameter.Beschreibung.TrimEnd(Environment.NewLine.ToCharArray());
            Notiz = parameter.Notiz;
            Fixkosten = parameter.Fixkosten;
            // Reset explicitly so that the item starts unmodified after all the setter calls
            // above.
            Modified = false;
            KontoFromBuchung = parameter.Konto;
            GegenBuchung = parameter.Gegenbuchung;
            Buchung = parameter.Buchung;
            Existing = parameter.Existing;
           

            // From here on, property changes mark the item as modified and a Kategorie change
            // fills the dependent fields.
            _initComplete = true;
        }

        private static bool IstVorzeichenUnterschiedlich(decimal betrag, ISplitablePoco parent)
        {
            if (parent != null)
            {
                // Zero on either side, or a null parent, counts as no difference.
                if ((parent.Betrag < 0 && betrag > 0) || (parent.Betrag > 0 && betrag < 0))
                    return true;
            }

            return false;
        } 
        #endregion
        public bool ZeigeBetragMitVorzeichnen(bool abs)
        {
            // True means the amount is shown with its sign; false happens only when
            // SplitInvertieren is off and the caller asked for the absolute value.
            return ProgrammEinstellungen.SplitInvertieren || !abs;
        }

        private void OnSplitItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!_initComplete) return;
            // Any property change except the bookkeeping flags and the display indicator marks the
            // item as modified; Betrag changes that move ForegroundIndicator are thus counted
            // once, through Betrag.
            if (e.PropertyName != nameof(IsNew) && e.PropertyName != nameof(Modified) && e.PropertyName != nameof(ForegroundIndicator)) Modified = true;
            // The Modified notification raised by the line above comes back through this handler,
            // so a new item loses IsNew at its first edit; any later change of Modified clears it
            // too.
            if (e.PropertyName == nameof(Modified) && IsNew) IsNew = false;
        }

        public void Map(Buchung buchung, bool isLastschrift)
        {
            buchung.Kategorie1 = Kategorie;
            //wenn nichts eingeben wird, wird sonst wegen leerer Verwendungszweck-Klasse eine Exception getriggert
            if (!string.IsNullOrEmpty(Beschreibung))
                buchung.Verwendungszweck = Beschreibung.TrimEnd(Environment.NewLine.ToCharArray());
            else
                buchung.Verwendungszweck = null;
            // For a non-direct-debit booking the shown amount is negated, e.g. Betrag 25 is stored
            // as -25.
            buchung.Betrag = isLastschrift ? Betrag : decimal.Negate(Betrag);
            buchung.GegenKonto = GegenKonto;
            buchung.MWSTSatz = Mwst;
            buchung.Kategorie2 = Steuer;
            buchung.Kategorie3 = Frei1;
            buchung.Kategorie4 = Frei2;
            buchung.Kategorie5 = Frei3;
            buchung.Notiz = Notiz;
            buchung.Auswertungsdatum = Auswertungsdatum;
            buchung.Fixkosten = Fixkosten;
        }
        public void Map(Termin termin, bool isLastschrift, Termin parent)
        {
            termin.Kategorie1 = Kategorie;
            termin.Kategorie2 = Steuer;
            termin.Kategorie3 = Frei1;
            termin.Kategorie4 = Frei2;
            termin.Kategorie5 = Frei3;
            termin.GegenKonto = GegenKonto;
             
            // Direct debits keep Betrag. Otherwise the amount is negated only when the parent is
            // negative and SplitInvertieren is off, e.g. parent -100 and Betrag 40 give -40.
            // parent must be non-null whenever isLastschrift is false, since its Betrag is read in
            // that case.
            termin.Betrag = !isLastschrift? !(parent.Betrag < 0) || ProgrammEinstellungen.SplitInvertieren ? Betrag : decimal.Negate(Betrag): Betrag;
            //Verwendungszweck muss in das Schemaformat konvertiert werden
            if (!string.IsNullOrEmpty(Beschreibung))
            {
                var vwz = Beschreibung.TrimEnd(Environment.NewLine.ToCharArray());
                vwz = PlatzhalterConverter.NameZuKuerzel(vwz);
                termin.Verwendungszweck = vwz;
            }
            else
                termin.Verwendungszweck = null;
            termin.MWSTSatz = Mwst;
            termin.Notiz = Notiz;
            termin.Fixkosten = Fixkosten;
        }

        /// <summary>
        /// Für den letzten Split wird der gesamte Betrag dann angezeigt. Nach geteilt wird kann dann auch der Indikator aktualisiert werden
        /// </summary>
        /// <param name="foregroundIndicator"></param>
        public void ChangeIndicator(decimal foregroundIndicator)
        {
            // Both values are replaced so that later Betrag changes compare their sign against the
            // new indicator rather than the one set in the constructor.
            _originalIndicator = foregroundIndicator;
            ForegroundIndicator = foregroundIndicator;
        }
    }

    /// <summary>
    ///     klasse enthält alle konstruktorparameter für splitklasse
    /// </summary>
    public class SplitItemParameter
    {
        public Kategorie Kategorie { get; set; }
        public decimal Betrag { get; set; }
        public Kategorie Steuer { get; set; }
        public Konto Konto { get; set; }
        public Konto Gegenkonto { get; set; }
        public Buchung Gegenbuchung { get; set; }
        public ISplitablePoco Buchung { get; set; }
        public Kategorie Frei1 { get; set; }
        public Kategorie Frei2 { get; set; }
        public Kategorie Frei3 { get; set; }
        /// <summary>
        /// When true and SplitInvertieren is off, the constructor shows the amount without a sign
        /// and derives the sign from the main split of Buchung.
        /// </summary>
        public bool Absolute { get; set; }
        /// <summary>
        /// When null, the constructor uses Betrag as both the initial and the original indicator.
        /// </summary>
        public decimal? Foregroundindicator { get; set; }
        public decimal Mwst { get; set; }
        public string Beschreibung { get; set; }
        public string Notiz { get; set; }
        public DateTime Auswertungsdatum { get; set; }
        public bool Fixkosten { get; set; }
        public bool Existing { get; set; }
    }
}
