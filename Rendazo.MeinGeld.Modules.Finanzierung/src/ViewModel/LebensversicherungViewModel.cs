/*
 * Backs the wizard pages for a financing component whose data lives in the LebenData record of a
 * KreditLebenObject, moving values between that record and bindable properties. GetValues loads
 * the record while the _calc flag is still off, so setters only store values; it then turns _calc
 * on and derives the date bounds from the payout date. SetValues writes the properties back,
 * keeping some dates as integer offsets from Auszahlungsdatum, and rebuilds the payout list before
 * calling BuildHypos. While editing, date setters route changes through AdjustDataFromDate and
 * amount setters through CalcProzEUR, with per-field tag flags stopping the re-entry those helpers
 * would cause. The Teilauszahlungen rows are kept at a total of 100 percent of Auszahlungsbetrag
 * by RecalcTeilauszahlungen and the row handler OnCalcTeilauszahlungen.
 */
namespace Rendazo.MeinGeld.Modules.Finanzierung.ViewModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
    using Rendazo.MeinGeld.Modules.Finanzierung.Dialogs;
    using Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog;
    using Rendazo.MeinGeld.Modules.Finanzierung.Interfaces;
    using Rendazo.MeinGeld.Services.Base.Enums;
    using Rendazo.MeinGeld.Services.PocoEntities;
    using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
    using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
    using Rendazo.Utils.Classes;
    using Rendazo.Utils.Classes.Extensions;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Unity;

    /// <summary>
    /// Most setters follow one pattern: store the value, raise PropertyChanged, then, unless the
    /// matching tag flag is set, hand the change to AdjustDataFromDate or CalcProzEUR. The Min and
    /// Max setters raise no change notification of their own. They only pull the bounded value back
    /// into range by assigning it through its property, so that property's clamping, notification
    /// and follow-up logic all run.
    /// </summary>
    public class LebensversicherungViewModel : BausteinBaseViewModel, ITeilauszahlungProvider
    {
        #region Fields

        /// <summary>
        /// Off until GetValues has finished loading. While it is off, AdjustDataFromDate does
        /// nothing and the ErsteZinsverrechnung, ZinsfestschreibungBis and ZinsfreiBis setters skip
        /// clamping. Only GetValues sets it, and nothing in this class turns it off again.
        /// </summary>
        private bool _calc;
        private DateTime _auszahlungsdatum;
        private DateTime _ersteZinsverrechnungMax;
        private DateTime _ersteZinsverrechnungMin;
        /// <summary>
        /// The ...Tag flags are raised around assignments made by AdjustDataFromDate and
        /// CalcProzEUR. The setter then stores and announces the value but stops before calling
        /// back into the helper, which would otherwise recurse or redo the same adjustment.
        /// </summary>
        private bool _ersteZinsverrechnungTag = false;
        private DateTime _ersteZinsverrechnung;
        private bool _laufzeitTag = false;
        private int _laufzeit;

        private DateTime _vertragsendeMin;
        private bool _vertragsendeTag = false;
        private DateTime _vertragsende;

        private double _zinsNachZinsbindung;

        private double _beitrag;
        private DateTime _beitragVon;

        private DateTime _beitragBisMin;
        private DateTime _beitragBis;

        private double _soforteinzahlung;
        private TBuchungsIntervall _zahlungsintervall;
        private int _dynamisierungDerPrämieImRhythmus;
        private double _dynamisierungDerPrämieUm;

        private double _kreditgebuehren;
        private double _kreditbeguehrenProzent;
        private bool _kreditbeguehrenMitfinanziert;

        private DateTime _zinsfestschreibungBisMin;
        private DateTime _zinsfestschreibungBisMax;
        private bool _zinsfestschreibungBisTag = false;
        public bool busy_ZinsfestschreibungBis = false;
        private DateTime _zinsfestschreibungBis;

        private DateTime _zinsfreiBisMin;
        private DateTime _zinsfreiBis;
        private double _nominalbetrag;
        private bool _disagioTag = false;
        private double _disagio;
        private bool _disagioProzentTag = false;
        private double _disagioProzent;
        private bool _disagioMitfinanziert;
        private bool _bearbeitungsGebuehrenTag = false;
        private double _bearbeitungsGebuehren;
        private bool _bearbeitungsGebuehrenProzentTag = false;
        private double _bearbeitungsGebuehrenProzent;
        private bool _bearbeitungsGebuehrMitfinanziert;
        private double _auszahlungsbetrag;
        private double _nominalzins;
        private DateTime _laufzeitBis;
        private TBuchungsIntervall _verrechnungsintervall;
        private TBuchungsArt _verrechnungstermin;
        private double _jaehrlicheKontoGebuehren;
        private bool _jaehrlicheKontoGebuehrenMitfinanziert;
        private JaNein _aufWunschTeilauszahlung;

        private double _bereitstellungszinsen;
        private double _teilauszahlungszuschlag;
        private double _zinszuschlag;
        private VerrechnungBeiJeder _verrechnungBeiJeder;
        private double _zinsNachFest;

        private RateBeiZinswechsel _rateBeiZinswechsel;
        private ZinstagMode _zinstagModus;
        private TBuchungsIntervall _kontoGebIntervall;
        private bool _abloesungNachZinsbindung;
        private bool _hideZinsTilgung;
        private bool _hideLaufzeit;
        /// <summary>
        /// Re-entry guard for RecalcTeilauszahlungen. The Auszahlungsbetrag setter, which
        /// RecalcTeilauszahlungen calls through CalcAuszahlungsbetrag, would otherwise start a
        /// nested recalculation.
        /// </summary>
        private bool _tobusy;
        /// <summary>
        /// Re-entry guard for OnCalcTeilauszahlungen. Once set, it is cleared again on every exit
        /// path of the handler, including the exception path.
        /// </summary>
        private bool busy_CalcTeilauszahlungen = false;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Hides the base view's field and dialog groups that this component does not use, then
        /// wires the command handlers. Init then picks or creates the KreditLebenObject; the values
        /// themselves are not read until GetValues runs.
        /// </summary>
        public LebensversicherungViewModel(IUnityContainer container, IBaustein baustein, string bezeichnung) : base(container, baustein)
        {
            IsZinskonditionenEinlesenVisible = false;
            IsVariabel = false;
            IsAnfangstilgungVisible = false;
            IsTilgungsfreiVisible = false;
            IsZinszahlungenVisible = false;
            IsRateProMonatVisible = false;
            IsAlsAbschlagVisible = false;
            IsNominalzinsDialogVisible = false;
            IsKritischerZinsDialogVisible = false;
            IsSonstigeGebuehrenVisible = false;
            IsRestschuldversicherungVisible = false;
            IsWertermittlungskostenVisible = false;

			LaufzeitCommand = new DelegateCommand<object>(Laufzeit_Execute);
            ZinsfestschreibungCommand = new DelegateCommand<object>(Zinsfestschreibung_Execute);

            BeitragCommand = new DelegateCommand<object>(Beitrag_Execute);
            NominalzinsCommand = new DelegateCommand<object>(Nominalzins_Execute);
            BereitstellungszinsenCommand = new DelegateCommand<object>(Bereitstellungszinsen_Execute);
            ZinsfreiBisCommand = new DelegateCommand<object>(ZinsfreiBis_Execute);

            Init(baustein, bezeichnung);
        }

        #endregion Constructors

        #region Properties

        public override string FileName => "LebensversicherungHilfe.xml";

        /// <summary>
        /// Set by Init before any value is loaded. The ZinsfestschreibungBis and ZinsfreiBis
        /// setters write straight into its LebenData, so it has to be assigned before those setters
        /// run.
        /// </summary>
        public IKreditLebenObject KreditLebenObject { get; set; }

        #region Commands

        public DelegateCommand<object> LaufzeitCommand { get; set; }
        public DelegateCommand<object> ZinsfestschreibungCommand { get; set; }
        public DelegateCommand<object> BeitragCommand { get; set; }
        public DelegateCommand<object> NominalzinsCommand { get; set; }
        public DelegateCommand<object> BereitstellungszinsenCommand { get; set; }
        public DelegateCommand<object> ZinsfreiBisCommand { get; set; }
		public DelegateCommand<object> NominalbetragBearbeitenCommand { get; set; }
		public DelegateCommand<object> TilgungsfreieMonateCommand { get; set; }
		public DelegateCommand<object> RateProMonatCommand { get; set; }
		public DelegateCommand<object> ZinsfestschreibungBisCommand { get; set; }

		#endregion Commands

		#region Finanzierung
		/// <summary>
		/// Payout date that anchors the other dates. A 31st is stored as the 30th, so 31 March
		/// becomes 30 March. The value is also copied into BeitragVon, which raises BeitragBisMin,
		/// and once _calc is on all bounds are derived again.
		/// </summary>
		public DateTime Auszahlungsdatum
        {
            get => _auszahlungsdatum;
            set
            {
                if (value == _auszahlungsdatum)
                {
                    return;
                }

                // The equality check above compares the unadjusted value. Assigning the 31st while
                // the 30th is already stored therefore still runs the full update, with an
                // unchanged date.
                if (value.Day == 31)
                {
                    value = new DateTime(value.Year, value.Month, 30);
                }

                _auszahlungsdatum = value;
                BeitragVon = _auszahlungsdatum;
                OnPropertyChanged("Auszahlungsdatum");
                AdjustDataFromDate("Auszahlungsdatum");

                // Runs after AdjustDataFromDate has rebalanced the rows. That rebalance only pulls
                // dates back from beyond Vertragsende and never moves a date forward, so the first
                // row is put onto the new payout date explicitly here.
                if (Teilauszahlungen != null && Teilauszahlungen.Count > 0)
                {
                    Teilauszahlungen[0].Datum = _auszahlungsdatum;
                }
            }
        }

        /// <summary>
        /// Upper bound, set by AdjustDataFromDate from Vertragsende. If the current date lies above
        /// the new bound, it is reassigned through the property so that clamping, notification and
        /// snapping apply.
        /// </summary>
        public DateTime ErsteZinsverrechnungMax
        {
            get => _ersteZinsverrechnungMax;
            set
            {
                if (_ersteZinsverrechnungMax == value)
                {
                    return;
                }

                _ersteZinsverrechnungMax = value;

                if (_ersteZinsverrechnung > _ersteZinsverrechnungMax)
                {
                    ErsteZinsverrechnung = _ersteZinsverrechnungMax;
                }
            }
        }

        /// <summary>
        /// Lower bound, set from the first booking date after the payout. If the current date lies
        /// below it, it is reassigned through the property in the same way as for the maximum.
        /// </summary>
        public DateTime ErsteZinsverrechnungMin
        {
            get => _ersteZinsverrechnungMin;
            set
            {
                if (_ersteZinsverrechnungMin == value)
                {
                    return;
                }

                _ersteZinsverrechnungMin = value;

                if (_ersteZinsverrechnung < _ersteZinsverrechnungMin)
                {
                    ErsteZinsverrechnung = _ersteZinsverrechnungMin;
                }
            }
        }

        /// <summary>
        /// The value is forced between the min and max limits once loading has finished.
        /// </summary>
        public DateTime ErsteZinsverrechnung
        {
            get => _ersteZinsverrechnung;
            set
            {
                _ersteZinsverrechnung = value;

                // The minimum is checked first and the maximum last, so if the two bounds ever
                // cross, the maximum wins. With a minimum of 1 February and a maximum of 15
                // January, the value ends on 15 January.
                if (_calc && _ersteZinsverrechnung < _ersteZinsverrechnungMin)
                {
                    _ersteZinsverrechnung = _ersteZinsverrechnungMin;
                }

                if (_calc && _ersteZinsverrechnung > _ersteZinsverrechnungMax)
                {
                    _ersteZinsverrechnung = _ersteZinsverrechnungMax;
                }

                OnPropertyChanged("ErsteZinsverrechnung");

                // AdjustDataFromDate sets this tag when it snaps the value to a booking date.
                // Without the tag, that snap would land back in the same branch and repeat itself.
                if (_ersteZinsverrechnungTag)
                {
                    return;
                }

                AdjustDataFromDate("ErsteZinsverrechnung");
            }
        }

        /// <summary>
        /// Count of whole 30s in the DateToInt difference between Auszahlungsdatum and
        /// Vertragsende. Unlike most setters it has no equality check, so assigning the same number
        /// still rebuilds Vertragsende through AdjustDataFromDate.
        /// </summary>
        public int Laufzeit
        {
            get => _laufzeit;
            set
            {
                _laufzeit = value;
                OnPropertyChanged("Laufzeit");

                if (_laufzeitTag)
                {
                    return;
                }

                AdjustDataFromDate("Laufzeit");
            }
        }

        /// <summary>
        /// Raised from the first booking date after the payout. A contract end below this bound is
        /// lifted through the Vertragsende property, so all of that setter's side effects run as
        /// well.
        /// </summary>
        public DateTime VertragsendeMin
        {
            get => _vertragsendeMin;
            set
            {
                if (_vertragsendeMin == value)
                {
                    return;
                }

                _vertragsendeMin = value;

                if (_vertragsende < _vertragsendeMin)
                {
                    Vertragsende = _vertragsendeMin;
                }
            }
        }

        /// <summary>
        /// The clamp to VertragsendeMin does not depend on _calc. The value is copied into
        /// BeitragBis, so the end of the contribution period follows the contract end. Afterwards,
        /// AdjustDataFromDate recomputes Laufzeit and the bounds that depend on the contract end.
        /// </summary>
        public DateTime Vertragsende
        {
            get => _vertragsende;
            set
            {
                _vertragsende = value;

                if (_vertragsende < _vertragsendeMin)
                {
                    _vertragsende = _vertragsendeMin;
                }

                BeitragBis = _vertragsende;
                OnPropertyChanged("Vertragsende");

                if (_vertragsendeTag)
                {
                    return;
                }

                AdjustDataFromDate("Vertragsende");
            }
        }

        public double ZinsNachZinsbindung
        {
            get => _zinsNachZinsbindung;
            set
            {
                _zinsNachZinsbindung = value;
                OnPropertyChanged("ZinsNachZinsbindung");
            }
        }

        public double Beitrag
        {
            get => _beitrag;
            set
            {
                _beitrag = value;
                OnPropertyChanged("Beitrag");
            }
        }

        /// <summary>
        /// Also becomes BeitragBisMin. Moving the start past BeitragBis therefore drags BeitragBis
        /// up to the new start.
        /// </summary>
        public DateTime BeitragVon
        {
            get => _beitragVon;
            set
            {
                _beitragVon = value;
                BeitragBisMin = value;
                OnPropertyChanged("BeitragVon");
            }
        }

        /// <summary>
        /// Unlike the other Min setters, this one has no equality check and raises its own change
        /// notification.
        /// </summary>
        public DateTime BeitragBisMin
        {
            get => _beitragBisMin;
            set
            {
                _beitragBisMin = value;
                if (_beitragBis < _beitragBisMin)
                {
                    BeitragBis = _beitragBisMin;
                }

                OnPropertyChanged("BeitragBisMin");
            }
        }

        /// <summary>
        /// Values before BeitragBisMin are replaced by it regardless of _calc. With BeitragVon on 1
        /// May, assigning 1 April stores 1 May.
        /// </summary>
        public DateTime BeitragBis
        {
            get => _beitragBis;
            set
            {
                _beitragBis = value;
                if (_beitragBis < _beitragBisMin)
                {
                    _beitragBis = _beitragBisMin;
                }

                OnPropertyChanged("BeitragBis");
            }
        }

        public double Soforteinzahlung
        {
            get => _soforteinzahlung;
            set
            {
                _soforteinzahlung = value;
                OnPropertyChanged("Soforteinzahlung");
            }
        }

        public TBuchungsIntervall Zahlungsintervall
        {
            get => _zahlungsintervall;
            set
            {
                _zahlungsintervall = value;
                OnPropertyChanged("Zahlungsintervall");
            }
        }

        public int DynamisierungDerPrämieImRhythmus
        {
            get => _dynamisierungDerPrämieImRhythmus;
            set
            {
                _dynamisierungDerPrämieImRhythmus = value;
                OnPropertyChanged("DynamisierungDerPrämieImRhythmus");
            }
        }

        public double DynamisierungDerPrämieUm
        {
            get => _dynamisierungDerPrämieUm;
            set
            {
                _dynamisierungDerPrämieUm = value;
                OnPropertyChanged("DynamisierungDerPrämieUm");
            }
        }

        public double Kreditgebuehren
        {
            get => _kreditgebuehren;
            set
            {
                _kreditgebuehren = value;
                OnPropertyChanged("Kreditgebuehren");
            }
        }

        public double KreditbeguehrenProzent
        {
            get => _kreditbeguehrenProzent;
            set
            {
                _kreditbeguehrenProzent = value;
                OnPropertyChanged("KreditbeguehrenProzent");
            }
        }

        public bool KreditbeguehrenMitfinanziert
        {
            get => _kreditbeguehrenMitfinanziert;
            set
            {
                _kreditbeguehrenMitfinanziert = value;
                OnPropertyChanged("KreditbeguehrenMitfinanziert");
            }
        }

        /// <summary>
        /// The current date is only clamped once _calc is on. While loading, the bound is just
        /// stored.
        /// </summary>
        public DateTime ZinsfestschreibungBisMin
        {
            get => _zinsfestschreibungBisMin;
            set
            {
                if (_zinsfestschreibungBisMin == value)
                {
                    return;
                }

                _zinsfestschreibungBisMin = value;
                if (_calc && _zinsfestschreibungBis < _zinsfestschreibungBisMin)
                {
                    ZinsfestschreibungBis = _zinsfestschreibungBisMin;
                }
            }
        }

        public DateTime ZinsfestschreibungBisMax
        {
            get => _zinsfestschreibungBisMax;
            set
            {
                if (_zinsfestschreibungBisMax == value)
                {
                    return;
                }

                _zinsfestschreibungBisMax = value;
                if (_calc && _zinsfestschreibungBis > _zinsfestschreibungBisMax)
                {
                    ZinsfestschreibungBis = _zinsfestschreibungBisMax;
                }
            }
        }

        /// <summary>
        /// Clamped to its bounds only after loading, with the maximum checked last. Unless the tag
        /// is set, the date is stored in LebenData.ZinsFestSchreibung as its DateToInt distance
        /// from Auszahlungsdatum. AdjustDataFromDate later adds that stored offset to a new payout
        /// date, which keeps this date at the same distance when the payout date moves.
        /// </summary>
        public DateTime ZinsfestschreibungBis
        {
            get => _zinsfestschreibungBis;
            set
            {
                _zinsfestschreibungBis = value;
                if (_calc)
                {
                    if (_zinsfestschreibungBis < _zinsfestschreibungBisMin)
                    {
                        _zinsfestschreibungBis = _zinsfestschreibungBisMin;
                    }

                    if (_zinsfestschreibungBis > _zinsfestschreibungBisMax)
                    {
                        _zinsfestschreibungBis = _zinsfestschreibungBisMax;
                    }
                }

                OnPropertyChanged("ZinsfestschreibungBis");

                // AdjustDataFromDate sets the tag when it rebuilds this date from the stored
                // offset. The offset is then not rewritten in that step, even if the clamp moved
                // the date.
                if (_zinsfestschreibungBisTag)
                {
                    return;
                }

                KreditLebenObject.LebenData.ZinsFestSchreibung = _zinsfestschreibungBis.DateToInt() - Auszahlungsdatum.DateToInt();
            }
        }

        /// <summary>
        /// Set by AdjustDataFromDate to the payout date. The current ZinsfreiBis is clamped only
        /// once _calc is on.
        /// </summary>
        public DateTime ZinsfreiBisMin
        {
            get => _zinsfreiBisMin;
            set
            {
                if (_zinsfreiBisMin == value)
                {
                    return;
                }

                _zinsfreiBisMin = value;

                if (_calc && _zinsfreiBis < _zinsfreiBisMin)
                {
                    ZinsfreiBis = _zinsfreiBisMin;
                }
            }
        }

        /// <summary>
        /// Writes its distance from the payout date to LebenData.ZinsfreieMonate on every change,
        /// since there is no tag here. A clamp to ZinsfreiBisMin therefore stores an offset of 0.
        /// Example: ZinsfreiBis is on 1 April and the payout moves from 1 March to 1 June. The
        /// minimum clamps ZinsfreiBis to 1 June and the stored offset becomes 0 instead of the
        /// previous distance.
        /// </summary>
        public DateTime ZinsfreiBis
        {
            get => _zinsfreiBis;
            set
            {
                if (_zinsfreiBis == value)
                {
                    return;
                }

                _zinsfreiBis = value;
                if (_calc && _zinsfreiBis < _zinsfreiBisMin)
                {
                    _zinsfreiBis = _zinsfreiBisMin;
                }

                KreditLebenObject.LebenData.ZinsfreieMonate = _zinsfreiBis.DateToInt() - _auszahlungsdatum.DateToInt();
                OnPropertyChanged("ZinsfreiBis");
            }
        }

        /// <summary>
        /// Keeps the percentage fields fixed: a new amount recomputes Disagio and
        /// BearbeitungsGebuehren from their percentages, and Auszahlungsbetrag from them. For
        /// example, 200000 with a DisagioProzent of 2 gives a Disagio of 4000. This setter calls
        /// CalcProzEUR whether or not _calc is on, so it also runs during loading.
        /// </summary>
        public double Nominalbetrag
        {
            get => _nominalbetrag;
            set
            {
                if (value.EqualsWithDelta(_nominalbetrag))
                {
                    return;
                }

                _nominalbetrag = value;
                OnPropertyChanged("Nominalbetrag");
                CalcProzEUR("DisagioProzent");
                CalcProzEUR("BearbeitungsGebuehrenProzent");
            }
        }

        /// <summary>
        /// Entering an amount recomputes DisagioProzent from it. When CalcProzEUR writes the amount
        /// from the percentage, it sets the tag, so the two fields do not keep recomputing each
        /// other.
        /// </summary>
        public double Disagio
        {
            get => _disagio;
            set
            {
                if (_disagio.EqualsWithDelta(value))
                {
                    return;
                }

                _disagio = value;
                OnPropertyChanged("Disagio");

                if (_disagioTag)
                {
                    return;
                }

                CalcProzEUR("Disagio");
            }
        }

        /// <summary>
        /// Entering a percentage recomputes Disagio and Auszahlungsbetrag. When the percentage is
        /// derived from an amount, the tag stops it from feeding back.
        /// </summary>
        public double DisagioProzent
        {
            get => _disagioProzent;
            set
            {
                if (_disagioProzent.EqualsWithDelta(value))
                {
                    return;
                }

                _disagioProzent = value;
                OnPropertyChanged("DisagioProzent");

                if (_disagioProzentTag)
                {
                    return;
                }

                CalcProzEUR("DisagioProzent");
            }
        }

        /// <summary>
        /// Reruns CalcProzEUR from the percentage, so Auszahlungsbetrag switches between
        /// Nominalbetrag and Nominalbetrag minus Disagio.
        /// </summary>
        public bool DisagioMitfinanziert
        {
            get => _disagioMitfinanziert;
            set
            {
                if (value == _disagioMitfinanziert)
                {
                    return;
                }

                _disagioMitfinanziert = value;
                OnPropertyChanged("DisagioMitfinanziert");
                CalcProzEUR("DisagioProzent");
            }
        }

        /// <summary>
        /// Uses the same amount and percentage pairing as Disagio. CalcProzEUR recomputes
        /// Auszahlungsbetrag afterwards, but this fee does not enter that amount.
        /// </summary>
        public double BearbeitungsGebuehren
        {
            get => _bearbeitungsGebuehren;
            set
            {
                if (_bearbeitungsGebuehren.EqualsWithDelta(value))
                {
                    return;
                }

                _bearbeitungsGebuehren = value;
                OnPropertyChanged("BearbeitungsGebuehren");

                if (_bearbeitungsGebuehrenTag)
                {
                    return;
                }

                CalcProzEUR("BearbeitungsGebuehren");
            }
        }

        public double BearbeitungsGebuehrenProzent
        {
            get => _bearbeitungsGebuehrenProzent;
            set
            {
                if (_bearbeitungsGebuehrenProzent.EqualsWithDelta(value))
                {
                    return;
                }

                _bearbeitungsGebuehrenProzent = value;
                OnPropertyChanged("BearbeitungsGebuehrenProzent");

                if (_bearbeitungsGebuehrenProzentTag)
                {
                    return;
                }

                CalcProzEUR("BearbeitungsGebuehrenProzent");
            }
        }

        /// <summary>
        /// Triggers no recalculation here. Nominalzins_Execute reads it and adds the fee to its
        /// base amount when the flag is set.
        /// </summary>
        public bool BearbeitungsGebuehrMitfinanziert
        {
            get => _bearbeitungsGebuehrMitfinanziert;
            set
            {
                if (_bearbeitungsGebuehrMitfinanziert == value)
                {
                    return;
                }

                _bearbeitungsGebuehrMitfinanziert = value;
                OnPropertyChanged("BearbeitungsGebuehrMitfinanziert");
            }
        }

        /// <summary>
        /// A change rescales every payout row through RecalcTeilauszahlungen before listeners are
        /// notified. RecalcTeilauszahlungen assigns this property again through
        /// CalcAuszahlungsbetrag, and its _tobusy guard stops that assignment from starting another
        /// round.
        /// </summary>
        public double Auszahlungsbetrag
        {
            get => _auszahlungsbetrag;
            set
            {
                if (_auszahlungsbetrag.EqualsWithDelta(value))
                {
                    return;
                }

                _auszahlungsbetrag = value;

                if (Teilauszahlungen != null && Teilauszahlungen.Count > 0)
                {
                    RecalcTeilauszahlungen(0);
                }

                OnPropertyChanged("Auszahlungsbetrag");
            }
        }

        public double Nominalzins
        {
            get => _nominalzins;
            set
            {
                if (_nominalzins.EqualsWithDelta(value))
                {
                    return;
                }

                _nominalzins = value;
                OnPropertyChanged("Nominalzins");
            }
        }

        public DateTime LaufzeitBis
        {
            get => _laufzeitBis;
            set
            {
                _laufzeitBis = value;
                OnPropertyChanged("LaufzeitBis");
            }
        }

        /// <summary>
        /// Changing either the interval or the booking term recomputes all date bounds, because
        /// GetVerrechnungsDate and GetVerrechnungsMinDate depend on both.
        /// </summary>
        public TBuchungsIntervall Verrechnungsintervall
        {
            get => _verrechnungsintervall;
            set
            {
                if (_verrechnungsintervall == value)
                {
                    return;
                }

                _verrechnungsintervall = value;
                OnPropertyChanged("Verrechnungsintervall");
                AdjustDataFromDate("Verrechnungsintervall");
            }
        }

        public TBuchungsArt Verrechnungstermin
        {
            get => _verrechnungstermin;
            set
            {
                if (_verrechnungstermin == value)
                {
                    return;
                }

                _verrechnungstermin = value;
                OnPropertyChanged("Verrechnungstermin");
                AdjustDataFromDate("Verrechnungstermin");
            }
        }

        public double JaehrlicheKontoGebuehren
        {
            get => _jaehrlicheKontoGebuehren;
            set
            {
                if (_jaehrlicheKontoGebuehren.EqualsWithDelta(value))
                {
                    return;
                }

                _jaehrlicheKontoGebuehren = value;
                OnPropertyChanged("JaehrlicheKontoGebuehren");
            }
        }

        public bool JaehrlicheKontoGebuehrenMitfinanziert
        {
            get => _jaehrlicheKontoGebuehrenMitfinanziert;
            set
            {
                if (_jaehrlicheKontoGebuehrenMitfinanziert == value)
                {
                    return;
                }

                _jaehrlicheKontoGebuehrenMitfinanziert = value;
                OnPropertyChanged("JaehrlicheKontoGebuehrenMitfinanziert");
            }
        }

        /// <summary>
        /// Has no equality check. Nein attaches OnCalcTeilauszahlungen to the Recalculate event of
        /// the rows present at that moment, and any other value detaches it from them. Rows created
        /// later by GetValues or RecalcTeilauszahlungen attach the handler themselves. In both
        /// cases, zero rows are then dropped and the list is rebalanced.
        /// </summary>
        public JaNein AufWunschTeilauszahlung
        {
            get => _aufWunschTeilauszahlung;
            set
            {
                _aufWunschTeilauszahlung = value;
                if (Teilauszahlungen != null)
                {
                    if (value == JaNein.Nein)
                    {
                        foreach (Teilauszahlung q in Teilauszahlungen)
                        {
                            q.Recalculate += OnCalcTeilauszahlungen;
                        }
                    }
                    else
                    {
                        foreach (Teilauszahlung q in Teilauszahlungen)
                        {
                            q.Recalculate -= OnCalcTeilauszahlungen;
                        }
                    }

                    RemoveZeroZahlung();
                    RecalcTeilauszahlungen(0);
                }

                OnPropertyChanged("AufWunschTeilauszahlung");
            }
        }

		/// <summary>
		/// Null until GetValues creates it, so the setters that touch it check for null first. Each
		/// row holds a percentage of Auszahlungsbetrag and a date between Auszahlungsdatum and
		/// Vertragsende.
		/// </summary>
		public ObservableCollection<Teilauszahlung> Teilauszahlungen { get; set; }

		public double Bereitstellungszinsen
        {
            get => _bereitstellungszinsen;
            set
            {
                if (_bereitstellungszinsen.EqualsWithDelta(value))
                {
                    return;
                }

                _bereitstellungszinsen = value;
                OnPropertyChanged("Bereitstellungszinsen");
            }
        }

        public double Teilauszahlungszuschlag
        {
            get => _teilauszahlungszuschlag;
            set
            {
                if (_teilauszahlungszuschlag.EqualsWithDelta(value))
                {
                    return;
                }

                _teilauszahlungszuschlag = value;
                OnPropertyChanged("Teilauszahlungszuschlag");
            }
        }

        public double Zinszuschlag
        {
            get => _zinszuschlag;
            set
            {
                if (_zinszuschlag.EqualsWithDelta(value))
                {
                    return;
                }

                _zinszuschlag = value;
                OnPropertyChanged("Zinszuschlag");
            }
        }

        public VerrechnungBeiJeder VerrechnungBeiJeder
        {
            get => _verrechnungBeiJeder;
            set
            {
                if (_verrechnungBeiJeder == value)
                {
                    return;
                }

                _verrechnungBeiJeder = value;
                OnPropertyChanged("VerrechnungBeiJeder");
            }
        }

        public double ZinsNachFest
        {
            get => _zinsNachFest;
            set
            {
                if (_zinsNachFest.EqualsWithDelta(value))
                {
                    return;
                }

                _zinsNachFest = value;
                OnPropertyChanged("ZinsNachFest");
            }
        }

        public RateBeiZinswechsel RateBeiZinswechsel
        {
            get => _rateBeiZinswechsel;
            set
            {
                if (_rateBeiZinswechsel == value)
                {
                    return;
                }

                _rateBeiZinswechsel = value;
                OnPropertyChanged("RateBeiZinswechsel");
            }
        }

        public ZinstagMode ZinstagModus
        {
            get => _zinstagModus;
            set
            {
                if (_zinstagModus == value)
                {
                    return;
                }

                _zinstagModus = value;
                OnPropertyChanged("ZinstagModus");
            }
        }

        public TBuchungsIntervall KontoGebIntervall
        {
            get => _kontoGebIntervall;
            set
            {
                if (_kontoGebIntervall == value)
                {
                    return;
                }

                _kontoGebIntervall = value;
                OnPropertyChanged("KontoGebIntervall");
            }
        }

        public bool AbloesungNachZinsbindung
        {
            get => _abloesungNachZinsbindung;
            set
            {
                _abloesungNachZinsbindung = value;
                OnPropertyChanged("AbloesungNachZinsbindung");
            }
        }

        public bool HideZinsTilgung
        {
            get => _hideZinsTilgung;
            set
            {
                _hideZinsTilgung = value;
                OnPropertyChanged("HideZinsTilgung");
            }
        }

        public bool HideLaufzeit
        {
            get => _hideLaufzeit;
            set
            {
                _hideLaufzeit = value;
                OnPropertyChanged("HideLaufzeit");
            }
        }

        #endregion Finanzierung

        #endregion Properties
        #region Methods

        /// <summary>
        /// For an existing Leben component, reuses its KreditLebenObject and takes the stored
        /// Bezeichnung instead of the one passed in. Any other component gets a new object named
        /// after bezeichnung. Runs from the constructor, before any value is loaded.
        /// </summary>
        public override void Init(IBaustein baustein, string bezeichnung)
        {
            if (baustein is Leben tmpLeben)
            {
                KreditLebenObject = tmpLeben.LVKredit;
                Bezeichnung = KreditLebenObject.Bezeichnung;
            }
            else
            {
                KreditLebenObject = new KreditLebenObject(bezeichnung);
                Bezeichnung = bezeichnung;
            }

            BezeichnungMaxLength = 100;
		}

		/// <summary>
		/// Hands the edited object back to a Leben component. For any other component type, nothing
		/// is stored.
		/// </summary>
		public override void SetKreditObject()
		{
			if (Baustein is Leben LV)
			{
				LV.LVKredit = KreditLebenObject;
			}
		}

		/// <summary>
		/// Delegates to GetZahlungsdatum with the same arguments. The rules for booking term and
		/// interval live there.
		/// </summary>
		private DateTime GetVerrechnungsDate(DateTime aDate, TBuchungsArt BuchungsArt, TBuchungsIntervall Intervall)
		{
			return GetZahlungsdatum(aDate, BuchungsArt, Intervall);
		}
		/// <summary>
		/// Returns the booking date for aDate. When that date equals aDate itself, the search
		/// starts again from the following day, or from the day after that when the following day
		/// is a 31st. A payout that falls on a booking date therefore gets a minimum computed from
		/// a later start.
		/// </summary>
		private DateTime GetVerrechnungsMinDate(DateTime aDate, TBuchungsArt BuchungsArt, TBuchungsIntervall Intervall)
		{
			DateTime retVal = GetZahlungsdatum(aDate, BuchungsArt, Intervall);

			if (retVal == aDate)
			{
				DateTime vTemp = aDate.AddDays(1);

				if (vTemp.Day == 31 || (vTemp.Day == 31 && vTemp.Month == 2)) //min 2tage sonst verrechnet sich das bei 01.01
				{
					vTemp = vTemp.AddDays(1);
				}

				retVal = GetVerrechnungsDate(vTemp, BuchungsArt, Intervall);
			}

			return retVal;
		}

		#region Overrides of BausteinBaseViewModel

		/// <summary>
		/// Only the first page is gated: leaving LebensversicherungSchritt1Page needs a positive
		/// Nominalbetrag, and every other page may be left.
		/// </summary>
		public override bool CheckMoveToNextPage(System.Windows.Controls.Page wizardPage)
        {
            return !(wizardPage is LebensversicherungSchritt1Page) || Nominalbetrag > 0;
        }

        /// <summary>
        /// Loads LebenData into the properties while _calc is still off, so setters mostly just
        /// store values. The order still matters, because several setters write other properties.
        /// Auszahlungsdatum and Vertragsende overwrite BeitragVon and BeitragBis, so those two are
        /// loaded after them. Each percentage is loaded after its amount, so when both are stored
        /// but disagree, the value derived from the percentage wins.
        /// </summary>
        public override void GetValues()
        {
            // On the first load, Teilauszahlungen is still null and the setter only records the
            // value. On a later load, it detaches the handler from the old rows and rebalances
            // them before they are replaced below.
            AufWunschTeilauszahlung = JaNein.Ja;

            // A contract end before the payout date is moved up to the payout date in the record
            // itself, before any value is read from it.
            if (KreditLebenObject.LebenData.DatumVertragEnde < KreditLebenObject.LebenData.DatumAuszahlung)
            {
                KreditLebenObject.LebenData.DatumVertragEnde = KreditLebenObject.LebenData.DatumAuszahlung;
            }

            Bank = KreditLebenObject.LebenData.Insitut;
            SelectedVwz = KreditLebenObject.LebenData.Verwendungszweck;

            // Phase 2
            Nominalbetrag = KreditLebenObject.LebenData.NominalBetrag;
            Nominalzins = KreditLebenObject.LebenData.NominalZins;
            Auszahlungsdatum = KreditLebenObject.LebenData.DatumAuszahlung;
            ErsteZinsverrechnung = KreditLebenObject.LebenData.DatumStart;
            Laufzeit = KreditLebenObject.LebenData.LaufZeit;
            Vertragsende = KreditLebenObject.LebenData.DatumVertragEnde;
            Verrechnungstermin = KreditLebenObject.LebenData.VMNTermin;
            Verrechnungsintervall = KreditLebenObject.LebenData.Termin;
            // The record keeps this date, and ZinsfreiBis below, as DateToInt offsets from
            // DatumAuszahlung. Adding the payout date's DateToInt value and converting back yields
            // the date; SetValues does the reverse subtraction.
            ZinsfestschreibungBis = (KreditLebenObject.LebenData.ZinsFestSchreibung + KreditLebenObject.LebenData.DatumAuszahlung.DateToInt()).IntDateToDateTime();
            ZinsNachZinsbindung = KreditLebenObject.LebenData.ZinsNachFest;

            Beitrag = KreditLebenObject.LebenData.BeitragsBetrag;
            DynamisierungDerPrämieImRhythmus = KreditLebenObject.LebenData.BeitragDynJahre;
            DynamisierungDerPrämieUm = KreditLebenObject.LebenData.BeitragDynProz;
            Soforteinzahlung = KreditLebenObject.LebenData.BeitragSofort;
            Zahlungsintervall = KreditLebenObject.LebenData.BeitragZahlungen;
            BeitragVon = KreditLebenObject.LebenData.DatumBeitragVon;
            BeitragBis = KreditLebenObject.LebenData.DatumBeitragBis;

            Disagio = KreditLebenObject.LebenData.DisagioDEM;
            DisagioProzent = KreditLebenObject.LebenData.DisagioProz;
            DisagioMitfinanziert = KreditLebenObject.LebenData.DisagioMitFinanziert;
            JaehrlicheKontoGebuehren = KreditLebenObject.LebenData.KontoFuehrungsgebuehr;
            JaehrlicheKontoGebuehrenMitfinanziert = KreditLebenObject.LebenData.KontengebMitFin;
            BearbeitungsGebuehren = KreditLebenObject.LebenData.KreditGebuehrDEM;
            BearbeitungsGebuehrenProzent = KreditLebenObject.LebenData.KreditGebuehrProz;
            BearbeitungsGebuehrMitfinanziert = KreditLebenObject.LebenData.KreditgebMitFinanz;

            Bereitstellungszinsen = KreditLebenObject.LebenData.BereitstellungsZinsen;
            ZinsfreiBis = (KreditLebenObject.LebenData.ZinsfreieMonate + KreditLebenObject.LebenData.DatumAuszahlung.DateToInt()).IntDateToDateTime();
            Zinszuschlag = KreditLebenObject.LebenData.TeilZinsZuschlag;
            Teilauszahlungszuschlag = KreditLebenObject.LebenData.TeilZuschlag;
            // The record stores this choice as a bool: true maps to JederVermietungsMonat and
            // false to NurVermietungsBeginn. SetValues maps it back the same way.
            VerrechnungBeiJeder = KreditLebenObject.LebenData.BereitZinsAt ? VerrechnungBeiJeder.JederVermietungsMonat : VerrechnungBeiJeder.NurVermietungsBeginn;

            //Teilauszahlungen
            Teilauszahlungen = new ObservableCollection<Teilauszahlung>();
            // A record with no payouts gets one entry of 100 percent on the payout date, so the
            // editor starts with a single full payout.
            if (KreditLebenObject.LebenData.TeilZahlungListe.Count == 0)
            {
                var tZahlung = new TFoerderZahlung(null);
                tZahlung.Prozent = 100.0;
                tZahlung.Datum = KreditLebenObject.LebenData.DatumAuszahlung;
                KreditLebenObject.LebenData.TeilZahlungListe.Add(tZahlung);
            }

            if (KreditLebenObject.LebenData.TeilZahlungListe.Count > 0)
            {
                foreach (TFoerderZahlung Obj in KreditLebenObject.LebenData.TeilZahlungListe)
                {
                    // Each row is built from the stored percentage against the current
                    // Auszahlungsbetrag, which the Nominalbetrag and Disagio setters above have
                    // already computed. Rows whose Betrag comes out below 0.000001 in size are
                    // left out of the list. They stay in the record until SetValues rewrites it.
                    Teilauszahlung Item = new Teilauszahlung(Auszahlungsbetrag, Obj.rTFoerderung.WohnPraem)
                    {
                        DatumMin = KreditLebenObject.LebenData.DatumAuszahlung,
                        Datum = Obj.rTFoerderung.Jahr,
                        Bemerkung = Obj.rTFoerderung.sComment
                    };

                    Item.DatumMax = KreditLebenObject.LebenData.DatumVertragEnde;
                    Item.Recalculate += OnCalcTeilauszahlungen;

                    if (Math.Abs(Item.Betrag) >= 0.000001)
                    {
                        Teilauszahlungen.Add(Item);
                    }
                }
            }

            // From here on, setters clamp and update dependent values. The call below derives the
            // bounds, snaps ErsteZinsverrechnung to a booking date, recomputes Laufzeit and
            // rebalances the rows loaded above.
            _calc = true;

            AdjustDataFromDate("Auszahlungsdatum");
        }

        /// <summary>
        /// Mirrors GetValues in the other direction. Dates that the record keeps as offsets are
        /// written as their DateToInt distance from the current Auszahlungsdatum.
        /// </summary>
        public override void SetValues()
        {
            KreditLebenObject.LebenData.Bezeichnung = Bezeichnung;
            KreditLebenObject.LebenData.Insitut = Bank;
            KreditLebenObject.LebenData.Verwendungszweck = SelectedVwz;

            // Phase 2
            KreditLebenObject.LebenData.NominalBetrag = Nominalbetrag;
            KreditLebenObject.LebenData.NominalZins = Nominalzins;
            KreditLebenObject.LebenData.DatumAuszahlung = Auszahlungsdatum;
            KreditLebenObject.LebenData.DatumStart = ErsteZinsverrechnung;
            KreditLebenObject.LebenData.LaufZeit = Laufzeit;
            KreditLebenObject.LebenData.DatumVertragEnde = Vertragsende;
            KreditLebenObject.LebenData.VMNTermin = Verrechnungstermin;
            KreditLebenObject.LebenData.Termin = Verrechnungsintervall;
            KreditLebenObject.LebenData.ZinsFestSchreibung = ZinsfestschreibungBis.DateToInt() - Auszahlungsdatum.DateToInt();
            KreditLebenObject.LebenData.ZinsNachFest = ZinsNachZinsbindung;

            KreditLebenObject.LebenData.BeitragsBetrag = Beitrag;
            KreditLebenObject.LebenData.BeitragDynJahre = DynamisierungDerPrämieImRhythmus;
            KreditLebenObject.LebenData.BeitragDynProz = DynamisierungDerPrämieUm;
            KreditLebenObject.LebenData.BeitragSofort = Soforteinzahlung;
            KreditLebenObject.LebenData.BeitragZahlungen = Zahlungsintervall;
            KreditLebenObject.LebenData.DatumBeitragVon = BeitragVon;
            KreditLebenObject.LebenData.DatumBeitragBis = BeitragBis;

            KreditLebenObject.LebenData.DisagioDEM = Disagio;
            KreditLebenObject.LebenData.DisagioProz = DisagioProzent;
            KreditLebenObject.LebenData.DisagioMitFinanziert = DisagioMitfinanziert;
            KreditLebenObject.LebenData.KontoFuehrungsgebuehr = JaehrlicheKontoGebuehren;
            KreditLebenObject.LebenData.KontengebMitFin = JaehrlicheKontoGebuehrenMitfinanziert;
            KreditLebenObject.LebenData.KreditGebuehrDEM = BearbeitungsGebuehren;
            KreditLebenObject.LebenData.KreditGebuehrProz = BearbeitungsGebuehrenProzent;
            KreditLebenObject.LebenData.KreditgebMitFinanz = BearbeitungsGebuehrMitfinanziert;

            KreditLebenObject.LebenData.BereitstellungsZinsen = Bereitstellungszinsen;
            KreditLebenObject.LebenData.ZinsfreieMonate = ZinsfreiBis.DateToInt() - Auszahlungsdatum.DateToInt();
            KreditLebenObject.LebenData.TeilZinsZuschlag = Zinszuschlag;
            KreditLebenObject.LebenData.TeilZuschlag = Teilauszahlungszuschlag;
            KreditLebenObject.LebenData.BereitZinsAt = VerrechnungBeiJeder == VerrechnungBeiJeder.JederVermietungsMonat;

            // Teilauszahlungen
            KreditLebenObject.LebenData.TeilZahlungListe.Clear();

            // The payout list is rebuilt from scratch. Only percentage, date and remark are kept
            // per row, because GetValues recomputes each amount from Auszahlungsbetrag when it
            // loads the rows again.
            if (Teilauszahlungen != null && Teilauszahlungen.Count > 0)
            {
                foreach (Teilauszahlung tmpTeilauszahlung in Teilauszahlungen)
                {
                    TFoerderZahlung tmpZahlung = new TFoerderZahlung(null);
                    tmpZahlung.rTFoerderung.WohnPraem = tmpTeilauszahlung.Prozent;
                    tmpZahlung.rTFoerderung.Jahr = tmpTeilauszahlung.Datum;
                    tmpZahlung.rTFoerderung.sComment = tmpTeilauszahlung.Bemerkung;
                    KreditLebenObject.LebenData.TeilZahlungListe.Add(tmpZahlung);
                }
            }

            // Called only after every field and the payout list have been written back to the
            // record.
            KreditLebenObject.BuildHypos();
        }

        public override void SetNotizen(string notizen)
        {
            KreditLebenObject.LebenData.Notizen = notizen;
        }

        public override string GetNotizen()
        {
            return KreditLebenObject.LebenData.Notizen;
        }
        #endregion

        /// <summary>
        /// Central dependency update for the date fields, keyed by the name of the property that
        /// changed; it does nothing until GetValues has finished. Each branch sets the tags of the
        /// properties it assigns that would otherwise call back into this method. The tags are
        /// cleared once the assignments are done.
        /// </summary>
        private void AdjustDataFromDate(string sender)
        {
            if (!_calc)
            {
                return;
            }

            // A new payout date, booking term or interval moves every bound. VertragsendeMin is
            // set first because raising it may move Vertragsende, and the maximum and Laufzeit
            // computed next read the adjusted contract end.
            if (sender == "Auszahlungsdatum" || sender == "Verrechnungstermin" || sender == "Verrechnungsintervall")
            {
                _vertragsendeTag = true;
                _ersteZinsverrechnungTag = true;
                _laufzeitTag = true;

                VertragsendeMin = GetVerrechnungsMinDate(Auszahlungsdatum, Verrechnungstermin, Verrechnungsintervall);
                // The maximum is set before the minimum, so a shifted range first pulls the
                // current date under the new maximum and then over the new minimum. The date is
                // then snapped with GetVerrechnungsDate, after the clamp.
                ErsteZinsverrechnungMax = GetVerrechnungsDate(Vertragsende, Verrechnungstermin, Verrechnungsintervall);
                ErsteZinsverrechnungMin = GetVerrechnungsMinDate(Auszahlungsdatum, Verrechnungstermin, Verrechnungsintervall);
                ErsteZinsverrechnung = GetVerrechnungsDate(ErsteZinsverrechnung, Verrechnungstermin, Verrechnungsintervall);
                // Integer division by 30. A DateToInt difference of 365 gives 12; the remaining 5
                // is kept by the Laufzeit branch below when the term is edited.
                Laufzeit = (Vertragsende.DateToInt() - Auszahlungsdatum.DateToInt()) / 30;

                _vertragsendeTag = false;
                _ersteZinsverrechnungTag = false;
                _laufzeitTag = false;

                // Max and Min are set before the date is rebuilt from the stored offset, so the
                // rebuilt date is clamped against the new range. The tag leaves the stored offset
                // unchanged, which keeps the date at its old distance from a moved payout date.
                _zinsfestschreibungBisTag = true;
                ZinsfestschreibungBisMax = Vertragsende;
                ZinsfestschreibungBisMin = Auszahlungsdatum;
                ZinsfestschreibungBis = (KreditLebenObject.LebenData.ZinsFestSchreibung + _auszahlungsdatum.DateToInt()).IntDateToDateTime();
                _zinsfestschreibungBisTag = false;

                // ZinsfreiBisMin is set first. If the old ZinsfreiBis lies before the new payout
                // date, the Min setter clamps it, and the ZinsfreiBis setter rewrites the stored
                // offset to 0. The rebuild that follows then yields the payout date itself.
                ZinsfreiBisMin = _auszahlungsdatum;
                ZinsfreiBis = (KreditLebenObject.LebenData.ZinsfreieMonate + _auszahlungsdatum.DateToInt()).IntDateToDateTime();

                if (Teilauszahlungen != null)
                {
                    RecalcTeilauszahlungen(0);
                }
            }

            // A new contract end only moves the upper bounds and Laufzeit. The lower bounds depend
            // on the payout date and stay as they are.
            if (sender == "Vertragsende")
            {
                _laufzeitTag = true;
                _ersteZinsverrechnungTag = true;

                ErsteZinsverrechnungMax = GetVerrechnungsDate(Vertragsende, Verrechnungstermin, Verrechnungsintervall);
                Laufzeit = (Vertragsende.DateToInt() - Auszahlungsdatum.DateToInt()) / 30;

                _laufzeitTag = false;
                _ersteZinsverrechnungTag = false;

                _zinsfestschreibungBisTag = true;
                ZinsfestschreibungBisMax = Vertragsende;
                ZinsfestschreibungBisMin = Auszahlungsdatum;
                ZinsfestschreibungBis = (KreditLebenObject.LebenData.ZinsFestSchreibung + _auszahlungsdatum.DateToInt()).IntDateToDateTime();
                _zinsfestschreibungBisTag = false;

                if (Teilauszahlungen != null)
                {
                    RecalcTeilauszahlungen(0);
                }
            }

            // Moves a first booking date entered by the user to the date GetVerrechnungsDate
            // returns for it. The tag keeps the reassignment from coming back into this branch.
            if (sender == "ErsteZinsverrechnung")
            {
                _ersteZinsverrechnungTag = true;
                ErsteZinsverrechnung = GetVerrechnungsDate(ErsteZinsverrechnung, Verrechnungstermin, Verrechnungsintervall);
                _ersteZinsverrechnungTag = false;
            }

            // Rebuilds Vertragsende from the new month count while keeping the leftover below 30.
            // Example: payout at DateToInt p, contract end at p + 365, Laufzeit set to 24.
            // restTage is 5 and the new end is p + 725. A negative count is treated as 0 and gives
            // p + 5.
            if (sender == "Laufzeit")
            {
                _vertragsendeTag = true;

                int monate = Laufzeit;
                if (monate < 0)
                {
                    monate = 0;
                }

                int restTage = (Vertragsende.DateToInt() - Auszahlungsdatum.DateToInt()) % 30;
                int ende = Auszahlungsdatum.DateToInt();
                ende += monate * 30 + restTage;
                // With the tag set, the Vertragsende setter still clamps and copies into
                // BeitragBis, but it skips the Vertragsende branch above. In this branch only
                // ErsteZinsverrechnungMax is recomputed afterwards; the ZinsfestschreibungBis
                // bounds and the rows are left as they are.
                Vertragsende = ende.IntDateToDateTime();

                _vertragsendeTag = false;

                _ersteZinsverrechnungTag = true;
                ErsteZinsverrechnungMax = GetVerrechnungsDate(Vertragsende, Verrechnungstermin, Verrechnungsintervall);
                _ersteZinsverrechnungTag = false;
            }
        }

        /// <summary>
        /// Keeps an amount and its percentage of Nominalbetrag in step, in the direction named by
        /// sender, and then recomputes Auszahlungsbetrag. Example: Nominalbetrag 150000 with
        /// DisagioProzent 4 gives Disagio 6000. Auszahlungsbetrag becomes 144000 if
        /// DisagioMitfinanziert is set, otherwise 150000. The amount-to-percentage directions are
        /// skipped when Nominalbetrag is zero, because they divide by it.
        /// </summary>
        private void CalcProzEUR(string sender)
        {
            double wert = 0.0;

            if (sender == "DisagioProzent")
            {
                wert = Nominalbetrag * DisagioProzent / 100.0;
                _disagioTag = true;
                Disagio = wert;
                _disagioTag = false;
            }

            if (sender == "Disagio" && !Nominalbetrag.EqualsWithDelta(0))
            {
                wert = 100.0 * Disagio / Nominalbetrag;
                _disagioProzentTag = true;
                DisagioProzent = wert;
                _disagioProzentTag = false;
            }

            if (sender == "BearbeitungsGebuehrenProzent")
            {
                wert = Nominalbetrag * BearbeitungsGebuehrenProzent / 100.0;
                _bearbeitungsGebuehrenTag = true;
                BearbeitungsGebuehren = wert;
                _bearbeitungsGebuehrenTag = false;
            }

            if (sender == "BearbeitungsGebuehren" && !Nominalbetrag.EqualsWithDelta(0))
            {
                wert = 100.0 * BearbeitungsGebuehren / Nominalbetrag;
                _bearbeitungsGebuehrenProzentTag = true;
                BearbeitungsGebuehrenProzent = wert;
                _bearbeitungsGebuehrenProzentTag = false;
            }

            // Runs for every sender, so each call ends with Auszahlungsbetrag matching the current
            // Nominalbetrag and Disagio. The processing fee does not reduce it here.
            if (DisagioMitfinanziert)
            {
                Auszahlungsbetrag = Nominalbetrag - Disagio;
                return;
            }

            Auszahlungsbetrag = Nominalbetrag;
        }

        /// <summary>
        /// Lets the interest be entered as a money amount instead of a rate. The base is
        /// Nominalbetrag, plus BearbeitungsGebuehren when those are financed. The dialog receives
        /// base / 100 × Nominalzins, and its result is turned back into a rate. Example: a base of
        /// 200000 at 3 percent shows 6000; entering 7000 sets Nominalzins to 3.5. A zero
        /// Nominalbetrag returns at once, because the conversion back divides by the base.
        /// </summary>
        public void Nominalzins_Execute(object obj)
        {
            if (Nominalbetrag.EqualsWithDelta(0))
            {
                return;
            }

            double tmpNominalbetrag = Nominalbetrag;
            if (BearbeitungsGebuehrMitfinanziert)
            {
                tmpNominalbetrag += BearbeitungsGebuehren;
            }

            var h = DialogHelper.ShowRateIntervallDialog((tmpNominalbetrag / 100) * Nominalzins, 0.0);
            if (h != null)
            {
                Nominalzins = ((double)h) * 100.0 / tmpNominalbetrag;
            }
        }

		/// <summary>
		/// The dialog edits a copy of Vertragsende, and the copy is applied only on a non-null
		/// result. Assigning Vertragsende then recomputes Laufzeit and the dependent bounds through
		/// AdjustDataFromDate.
		/// </summary>
		private void Laufzeit_Execute(object obj)
		{
            DateTime tmpVertragsende = Vertragsende;
			if (DialogHelper.ShowJahrInMonateDialog(Laufzeit, Auszahlungsdatum, ref tmpVertragsende) != null)
			{
                Vertragsende = tmpVertragsende;
			}
		}
		/// <summary>
		/// Passes the stored offset divided by 30 as the starting count, so an offset of 3600 opens
		/// at 120. The dialog edits a copy of the date, and the copy is applied only on a non-null
		/// result.
		/// </summary>
		private void Zinsfestschreibung_Execute(object obj)
        {
            DateTime tmpZinsfestschreibungBis = ZinsfestschreibungBis;
            if (DialogHelper.ShowJahrInMonateDialog(KreditLebenObject.LebenData.ZinsFestSchreibung / 30, Auszahlungsdatum, ref tmpZinsfestschreibungBis) != null)
            {
                // The setter also writes the stored day offset, so a later rebuild keeps the date.
                ZinsfestschreibungBis = tmpZinsfestschreibungBis;
            }
        }

        /// <summary>
        /// Runs ShowBeitragsberechnung on copies of nine values, with FinanzGlobals.GlobalRundung
        /// switched off. The previous rounding setting is restored as soon as the dialog returns,
        /// and the copies are applied only when the result is non-null.
        /// </summary>
        private void Beitrag_Execute(object obj)
        {
            double nominalbetrag = 0.0;
            double beitrag = 0.0;

            bool TmpRunden = FinanzGlobals.GlobalRundung;
            FinanzGlobals.GlobalRundung = false;

            nominalbetrag = Nominalbetrag;
            beitrag = Beitrag;
            TBuchungsIntervall tmpZahlungsintervall = Zahlungsintervall;
            DateTime tmpBeitragVon = BeitragVon;
            DateTime tmpBeitragBis = BeitragBis;
            DateTime tmpVertragsende = Vertragsende;
            int tmpDynamisierungDerPrämieImRhythmus = DynamisierungDerPrämieImRhythmus;
            double tmpDynamisierungDerPrämieUm = DynamisierungDerPrämieUm;
            double tmpSoforteinzahlung = Soforteinzahlung;

            var result = DialogHelper.ShowBeitragsberechnung(ref nominalbetrag, ref beitrag, ref tmpZahlungsintervall, ref tmpBeitragVon, ref tmpBeitragBis, ref tmpVertragsende, ref tmpDynamisierungDerPrämieImRhythmus, ref tmpDynamisierungDerPrämieUm, ref tmpSoforteinzahlung);

            FinanzGlobals.GlobalRundung = TmpRunden;

            if (result != null)
            {
                // Nominalbetrag is applied first, so Disagio, fees and Auszahlungsbetrag follow
                // the new amount. BeitragVon comes before BeitragBis, so the new minimum is in
                // place when BeitragBis is clamped. The later Vertragsende assignment writes
                // BeitragBis again, copying the contract end into it.
                Nominalbetrag = nominalbetrag;
                Beitrag = beitrag;
                Zahlungsintervall = tmpZahlungsintervall;
                BeitragVon = tmpBeitragVon;
                BeitragBis = tmpBeitragBis;
                Vertragsende = tmpVertragsende;
                DynamisierungDerPrämieImRhythmus = tmpDynamisierungDerPrämieImRhythmus;
                DynamisierungDerPrämieUm = tmpDynamisierungDerPrämieUm;
                Soforteinzahlung = tmpSoforteinzahlung;
            }
        }

        /// <summary>
        /// Builds one TBereitstellung per payout row, counting the DateToInt distance from
        /// ZinsfreiBis to the row's date and flooring it at 0. With ZinsfreiBis at d, a row dated d
        /// + 90 gets 90 and a row dated before d gets 0. BZinsen starts at 0. The list is shown
        /// together with the rate and surcharge, and nothing from the dialog is written back here.
        /// </summary>
        private void Bereitstellungszinsen_Execute(object obj)
        {
            ObservableCollection<TBereitstellung> Liste = new ObservableCollection<TBereitstellung>();

            TBereitstellung zZinsen;
            foreach (var Obj in Teilauszahlungen)
            {
                zZinsen = new TBereitstellung(null);
                zZinsen.FirstDate = ZinsfreiBis.DateToInt();
                zZinsen.AusZSum = Obj.Betrag;
                zZinsen.AusZDate = Obj.Datum;
                zZinsen.BZinsTage = zZinsen.AusZDate.DateToInt() - zZinsen.FirstDate;
                if (zZinsen.BZinsTage < 0)
                {
                    zZinsen.BZinsTage = 0;
                }

                zZinsen.BZinsen = 0.0;
                zZinsen.TZComment = Obj.Bemerkung;
                Liste.Add(zZinsen);
            }

            DialogHelper.ShowBereitstellungszinsenDialog(Liste, Bereitstellungszinsen, Teilauszahlungszuschlag);
        }

        /// <summary>
        /// Works the same way as Zinsfestschreibung_Execute, using the ZinsfreieMonate offset. The
        /// ZinsfreiBis setter stores the new offset itself.
        /// </summary>
        private void ZinsfreiBis_Execute(object obj)
        {
            DateTime tmpZinsfreiBis = ZinsfreiBis;
            if (DialogHelper.ShowJahrInMonateDialog(KreditLebenObject.LebenData.ZinsfreieMonate / 30, Auszahlungsdatum, ref tmpZinsfreiBis) != null)
            {
                ZinsfreiBis = tmpZinsfreiBis;
            }
        }

        /// <summary>
        /// Public entry point that drops zero rows and rebalances the list, treating the first row
        /// as the edited one.
        /// </summary>
        public void AdjustTeilauszahlung()
        {
            RemoveZeroZahlung();
            RecalcTeilauszahlungen(0);
        }

        /// <summary>
        /// Walks backwards, so removing a row does not shift rows that are still to be checked. A
        /// row counts as zero when the size of its Betrag is below 0.000001, the same threshold
        /// GetValues uses.
        /// </summary>
        private void RemoveZeroZahlung()
        {
            // zero Zahlungen rausnehmen
            if (Teilauszahlungen == null)
            {
                return;
            }

            for (int i = Teilauszahlungen.Count - 1; i >= 0; i--)
            {
                if (Math.Abs(Teilauszahlungen[i].Betrag) < 0.000001)
                {
                    Teilauszahlungen.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Applies the same rule as the end of CalcProzEUR. It assigns Nominalbetrag first and then
        /// subtracts, so with a financed Disagio the property is set twice. Inside
        /// RecalcTeilauszahlungen, the _tobusy guard keeps those intermediate assignments from
        /// rebalancing the rows. Exceptions are logged, not rethrown.
        /// </summary>
        private void CalcAuszahlungsbetrag()
        {
            try
            {
                Auszahlungsbetrag = Nominalbetrag;
                if (DisagioMitfinanziert)
                {
                    Auszahlungsbetrag -= Disagio;
                }
            }
            catch (Exception p10)
            {
                DefaultLogging.Log(p10);
            }
        }

        /// <summary>
        /// Rescales every row to the current Auszahlungsbetrag and forces the percentages to total
        /// 100, treating fAktRow as the row that was just edited. That row keeps its entered value
        /// where possible, and later rows absorb the difference. fAktRow is clamped into the valid
        /// row range first.
        /// </summary>
        private void RecalcTeilauszahlungen(int fAktRow)
        {
            if (_tobusy)
            {
                return;
            }

            _tobusy = true;

            // Auszahlungsbetrag neu errechnen

            CalcAuszahlungsbetrag();

            double prozent = 0.0;
            double aProzent = 0.0;
            if (Teilauszahlungen != null)
            {
                // An empty list gets a single row of 100 percent on the payout date, so at least
                // one row exists after this step.
                if (Teilauszahlungen.Count == 0)
                {
                    Teilauszahlung Auszahlung = new Teilauszahlung(Auszahlungsbetrag, 100.0)
                    {
                        DatumMin = _auszahlungsdatum,
                        DatumMax = Vertragsende,
                        Datum = _auszahlungsdatum
                    };

                    Auszahlung.Recalculate += OnCalcTeilauszahlungen;
                    Teilauszahlungen.Add(Auszahlung);
                }

                int tieffe = Teilauszahlungen.Count - 1;

                if (fAktRow < 0)
                {
                    fAktRow = 0;
                }

                if (fAktRow > tieffe)
                {
                    fAktRow = Teilauszahlungen.Count - 1;
                }

                // alle prozentanteile addieren
                foreach (Teilauszahlung r in Teilauszahlungen)
                {
                    // Each row's Betrag follows its percentage: 40 percent of 95000 is 38000.
                    // Dates past the contract end are pulled back to it; dates before the payout
                    // date are not moved here.
                    aProzent = r.Prozent;
                    prozent += aProzent;
                    r.Summe = Auszahlungsbetrag;
                    r.Betrag = Auszahlungsbetrag / 100.0 * aProzent;
                    r.DatumMin = _auszahlungsdatum;
                    r.DatumMax = _vertragsende;
                    if (r.Datum > _vertragsende)
                    {
                        r.Datum = _vertragsende;
                    }
                }

                double dProzent = 0.0;
                double rest = 0.0;
                int iZeile;
                DateTime auszDatum;

                // Over 100 percent: rows after the edited one are removed from the end while each
                // fits inside the excess, and the first row that does not fit is cut down.
                // Example: rows 70, 35, 5 with row 0 edited. The excess is 10, the 5 row is
                // removed (total 105, excess 5), and the 35 row becomes 100 − (105 − 35) = 30. If
                // the edited row is the last one, it is cut itself: rows 60, 50 with row 1 edited
                // give 60, 40.
                if (prozent > 100.0)
                {
                    rest = prozent - 100.0;
                    if (fAktRow < tieffe)
                    {
                        for (int l = tieffe; l > fAktRow; l--)
                        {
                            aProzent = Teilauszahlungen[l].Prozent;

                            if (aProzent <= rest)
                            {
                                prozent -= aProzent;
                                rest = prozent - 100.0;
                                Teilauszahlungen.RemoveAt(l);
                            }
                            else
                            {
                                fAktRow = l;
                                break;
                            }
                        }
                    }

                    dProzent = Teilauszahlungen[fAktRow].Prozent;
                    dProzent = 100.0 - (prozent - dProzent);
                    Teilauszahlungen[fAktRow].Prozent = dProzent;
                    Teilauszahlungen[fAktRow].Betrag = Auszahlungsbetrag / 100.0 * dProzent;
                    prozent = 100.0;
                }

                // Under 100 percent: if the edited row is not the last and the last row has a
                // positive share, the last row takes the shortfall on top of its own share.
                // Otherwise a new row for the shortfall is appended with the last row's date.
                // Example: rows 60, 30 with row 0 changed to 50 give 50, 50. Rows 60, 30 with row
                // 1 changed to 20 give 60, 20 plus a new row of 20.
                if (prozent < 100.0)
                {
                    rest = 100.0 - prozent;
                    if (fAktRow < tieffe)
                    {
                        aProzent = Teilauszahlungen[tieffe].Prozent;
                    }
                    else
                    {
                        aProzent = 0.0;
                    }

                    if (aProzent > 0.0)
                    {
                        rest += aProzent;
                        if (fAktRow != tieffe)
                        {
                            iZeile = tieffe;
                        }
                        else
                        {
                            iZeile = fAktRow + 1;
                        }

                        auszDatum = Teilauszahlungen[iZeile].Datum;
                    }
                    else
                    {
                        auszDatum = Teilauszahlungen[tieffe].Datum;
                        tieffe++;
                        iZeile = tieffe;
                        Teilauszahlung Auszahlung = new Teilauszahlung(Auszahlungsbetrag, rest)
                        {
                            DatumMin = _auszahlungsdatum,
                            DatumMax = _vertragsende,
                            Datum = auszDatum
                        };
                        Auszahlung.Recalculate += OnCalcTeilauszahlungen;
                        Teilauszahlungen.Add(Auszahlung);
                    }

                    // These assignments set bounds, date, percentage and amount for the chosen
                    // row, whether that is the existing last row or the one just appended.
                    Teilauszahlungen[iZeile].DatumMin = _auszahlungsdatum;
                    Teilauszahlungen[iZeile].DatumMax = _vertragsende;
                    Teilauszahlungen[iZeile].Datum = auszDatum;
                    Teilauszahlungen[iZeile].Prozent = rest;
                    Teilauszahlungen[iZeile].Betrag = Auszahlungsbetrag / 100.0 * rest;
                }
            }

            _tobusy = false;
        }

        /// <summary>
        /// Handles a row's Recalculate event. A row with zero percent or amount is marked for
        /// deletion, except that the only row is set back to 100 percent and kept. A deleted row's
        /// percentage moves to the next row, or to the previous one when it is the last. The row is
        /// then removed, and RecalcTeilauszahlungen rebalances with the removed row's position as
        /// the edited row.
        /// </summary>
        public void OnCalcTeilauszahlungen(object sender, TeilauszahlungEventArgs eventArgs)
        {
            // Blocks nested runs while one is in progress. The flag is cleared again on every path
            // below, including the catch block.
            if (busy_CalcTeilauszahlungen)
            {
                return;
            }

            try
            {
                if (!(sender is Teilauszahlung r))
                {
                    busy_CalcTeilauszahlungen = false;
                    return;
                }

                busy_CalcTeilauszahlungen = true;
                int aktRow = Teilauszahlungen.IndexOf(r);

                if (r.Prozent.EqualsWithDelta(0) || r.Betrag.EqualsWithDelta(0)) // bei prozent 0.0 löschen
                {
                    eventArgs.Delete = true;
                    // The only remaining row cannot be deleted: it gets its 100 percent back, and
                    // the check that follows returns before any removal.
                    if (Teilauszahlungen.Count == 1) // eine letzte Zeile darf aber nicht gelöscht werden
                    {
                        r.Prozent = 100;
                    }
                }

                if (eventArgs.Delete)
                {
                    if (aktRow == 0 && Teilauszahlungen.Count == 1)
                    {
                        busy_CalcTeilauszahlungen = false;
                        return;
                    }


                    //Verschieben der Prozentzahlen
                    //bei letzter zum oberen
                    //sonst zum nächsten
                    double aProzent = r.Prozent;
                    // Example: for rows 50, 30, 20, deleting row 1 gives 50, 50, and deleting the
                    // last row also gives 50, 50 by adding 20 to the middle row. A row set to 0
                    // hands on nothing, so the total falls short and RecalcTeilauszahlungen fills
                    // the gap: rows 50, 30, 20 with row 1 set to 0 end as 50, 20 and an appended
                    // row of 30 dated like the last row.
                    int iZeile;
                    if (aktRow < Teilauszahlungen.Count - 1)
                    {
                        iZeile = aktRow + 1;
                    }
                    else
                    {
                        iZeile = aktRow - 1;
                    }

                    if (iZeile >= 0 && iZeile < Teilauszahlungen.Count)
                    {
                        Teilauszahlungen[iZeile].Prozent += aProzent;
                    }

                    if (aktRow >= 0 && aktRow < Teilauszahlungen.Count)
                    {
                        Teilauszahlungen.RemoveAt(aktRow);
                    }

                    eventArgs.Delete = false;
                }

                // After a deletion, aktRow points at the row that followed the removed one, or
                // past the end; RecalcTeilauszahlungen clamps that to the last row.
                RecalcTeilauszahlungen(aktRow);
                busy_CalcTeilauszahlungen = false;
            }
            catch (Exception p6)
            {
                busy_CalcTeilauszahlungen = false;
                DefaultLogging.Log(p6);
            }
        }

        #endregion Methods
    }
}
