/*
 * A view model for a building-savings contract (Bausparvertrag) in the wizard. It holds the
 * contract, savings-phase, loan-phase and advance-loan (VoD) inputs, keeps them consistent while
 * the user edits, and rebuilds a savings-phase booking plan after each relevant change. GetValues
 * loads a KreditBauObject into the properties with the _calc gate closed, then opens the gate and
 * runs CalcAnsparphase once; SetValues writes the properties back and rebuilds the object's plans.
 * Setters cascade into CalcEURProz, AdjustDataFromDate, CalcAnsparphase, CalcRate and
 * BuildKonstBSV. The *Tag flags, _busy and _calc stop these cascades from re-entering themselves,
 * and the button commands open dialogs whose results go back through the same setters.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog.Pages;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Rendazo.Utils.Classes.Extensions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Modules.Finanzierung.ViewModel
{
  /// <summary>
  /// Adds the Bauspar-specific state and calculations to BausteinBaseViewModel. Members used here
  /// but not declared in this class, such as Bezeichnung, Tarif, Bank, SelectedVwz and Zinsdetails,
  /// are inherited.
  /// </summary>
  public class BausparvertragViewModel : BausteinBaseViewModel
  {
    #region Felder

    /// <summary>
    /// Master switch for recomputation. While it is false, AdjustDataFromDate returns at once,
    /// CalcAnsparphase returns null, and several advance-loan setters skip change notification. It
    /// starts false, so nothing is recomputed until GetValues has finished loading and sets it to
    /// true.
    /// </summary>
    public bool _calc;
    /// <summary>
    /// Constant monthly payment from BuildKonstBSV: the monthly advance-loan interest plus the
    /// savings rate.
    /// </summary>
    private double _konstanteRate;

    #region Page1

    /// <summary>
    /// Page title text, chosen per contract type in ChangeVisiblity.
    /// </summary>
    private string _headerPage1;

    #endregion

    #region Page2

    /// <summary>
    /// True when the instance serves the assistant. Only in this mode does
    /// FruehesterZuteilungstermin push dates into the loan phase, and only in this mode does
    /// BuildKonstBSV do any work.
    /// </summary>
    private bool isAssi;

    /// <summary>
    /// The default matches the type assigned in the constructor, but that assignment is still
    /// needed because it runs the setter's visibility logic.
    /// </summary>
    private BausparVertragsart _vertragsart = BausparVertragsart.NEUBMA;
    /// <summary>
    /// Visibility of the page-2 inputs. ChangeVisiblity sets them per contract type; the properties
    /// only store the value and notify.
    /// </summary>
    private bool _isAbschlussgebuehrVisible, _isGuthabenVisible, _isSoforteinzahlungVisible, _isSparzinsVisible,
        _isBausparvertragVomVisible, _isAbschlussgebuehrProzentVisible, _isAmVisible, _isZinkonditionVisible, _isKontoGebuehrVisible, _isAbschlussMitfinanziertVisible, _isGebuehrMitfinanziertVisible;

    private double _bausparsumme;
    /// <summary>
    /// Each *Tag flag next to a value marks that a calculation is writing that value. The setter
    /// then stores and notifies but skips its own follow-up calculation. This breaks cycles such as
    /// euro amount to percentage and back to euro amount.
    /// </summary>
    private bool _abschlussgebuehrTag;
    private double _abschlussgebuehr;
    private bool _mindestguthabenTag;
    private double _mindestguthaben;
    private double _soforteinzahlung;
    /// <summary>
    /// Label of the immediate-deposit input; IsAltvertrag switches it between the two fixed texts.
    /// </summary>
    private string _soforteinzahlungLB = "Soforteinzahlung";
    private double _sparzins;
    private bool _bausparvertragVomTag;
    private DateTime _bausparvertragVom;
    private bool _abschlussgebuehrProzentTag;
    private double _abschlussgebuehrProzent;
    private bool _mindestguthabenProzentTag;
    private double _mindestguthabenProzent;
    private double _jaehrlicheKtoGebuehren;
    private double _jaehrlicheKtoGebuehrenKredit;
    private bool _abschlussMitfinanziert;
    private bool _kontoGebuehrenMitfinanziert;
    private bool _isAltvertrag;
    /// <summary>
    /// ErsteRateAm is clamped into the range from _ersteRateAmMin to _ersteRateAmMax. The same
    /// Min/Max/Tag/value pattern repeats for the other date groups below.
    /// </summary>
    private DateTime _ersteRateAmMin;
    private DateTime _ersteRateAmMax;
    private bool _ersteRateAmTag;
    private DateTime _ersteRateAm;
    private double _mtlSparrate;
    private DateTime _endeMin;
    private DateTime _endeMax;
    private bool _endeTag;
    private DateTime _ende;
    private bool _uebersparenErlaubt;
    private int _mindestWartezeit;
    /// <summary>
    /// Immediate financing starts off, so the advance loan is not seeded from the contract values
    /// until the user chooses Ja.
    /// </summary>
    private JaNein _sofortfinanzierung = JaNein.Nein;
    private bool _fruehesterZuteilungsterminTag;
    private DateTime _fruehesterZuteilungstermin;
    private bool _praemienberechtigt;
    private double _nominalzins;

    #endregion

    #region Page3

    private DateTime _zuteilungAmMin;
    private DateTime _zuteilungAmMax;
    private bool _zuteilungAmTag;
    private DateTime _zuteilungAm;
    private double _minTilgPromille;
    private double _tilgungProMonat;
    private double _darlehensgebuehr;
    private double _restschuldversicherung;
    private DateTime _ersteRatezahlungMin;
    private DateTime _ersteRatezahlungMax;
    private bool _ersteRatezahlungTag;
    private DateTime _ersteRatezahlung;
    private DateTime _ersteZinsverrechnungMin;
    private DateTime _ersteZinsverrechnungMax;
    private bool _ersteZinsverrechnungTag;
    private DateTime _ersteZinsverrechnung;
    private double _ratenhoehe;
    private double _guthabenBeiZuteilung;
    private TBuchungsIntervall _zahlungsintervall;
    private TBuchungsArt _zahlungstermin;
    private DateTime _taggenauMin;
    private DateTime _taggenauMax;
    private bool _taggenauTag;
    private DateTime _taggenau;
    private TBuchungsIntervall _verrechnungsintervall;
    private TBuchungsArt _verrechnungstermin;
    private DateTime _verrechnungsterminTaggenauMin;
    private DateTime _verrechnungsterminTaggenauMax;
    private bool _verrechnungsterminTaggenauTag;
    private DateTime _verrechnungsterminTaggenau;

    #endregion

    #region Page4

    private DateTime _laufzeitBisMin;
    private DateTime _laufzeitBisMax;
    private bool _laufzeitBisTag;
    private DateTime _laufzeitBis;
    private double _nominalBetragVod;
    private DateTime _vertragAbDateVoDMin;
    private DateTime _vertragAbDateVoDMax;
    private bool _vertragAbDateVoDTag;
    private DateTime _vertragAbDateVoD;
    private double _nominalzinsVod;
    private double _mtlVorauszinsen;
    private bool _vorausdarlehenVerwenden;
    /// <summary>
    /// Re-entry guard for BuildKonstBSV. Its property writes lead back into CalcAnsparphase, which
    /// calls BuildKonstBSV again; the guard makes that inner call return.
    /// </summary>
    private bool _busy;

    #endregion

    #region Delegates

    public DelegateCommand<object> ZinskonditionenCommand { get; set; }

    public DelegateCommand<object> TilgungProMonatCommand { get; set; }

    public DelegateCommand<object> ZuteilungAmCommand { get; set; }

    public DelegateCommand<object> VorausDetailsCommand { get; set; }

    public DelegateCommand<object> NominalzinsCommand { get; set; }

    public DelegateCommand<object> ZinsfestschreibungBisCommand { get; set; }

    public DelegateCommand<object> ZuteilungMinDateCommand { get; set; }

    #endregion

    #endregion

    /// <summary>
    /// The visibility properties below carry no calculation; they only store the value and raise
    /// change notification.
    /// </summary>
    public bool IsAbschlussgebuehrVisible
    {
      get => _isAbschlussgebuehrVisible;
      set { _isAbschlussgebuehrVisible = value;
        OnPropertyChanged(nameof(IsAbschlussgebuehrVisible));
      }
    }

    public bool IsGuthabenVisible
    {
      get => _isGuthabenVisible;
      set
      {
        _isGuthabenVisible = value;
        OnPropertyChanged(nameof(IsGuthabenVisible));
      }
    }

    public bool IsSoforteinzahlungVisible
    {
      get => _isSoforteinzahlungVisible;
      set
      {
        _isSoforteinzahlungVisible = value;
        OnPropertyChanged(nameof(IsSoforteinzahlungVisible));
      }
    }

    public bool IsSparzinsVisible
    {
      get => _isSparzinsVisible;
      set
      {
        _isSparzinsVisible = value;
        OnPropertyChanged(nameof(IsSparzinsVisible));
      }
    }

    public bool IsBausparvertragVomVisible
    {
      get => _isBausparvertragVomVisible;
      set
      {
        _isBausparvertragVomVisible = value;
        OnPropertyChanged(nameof(IsBausparvertragVomVisible));
      }
    }

    public bool IsAbschlussgebuehrProzentVisible
    {
      get => _isAbschlussgebuehrProzentVisible;
      set
      {
        _isAbschlussgebuehrProzentVisible = value;
        OnPropertyChanged(nameof(IsAbschlussgebuehrProzentVisible));
      }
    }

    public bool IsAmVisible
    {
      get => _isAmVisible;
      set
      {
        _isAmVisible = value;
        OnPropertyChanged(nameof(IsAmVisible));
      }
    }

    public bool IsZinkonditionVisible
    {
      get => _isZinkonditionVisible;
      set
      {
        _isZinkonditionVisible = value;
        OnPropertyChanged(nameof(IsZinkonditionVisible));
      }
    }

    public bool IsKontoGebuehrVisible
    {
      get => _isKontoGebuehrVisible;
      set
      {
        _isKontoGebuehrVisible = value;
        OnPropertyChanged(nameof(IsKontoGebuehrVisible));
      }
    }

    public bool IsAbschlussMitfinanziertVisible
    {
      get => _isAbschlussMitfinanziertVisible;
      set
      {
        _isAbschlussMitfinanziertVisible = value;
        OnPropertyChanged(nameof(IsAbschlussMitfinanziertVisible));
      }
    }

    public bool IsGebuehrMitfinanziertVisible
    {
      get => _isGebuehrMitfinanziertVisible;
      set
      {
        _isGebuehrMitfinanziertVisible = value;
        OnPropertyChanged(nameof(IsGebuehrMitfinanziertVisible));
      }
    }

    #region Constructor

    /// <summary>
    /// _calc is still false throughout construction, so none of the setters called here trigger
    /// AdjustDataFromDate or CalcAnsparphase. isAssi is stored first because setters reached from
    /// here, such as FruehesterZuteilungstermin and BuildKonstBSV, read it.
    /// </summary>
    public BausparvertragViewModel(IUnityContainer container, IBaustein baustein, string bezeichnung, bool isAssistent = false)
      : base(container, baustein)
    {
      isAssi = isAssistent;
      IsTarifVisible = true;
      IsZinszahlungenVisible = false;
      // Zinskonditionen is the only command given a CanExecute handler, and that handler always
      // returns true.
      ZinskonditionenCommand = new DelegateCommand<object>(Zinskonditionen_Execute, Zinskonditionen_CanExecute);
      TilgungProMonatCommand = new DelegateCommand<object>(TilgungProMonat_Execute);
      ZuteilungAmCommand = new DelegateCommand<object>(ZuteilungAm_Execute);
      VorausDetailsCommand = new DelegateCommand<object>(VorausDetails_Execute);
      NominalzinsCommand = new DelegateCommand<object>(Nominalzins_Execute);
      ZinsfestschreibungBisCommand = new DelegateCommand<object>(ZinsfestschreibungBis_Execute);
      ZuteilungMinDateCommand = new DelegateCommand<object>(ZuteilungMinDate_Execute);
      // Gives three date groups a fixed far-future upper bound. Their lower bounds stay at
      // DateTime.MinValue until data sets them, so until then the clamps in those setters cannot
      // bite.
      DateTime maxVal = new DateTime(2500, 1, 1);
      ErsteRateAmMax = maxVal;
      VertragAbDateVoDMax = maxVal;
      LaufzeitBisMax = maxVal;
      // Assigned through the property, although the field already holds NEUBMA, so that
      // ChangeVisiblity fills the page-2 flags and the header.
      Vertragsart = BausparVertragsart.NEUBMA;

      // Runs last and binds KreditBauObject: it reuses the loan of an existing Bauspar or creates
      // a new one.
      Init(baustein, bezeichnung);
    }

    #endregion

    #region Properties

    public IKreditBauObject KreditBauObject { get; set; }

    public BausparVertragsart Vertragsart
    {
      get
      {
        return _vertragsart;
      }
      // Besides storing the type, derives IsAltvertrag (true only for ALTBMA). For
      // Konstantspardarlehen it also aligns ZuteilungAm with LaufzeitBis and turns on the advance
      // loan. The visibility flags are refreshed after these dependent values change, and
      // notification comes last.
      set
      {
        _vertragsart = value;
        if (_vertragsart == BausparVertragsart.ALTBMA)
          IsAltvertrag = true;
        else
          IsAltvertrag = false;
        if(_vertragsart == BausparVertragsart.Konstantspardarlehen)
        {
          ZuteilungAm = LaufzeitBis;
          VorausdarlehenVerwenden = true;
        }
        ChangeVisiblity(_vertragsart);
        OnPropertyChanged(nameof(Vertragsart));
      }
    }

    public double KonstanteRate
    {
      get => _konstanteRate;
      set
      {
        _konstanteRate = value;
        OnPropertyChanged(nameof(KonstanteRate));
      }
    }

    public string HeaderPage1
    {
      get => _headerPage1;
      set
      {
        _headerPage1 = value;
        OnPropertyChanged(nameof(HeaderPage1));
      }
    }

    public double Bausparsumme
    {
      get => _bausparsumme;
      // CalcEURProz("Bausparsumme") recomputes Mindestguthaben and Abschlussgebuehr from their
      // stored percentages. The percentages stay fixed and the euro amounts scale: a sum of 40000
      // at 1.6 % gives a fee of 640.
      set { 
        _bausparsumme = value;
        CalcEURProz("Bausparsumme");
        OnPropertyChanged(nameof(Bausparsumme));
        CalcAnsparphase();
      }
    }

    public double Abschlussgebuehr
    {
      get => _abschlussgebuehr;
      set { 
        _abschlussgebuehr = value;
        OnPropertyChanged(nameof(Abschlussgebuehr));
        // When CalcAbschlussgebuehr writes the fee, the tag is raised and the setter stops here.
        // Without the tag, the percentage would be derived from the euro amount, and the
        // percentage setter would then derive the euro amount again, looping.
        if (_abschlussgebuehrTag) return;
        CalcEURProz("Abschlussgebuehr");
        CalcAnsparphase();
      }
    }

    public double Mindestguthaben
    {
      get => _mindestguthaben;
      set { 
        _mindestguthaben = value;
        // The minimum balance can't exceed the contract sum; for example, 30000 entered against a
        // sum of 25000 is stored as 25000. The clamp comes before notification, so bindings see
        // the clamped value.
        if ( _mindestguthaben > Bausparsumme)
        {
          _mindestguthaben = Bausparsumme;
        }
        OnPropertyChanged(nameof(Mindestguthaben));
        // Set while CalcMindestguthaben is writing the euro value from the percentage, so that the
        // percentage is not recomputed from it.
        if (_mindestguthabenTag) return;
        CalcEURProz("Mindestguthaben");
        CalcAnsparphase();
      }
    }

    public double Soforteinzahlung
    {
      get => _soforteinzahlung;
      set
      {
        _soforteinzahlung = value;
        OnPropertyChanged(nameof(Soforteinzahlung));
        // The immediate deposit is booked on the contract date in CalcAnsparphase, so every change
        // rebuilds the plan.
        CalcAnsparphase();
      }
    }

    public string SoforteinzahlungLB
    {
      get => _soforteinzahlungLB;
      set
      {
        _soforteinzahlungLB = value;
        OnPropertyChanged(nameof(SoforteinzahlungLB));
      }
    }

    public double Sparzins
    {
      get => _sparzins;
      set
      {
        _sparzins = value;
        OnPropertyChanged(nameof(Sparzins));
        CalcAnsparphase();
      }
    }

    public DateTime BausparvertragVom
    {
      get => _bausparvertragVom;
      set
      {
        _bausparvertragVom = value;
        OnPropertyChanged(nameof(BausparvertragVom));
        // A user change re-anchors the dependent dates through AdjustDataFromDate: the first
        // savings rate, the advance-loan start and the minimum dates of the special payments. The
        // plan is rebuilt afterwards.
        if (_bausparvertragVomTag) return;
        AdjustDataFromDate((nameof(BausparvertragVom)));
        CalcAnsparphase();
      }
    }

    public double AbschlussgebuehrProzent
    {
      get => _abschlussgebuehrProzent;
      set { 
        _abschlussgebuehrProzent = value;
        OnPropertyChanged(nameof(AbschlussgebuehrProzent));
        // Raised by CalcAbschlussgebuehrProzent so that the percentage it derives does not rewrite
        // the euro fee.
        if (_abschlussgebuehrProzentTag) return;
        CalcEURProz("AbschlussgebuehrProzent");
        CalcAnsparphase();
      }
    }

    public double MindestguthabenProzent
    {
      get => _mindestguthabenProzent;
      set
      {
        _mindestguthabenProzent = value;
        OnPropertyChanged(nameof(MindestguthabenProzent));
        // Raised by CalcMindestguthabenProzent so that the percentage it derives does not rewrite
        // the euro minimum balance.
        if (_mindestguthabenProzentTag) return;
        CalcEURProz("MindestguthabenProzent");
        CalcAnsparphase();
      }
    }

    public double JaehrlicheKtoGebuehren
    {
      get => _jaehrlicheKtoGebuehren;
      set
      {
        _jaehrlicheKtoGebuehren = value;
        OnPropertyChanged(nameof(JaehrlicheKtoGebuehren));
        // The yearly savings-account fee is booked yearly from the contract date, either as a
        // credit or as a deduction depending on KontoGebuehrenMitfinanziert.
        CalcAnsparphase();
      }
    }

    public double JaehrlicheKtoGebuehrenKredit
    {
      get => _jaehrlicheKtoGebuehrenKredit;
      set
      {
        _jaehrlicheKtoGebuehrenKredit = value;
        // This loan-phase fee is not part of CalcAnsparphase, so it only notifies; it is persisted
        // in SetValues.
        OnPropertyChanged(nameof(JaehrlicheKtoGebuehrenKredit));
      }
    }

    public bool AbschlussMitfinanziert
    {
      get => _abschlussMitfinanziert;
      set
      {
        _abschlussMitfinanziert = value;
        OnPropertyChanged(nameof(AbschlussMitfinanziert));
        // Decides whether CalcAnsparphase books the closing fee as a credit (financed) or deducts
        // it from the account.
        CalcAnsparphase();
      }
    }

    public bool KontoGebuehrenMitfinanziert
    {
      get => _kontoGebuehrenMitfinanziert;
      set
      {
        _kontoGebuehrenMitfinanziert = value;
        OnPropertyChanged(nameof(KontoGebuehrenMitfinanziert));
        CalcAnsparphase();
      }
    }

    public bool IsAltvertrag
    {
      get => _isAltvertrag;
      set
      {
        _isAltvertrag = value;
        // For an existing contract the immediate-deposit input stands for the current balance,
        // hence the label switch. CalcAnsparphase also skips the closing fee for such contracts.
        if (_isAltvertrag)
          SoforteinzahlungLB = "Bausparguthaben";
        else
          SoforteinzahlungLB = "Soforteinzahlung";
        OnPropertyChanged(nameof(IsAltvertrag));
        CalcAnsparphase();
      }
    }

    public DateTime ErsteRateAmMin
    {
      get => _ersteRateAmMin;
      set
      {
        // An unchanged value returns without work. If the current date falls below the new
        // minimum, it is pulled up through the ErsteRateAm setter so that clamping, notification
        // and recalculation all run.
        if (_ersteRateAmMin == value) return;
        _ersteRateAmMin = value;
        if (_ersteRateAm < _ersteRateAmMin)
        {
          ErsteRateAm = _ersteRateAmMin;
        }
      }
    }

    public DateTime ErsteRateAmMax
    {
      get => _ersteRateAmMax;
      set
      {
        // The mirror image of the minimum setter: a current date beyond the new maximum is pulled
        // down through the full setter.
        if (_ersteRateAmMax == value) return;
        _ersteRateAmMax = value;
        if (_ersteRateAm > _ersteRateAmMax)
        {
          ErsteRateAm = _ersteRateAmMax;
        }
      }
    }

    public DateTime ErsteRateAm
    {
      get => _ersteRateAm;
      set
      {
        // Clamped into both bounds before notification. For example, with a minimum of 1 Mar and a
        // maximum of 1 Jan 2500, a value of 15 Feb is stored as 1 Mar.
        _ersteRateAm = value;
        if (_ersteRateAm < _ersteRateAmMin)
        {
          _ersteRateAm = _ersteRateAmMin;
        }
        if (_ersteRateAm > _ersteRateAmMax)
        {
          _ersteRateAm = _ersteRateAmMax;
        }
        OnPropertyChanged(nameof(ErsteRateAm));
        // Raised by AdjustDataFromDate while it moves the first rate to the contract date, because
        // the caller rebuilds the plan itself.
        if(_ersteRateAmTag) return;
        CalcAnsparphase();
      }
    }

    public double MtlSparrate
    {
      get => _mtlSparrate;
      set
      {
        _mtlSparrate = value;
        OnPropertyChanged(nameof(MtlSparrate));
        // The monthly savings rate drives the RATE booking count and the date the minimum balance
        // is reached, so every change rebuilds the plan.
        CalcAnsparphase();
      }
    }

    public DateTime EndeMin
    {
      get => _endeMin;
      set
      {
        // Lifting the minimum pulls Ende up through its setter. CalcAnsparphase sets EndeMin to
        // the minimum-balance date.
        if (_endeMin == value) return;
        _endeMin = value;
        if (_ende < _endeMin)
        {
          Ende = _endeMin;
        }
      }
    }

    public DateTime EndeMax
    {
      get => _endeMax;
      set
      {
        // Lowering the maximum pulls Ende down through its setter.
        if (_endeMax == value) return;
        _endeMax = value;
        if (_ende > _endeMax)
        {
          Ende = _endeMax;
        }
      }
    }

    public DateTime Ende
    {
      get => _ende;
      set
      {
        // Ende is clamped only from below. The result becomes ZuteilungAmMin, which can push
        // ZuteilungAm forward, so the allocation date never precedes the end of saving.
        _ende = value;
        if (_ende < _endeMin)
        {
          _ende = _endeMin;
        }
        ZuteilungAmMin = _ende;
        OnPropertyChanged(nameof(Ende));
        // CalcAnsparphase raises _endeTag while it writes Ende, so that write does not start
        // another CalcAnsparphase.
        if (_endeTag) return;
        CalcAnsparphase();
      }
    }

    public bool UebersparenErlaubt
    {
      get => _uebersparenErlaubt;
      set
      {
        _uebersparenErlaubt = value;
        OnPropertyChanged(nameof(UebersparenErlaubt));
        // While this is false, CalcAnsparphase pins Ende to the date the minimum balance is
        // reached; while it is true, a later Ende is kept. The value is persisted as EndeDateFest.
        CalcAnsparphase();
      }
    }

    public int MindestWartezeit
    {
      get => _mindestWartezeit;
      set
      {
        _mindestWartezeit = value;
        OnPropertyChanged(nameof(MindestWartezeit));
        // Counted in months of 30 integer-date units when CalcAnsparphase and GetValues derive
        // FruehesterZuteilungstermin.
        CalcAnsparphase();
      }
    }

    public DateTime FruehesterZuteilungstermin
    {
      get => _fruehesterZuteilungstermin;
      set
      {
        _fruehesterZuteilungstermin = value;
        OnPropertyChanged(nameof(FruehesterZuteilungstermin));
        // Outside the assistant the value is only stored. In the assistant, the allocation date,
        // first loan rate and first interest settlement all move to this date. Their tags are
        // raised so that their setters skip AdjustDataFromDate. ZuteilungAm is left alone when its
        // own update is already in progress (_zuteilungAmTag), which happens when CalcAnsparphase
        // reaches this setter from inside the ZuteilungAm setter.
        if (_fruehesterZuteilungsterminTag) return;
        if (isAssi)
        {
          _ersteRatezahlungTag = true;
          _ersteZinsverrechnungTag = true;
          if (!_zuteilungAmTag)
          {
            _zuteilungAmTag = true;
            ZuteilungAm = _fruehesterZuteilungstermin;
            AdjustDataFromDate((nameof(ZuteilungAm)));
            _zuteilungAmTag = false;
          }
          ErsteRatezahlung = _fruehesterZuteilungstermin;
          ErsteZinsverrechnung = _fruehesterZuteilungstermin;
          _ersteRatezahlungTag = false;
          _ersteZinsverrechnungTag = false;
        }
      }
    }

    /// <summary>
    /// Special payments of the savings phase, booked as extra RATE entries in CalcAnsparphase.
    /// GetValues creates the collection, and CalcAnsparphase iterates it directly.
    /// </summary>
    public ObservableCollection<Sondertilgung> SonderZahlungen { get; set; }

    /// <summary>
    /// Special repayments of the loan phase; they are stored and written back by SetValues but not
    /// booked by CalcAnsparphase.
    /// </summary>
    public ObservableCollection<Sondertilgung> SonderTilgungen { get; set; }

    /// <summary>
    /// Housing-premium payments per year. They are booked only while Praemienberechtigt is true and
    /// are written back only under the same condition.
    /// </summary>
    public ObservableCollection<Foerderzahlung> Foerderungen { get; set; }

    public bool Praemienberechtigt
    {
      get => _praemienberechtigt;
      set
      {
        _praemienberechtigt = value;
        OnPropertyChanged(nameof(Praemienberechtigt));
        CalcAnsparphase();
      }
    }

    public double Nominalzins
    {
      get => _nominalzins;
      set
      {
        _nominalzins = value;
        OnPropertyChanged(nameof(Nominalzins));
        // The loan rate changes the loan-phase payment only, so CalcRate runs instead of
        // CalcAnsparphase.
        CalcRate();
      }
    }

    public DateTime ZuteilungAmMin
    {
      get => _zuteilungAmMin;
      set
      {
        // Raised by the Ende setter. A current allocation date below the new minimum is pulled up
        // through the full ZuteilungAm setter.
        if (_zuteilungAmMin == value) return;
        _zuteilungAmMin = value;
        if (_zuteilungAm < _zuteilungAmMin)
        {
          ZuteilungAm = _zuteilungAmMin;
        }
      }
    }

    public DateTime ZuteilungAmMax
    {
      get => _zuteilungAmMax;
      set
      {
        if (_zuteilungAmMax == value) return;
        _zuteilungAmMax = value;
        if (_zuteilungAm > _zuteilungAmMax)
        {
          ZuteilungAm = _zuteilungAmMax;
        }
      }
    }

    public DateTime ZuteilungAm
    {
      get => _zuteilungAm;
      set
      {
        // Clamped only from below, by ZuteilungAmMin (the end of saving). A user change snaps the
        // first rate and first interest settlement dates, then rebuilds the plan with
        // _zuteilungAmTag raised. The tag stops FruehesterZuteilungstermin, and CalcAnsparphase's
        // own lifting of ZuteilungAm to the minimum-balance date, from recursing back into this
        // setter.
        _zuteilungAm = value;
        if (_zuteilungAm < _zuteilungAmMin)
        {
          _zuteilungAm = _zuteilungAmMin;
        }
        OnPropertyChanged(nameof(ZuteilungAm));
        if(_zuteilungAmTag) return;
        AdjustDataFromDate(nameof(ZuteilungAm));
        _zuteilungAmTag = true;
        CalcAnsparphase();
        _zuteilungAmTag = false;
      }
    }

    public double MinTilgPromille
    {
      get => _minTilgPromille;
      set
      {
        _minTilgPromille = value;
        // A higher minimum lifts the repayment rate through its setter. For example, if the
        // minimum becomes 2 while TilgungProMonat is 1.5, TilgungProMonat becomes 2.
        if (_minTilgPromille > _tilgungProMonat)
        {
          TilgungProMonat = _minTilgPromille;
        }
        OnPropertyChanged(nameof(MinTilgPromille));
      }
    }

    public double TilgungProMonat
    {
      get => _tilgungProMonat;
      set
      {
        // Clamped up to MinTilgPromille; CalcRate then recomputes Ratenhoehe and writes
        // MinTilgPromille again. If the new minimum is higher still, the MinTilgPromille setter
        // lifts this value once more, and then the pair settles.
        _tilgungProMonat = value;
        if (_minTilgPromille > _tilgungProMonat)
        {
          _tilgungProMonat = _minTilgPromille;
        }
        CalcRate();
        OnPropertyChanged(nameof(TilgungProMonat));
      }
    }

    public double Darlehensgebuehr
    {
      get => _darlehensgebuehr;
      set
      {
        _darlehensgebuehr = value;
        OnPropertyChanged(nameof(Darlehensgebuehr));
      }
    }

    public double Restschuldversicherung
    {
      get => _restschuldversicherung;
      set
      {
        _restschuldversicherung = value;
        OnPropertyChanged(nameof(Restschuldversicherung));
      }
    }

    public DateTime ErsteRatezahlungMin
    {
      get => _ersteRatezahlungMin;
      set
      {
        if (_ersteRatezahlungMin == value) return;
        _ersteRatezahlungMin = value;
        if (_ersteRatezahlung < _ersteRatezahlungMin)
        {
          // A first rate date below the new minimum is moved up through the full setter, so it is
          // snapped as well.
          ErsteRatezahlung = _ersteRatezahlungMin;
        }
      }
    }

    public DateTime ErsteRatezahlungMax
    {
      get => _ersteRatezahlungMax;
      set
      {
        if (_ersteRatezahlungMax == value) return;
        _ersteRatezahlungMax = value;
        if (_ersteRatezahlung > _ersteRatezahlungMax)
        {
          ErsteRatezahlung = _ersteRatezahlungMax;
        }
      }
    }

    public DateTime ErsteRatezahlung
    {
      get => _ersteRatezahlung;
      set
      {
        // Clamped only from below. A user change runs AdjustDataFromDate, which snaps the date to
        // the payment schedule given by Zahlungstermin and Zahlungsintervall. The tag is raised
        // whenever AdjustDataFromDate itself writes this value.
        _ersteRatezahlung = value;
        if (_ersteRatezahlung < _ersteRatezahlungMin)
        {
          _ersteRatezahlung = _ersteRatezahlungMin;
        }
        OnPropertyChanged(nameof(ErsteRatezahlung));
        if (_ersteRatezahlungTag) return;
        AdjustDataFromDate((nameof(ErsteRatezahlung)));
      }
    }

    public DateTime ErsteZinsverrechnungMin
    {
      get => _ersteZinsverrechnungMin;
      set
      {
        if (_ersteZinsverrechnungMin == value) return;
        _ersteZinsverrechnungMin = value;
        if (_ersteZinsverrechnung < _ersteZinsverrechnungMin)
        {
          // Same as the first rate: a date below the new minimum is moved up through the full
          // setter.
          ErsteZinsverrechnung = _ersteZinsverrechnungMin;
        }
      }
    }

    public DateTime ErsteZinsverrechnungMax
    {
      get => _ersteZinsverrechnungMax;
      set
      {
        if (_ersteZinsverrechnungMax == value) return;
        _ersteZinsverrechnungMax = value;
        if (_ersteZinsverrechnung > _ersteZinsverrechnungMax)
        {
          ErsteZinsverrechnung = _ersteZinsverrechnungMax;
        }
      }
    }

    public DateTime ErsteZinsverrechnung
    {
      get => _ersteZinsverrechnung;
      set
      {
        // Clamped only from below. A user change is snapped to the settlement schedule; the tag
        // stops AdjustDataFromDate's own write from re-entering it.
        _ersteZinsverrechnung = value;
        if (_ersteZinsverrechnung < _ersteZinsverrechnungMin)
        {
          _ersteZinsverrechnung = _ersteZinsverrechnungMin;
        }
        OnPropertyChanged(nameof(ErsteZinsverrechnung));
        if (_ersteZinsverrechnungTag) return;
        AdjustDataFromDate((nameof(ErsteZinsverrechnung)));
      }
    }

    public double Ratenhoehe
    {
      get => _ratenhoehe;
      set
      {
        _ratenhoehe = value;
        OnPropertyChanged(nameof(Ratenhoehe));
      }
    }

    public double GuthabenBeiZuteilung
    {
      get => _guthabenBeiZuteilung;
      set
      {
        _guthabenBeiZuteilung = value;
        OnPropertyChanged(nameof(GuthabenBeiZuteilung));
      }
    }

    public TBuchungsIntervall Zahlungsintervall
    {
      get => _zahlungsintervall;
      set
      {
        _zahlungsintervall = value;
        OnPropertyChanged(nameof(Zahlungsintervall));
        // A changed payment interval changes both the minimum and the snapped value of the first
        // rate and interest dates, so AdjustDataFromDate runs that branch.
        AdjustDataFromDate(nameof(Zahlungsintervall));
      }
    }

    public TBuchungsArt Zahlungstermin
    {
      get => _zahlungstermin;
      set
      {
        _zahlungstermin = value;
        OnPropertyChanged(nameof(Zahlungstermin));
        // A changed payment timing changes both the minimum and the snapped value of the first
        // rate and interest dates, so AdjustDataFromDate runs that branch.
        AdjustDataFromDate(nameof(Zahlungstermin));
      }
    }

    public DateTime TaggenauMin
    {
      get => _taggenauMin;
      set
      {
        if (_taggenauMin == value) return;
        _taggenauMin = value;
        // These bounds compare against _taggenau, while the getter reports ErsteRatezahlung;
        // raising the minimum forwards through the Taggenau setter.
        if (_taggenau < _taggenauMin)
        {
          Taggenau = _taggenauMin;
        }
      }
    }

    public DateTime TaggenauMax
    {
      get => _taggenauMax;
      set
      {
        if (_taggenauMax == value) return;
        _taggenauMax = value;
        if (_taggenau > _taggenauMax)
        {
          Taggenau = _taggenauMax;
        }
      }
    }

    public DateTime Taggenau
    {
      // The getter reads the first-payment field rather than _taggenau, so the day-exact picker
      // always shows ErsteRatezahlung. The setter forwards the chosen date to ErsteRatezahlung,
      // which clamps and snaps it.
      get => _ersteRatezahlung;
      set
      {
        _taggenau = value;
        ErsteRatezahlung = _taggenau;
        OnPropertyChanged(nameof(Taggenau));
      }
    }

    public TBuchungsIntervall Verrechnungsintervall
    {
      get => _verrechnungsintervall;
      set
      {
        _verrechnungsintervall = value;
        OnPropertyChanged(nameof(Verrechnungsintervall));
        // Only the interest-settlement dates depend on this interval, so AdjustDataFromDate takes
        // its interest-only branch.
        AdjustDataFromDate(nameof(Verrechnungsintervall));
      }
    }

    public TBuchungsArt Verrechnungstermin
    {
      get => _verrechnungstermin;
      set
      {
        _verrechnungstermin = value;
        OnPropertyChanged(nameof(Verrechnungstermin));
        // Only the interest-settlement dates depend on this timing, so AdjustDataFromDate takes
        // its interest-only branch.
        AdjustDataFromDate(nameof(Verrechnungstermin));
      }
    }

    public DateTime VerrechnungsterminTaggenauMin
    {
      get => _verrechnungsterminTaggenauMin;
      set
      {
        if (_verrechnungsterminTaggenauMin == value) return;
        _verrechnungsterminTaggenauMin = value;
        if (_verrechnungsterminTaggenau < _verrechnungsterminTaggenauMin)
        {
          VerrechnungsterminTaggenau = _verrechnungsterminTaggenauMin;
        }
      }
    }

    public DateTime VerrechnungsterminTaggenauMax
    {
      get => _verrechnungsterminTaggenauMax;
      set
      {
        if (_verrechnungsterminTaggenauMax == value) return;
        _verrechnungsterminTaggenauMax = value;
        if (_verrechnungsterminTaggenau > _verrechnungsterminTaggenauMax)
        {
          VerrechnungsterminTaggenau = _verrechnungsterminTaggenauMax;
        }
      }
    }

    public DateTime VerrechnungsterminTaggenau
    {
      // Works like Taggenau for interest settlement: the getter reports ErsteZinsverrechnung, and
      // the setter forwards the value to it for clamping and snapping.
      get => _ersteZinsverrechnung;
      set
      {
        _verrechnungsterminTaggenau = value;
        ErsteZinsverrechnung = _verrechnungsterminTaggenau;
        OnPropertyChanged(nameof(VerrechnungsterminTaggenau));
      }
    }

    public JaNein Sofortfinanzierung
    {
      get => _sofortfinanzierung;
      set
      {
        _sofortfinanzierung = value;
        // Closes the gate while the advance loan is seeded, so the VoD setters skip their
        // notifications and VorausdarlehenVerwenden does not seed a second time. The values are
        // therefore copied explicitly here. The gate is set back to true afterwards.
        _calc = false;
        if (value == JaNein.Ja)
        {
          VorausdarlehenVerwenden = true;
          // With Ja, the advance loan covers the full contract sum, starts on the contract date,
          // carries the contract loan rate, and runs until the allocation date.
          NominalBetragVod = Bausparsumme;
          VertragAbDateVoD = BausparvertragVom;
          NominalzinsVod = Nominalzins;
          LaufzeitBis = ZuteilungAm;
        }
        else
        {
          VorausdarlehenVerwenden = false;
        }
        _calc = true;
        OnPropertyChanged(nameof(Sofortfinanzierung));
      }
    }

    public DateTime LaufzeitBisMin
    {
      get => _laufzeitBisMin;
      set
      {
        // A current end date below the new minimum is pulled up through the full setter, which
        // also rebuilds the constant-model values.
        if (_laufzeitBisMin == value) return;
        _laufzeitBisMin = value;
        if (_laufzeitBis < _laufzeitBisMin)
        {
          LaufzeitBis = _laufzeitBisMin;
        }
      }
    }

    public DateTime LaufzeitBisMax
    {
      get => _laufzeitBisMax;
      set
      {
        // A current end date beyond the new maximum is pulled down through the full setter.
        if (_laufzeitBisMax == value) return;
        _laufzeitBisMax = value;
        if (_laufzeitBis > _laufzeitBisMax)
        {
          LaufzeitBis = _laufzeitBisMax;
        }
      }
    }

    public DateTime LaufzeitBis
    {
      get => _laufzeitBis;
      set
      {
        // Clamped into both bounds. Notification is raised only while _calc is open; BuildKonstBSV
        // runs in any case and does its own assistant and contract-type checks.
        _laufzeitBis = value;
        if (_laufzeitBis < _laufzeitBisMin)
        {
          _laufzeitBis = _laufzeitBisMin;
        }
        if (_laufzeitBis > _laufzeitBisMax)
        {
          _laufzeitBis = _laufzeitBisMax;
        }
        if (_calc) OnPropertyChanged(nameof(LaufzeitBis));
        if (_laufzeitBisTag) return;
        BuildKonstBSV();
      }
    }

    public double NominalBetragVod
    {
      get => _nominalBetragVod;
      set
      {
        _nominalBetragVod = value;
        // Suppressed while _calc is closed so that batch updates such as Sofortfinanzierung and
        // VorausDetails_Execute do not notify for every field.
        if (_calc) OnPropertyChanged((nameof(NominalBetragVod)));
      }
    }

    public DateTime VertragAbDateVoDMin
    {
      get => _vertragAbDateVoDMin;
      set
      {
        if (_vertragAbDateVoDMin == value) return;
        _vertragAbDateVoDMin = value;
        if (_vertragAbDateVoD < _vertragAbDateVoDMin)
        {
          VertragAbDateVoD = _vertragAbDateVoDMin;
        }
      }
    }

    public DateTime VertragAbDateVoDMax
    {
      get => _vertragAbDateVoDMax;
      set
      {
        if (_vertragAbDateVoDMax == value) return;
        _vertragAbDateVoDMax = value;
        if (_vertragAbDateVoD > _vertragAbDateVoDMax)
        {
          VertragAbDateVoD = _vertragAbDateVoDMax;
        }
      }
    }

    public DateTime VertragAbDateVoD
    {
      get => _vertragAbDateVoD;
      set
      {
        _vertragAbDateVoD = value;
        if (_vertragAbDateVoD < _vertragAbDateVoDMin)
        {
          _vertragAbDateVoD = _vertragAbDateVoDMin;
        }
        if (_vertragAbDateVoD > _vertragAbDateVoDMax)
        {
          _vertragAbDateVoD = _vertragAbDateVoDMax;
        }
        // Notification is suppressed while _calc is closed, matching the other advance-loan
        // setters.
        if (_calc) OnPropertyChanged(nameof(VertragAbDateVoD));
      }
    }

    public double NominalzinsVod
    {
      get => _nominalzinsVod;
      set
      {
        _nominalzinsVod = value;
        // The advance-loan rate feeds the constant-model payment, so BuildKonstBSV recomputes it.
        if (_calc) OnPropertyChanged((nameof(NominalzinsVod)));
        BuildKonstBSV();
      }
    }

    public double MtlVorauszinsen
    {
      get => _mtlVorauszinsen;
      set
      {
        _mtlVorauszinsen = value;
        // Written by BuildKonstBSV as the monthly interest on the full contract sum at
        // NominalzinsVod.
        OnPropertyChanged(nameof(MtlVorauszinsen));
      }
    }

    public bool VorausdarlehenVerwenden
    {
      get => _vorausdarlehenVerwenden;
      set
      {
        _vorausdarlehenVerwenden = value;
        // Turning the advance loan on with the gate open seeds it from the contract: the amount,
        // start date, rate, and an end date equal to the allocation date. Turning it off keeps the
        // last VoD values.
        if (_vorausdarlehenVerwenden && _calc)
        {
          NominalBetragVod = Bausparsumme;
          VertragAbDateVoD = BausparvertragVom;
          NominalzinsVod = Nominalzins;
          LaufzeitBis = ZuteilungAm;
        }
        if (_calc)
          OnPropertyChanged(nameof(VorausdarlehenVerwenden));
      }
    }

    #endregion

    /// <summary>
    /// Sets every visibility flag and the header for the three handled contract types; any other
    /// value leaves them unchanged. NEUBMA and Konstantspardarlehen differ here only in the
    /// account-fee flag and the header. ALTBMA swaps the closing-fee inputs for balance,
    /// savings-interest and date inputs.
    /// </summary>
    private void ChangeVisiblity(BausparVertragsart vertragsart)
    {
      switch (vertragsart)
      {

        case BausparVertragsart.NEUBMA:
          IsAbschlussgebuehrVisible = true;
          IsGuthabenVisible = false;
          IsSparzinsVisible = false;
          IsSoforteinzahlungVisible = true;
          IsBausparvertragVomVisible = true;
          IsAbschlussgebuehrProzentVisible = true;
          IsAmVisible = false;
          IsZinkonditionVisible = false;
          IsKontoGebuehrVisible = false;
          IsAbschlussMitfinanziertVisible = true;
          IsKontoGebuehrVisible = false;
          HeaderPage1 = "Vertragsangaben für einen neuen BSV";
          break;
        case BausparVertragsart.ALTBMA:
          IsAbschlussgebuehrVisible = false;
          IsGuthabenVisible = true;
          IsSparzinsVisible = true;
          IsSoforteinzahlungVisible = false;
          IsBausparvertragVomVisible = false;
          IsAbschlussgebuehrProzentVisible = false;
          IsAmVisible = true;
          IsZinkonditionVisible = false;
          IsKontoGebuehrVisible = false;
          IsAbschlussMitfinanziertVisible = false;
          IsKontoGebuehrVisible = false;
          HeaderPage1 = "Vertragsangaben eines vorhandenen BSV";
          break;
        case BausparVertragsart.Konstantspardarlehen:
          IsAbschlussgebuehrVisible = true;
          IsGuthabenVisible = false;
          IsSparzinsVisible = false;
          IsSoforteinzahlungVisible = true;
          IsBausparvertragVomVisible = true;
          IsAbschlussgebuehrProzentVisible = true;
          IsAmVisible = false;
          IsZinkonditionVisible = false;
          IsKontoGebuehrVisible = true;
          IsAbschlussMitfinanziertVisible = true;
          IsKontoGebuehrVisible = true;
          HeaderPage1 = "Vertragsangaben für ein Konstant-Modell";
          break;
          
      }
    }

    /// <summary>
    /// The base class uses this fixed XML file name for this building block.
    /// </summary>
    public override string FileName => "BausparHilfe.xml";

    public override void Init(IBaustein baustein, string bezeichnung)
    {
      // A Bauspar building block brings its own loan object and takes its title from it. Any other
      // block starts with a fresh KreditBauObject named after the passed title.
      if (!(baustein is Bauspar item))
      {
        KreditBauObject = new KreditBauObject(bezeichnung);
        Bezeichnung = bezeichnung;
      }
      else
      {
        KreditBauObject = item.BSVKredit;
        Bezeichnung = KreditBauObject.Bezeichnung;
      }
      // Limits the title length for the base class.
      BezeichnungMaxLength = 100;
    }

    public override void SetKreditObject()
    {
      // Writes the edited loan object back only when the block is a Bauspar; for other blocks this
      // does nothing.
      var BSVItem = Baustein as Bauspar;
      if (BSVItem != null)
      {
        BSVItem.BSVKredit = KreditBauObject;
      }
    }

    public override bool CheckMoveToNextPage(Page wizardPage)
    {
      // Each page gates the next step on its key input: a positive contract sum, a positive
      // savings rate, or both constant-model rates positive. Every other page allows moving on.
      if (wizardPage is BausparVertragsangabenPage)
        return Bausparsumme > 0;
      if (wizardPage is BausparSparphasePage)
        return MtlSparrate > 0;
      if (wizardPage is BausparKonstantModellPage)
        return NominalzinsVod > 0 && Sparzins > 0;
      return true;
    }

    /// <summary>
    /// Berechnung der Sparphase
    /// </summary>
    /// <remarks name="02.04.19">31.03.2019 hinzufügen einer Sondereinzahlung wurde in die gleiche Methode OnCalcSondertilgung
    /// gemeldet. Daher erweitert um die Unterscheidung zwischen SonderZahlung und Sondertilgung.
    /// 22.11.20 bei Altverträgen entfallen die Abschlussgebühren</remarks>
    public void OnCalcSparSondereinzahlungen(object sender, SondertilgungEventArgs eventArgs)
    {
      // Only delete notifications are handled: the entry is removed from SonderZahlungen and the
      // savings plan is rebuilt. Other events from a Sondertilgung are ignored here.
      if (!(sender is Sondertilgung s)) return;
      if (eventArgs != null && eventArgs.Delete)
      {
        var j = SonderZahlungen.IndexOf(s);
        SonderZahlungen.RemoveAt(j);
        CalcAnsparphase();
      }
    }

    /// <summary>
    /// Berechnung der Tilgungsphase. SondertilgungBSV sind nur festlegbar, wenn die Bewegung die Nominalzins festschreibung nicht überschreitet.
    /// Diese werden über das Vordarlehen bzw. die jeweiligen Hypobausteine verwaltet
    /// </summary>
    /// <remarks>31.03.2019 hinzufügen einer Sondereinzahlung wurde in die gleiche Methode OnCalcSondertilgung
    /// gemeldet. Daher erweitert um die Unterscheidung zwischen SonderZahlung und Sondertilgung</remarks>
    public void OnCalcSondertilgungen(object sender, SondertilgungEventArgs eventArgs)
    {
      // Removes a deleted loan-phase special repayment. No plan is rebuilt, because
      // CalcAnsparphase does not book these entries.
      if (!(sender is Sondertilgung s)) return;
      if (eventArgs != null && eventArgs.Delete)
      {
        var i = SonderTilgungen.IndexOf(s);
        SonderTilgungen.RemoveAt(i);
      }
    }

    /// <summary>
    /// Adds up the special payments in alist that fall on or before endDate. For each entry it
    /// finds the last occurrence, steps back one repetition at a time while that occurrence lies
    /// after endDate, and counts the remaining repetitions times the amount.
    /// </summary>
    public double CalcSonderzahlung(TSonderZahlungList alist, DateTime endDate)
    {
      double _result = 0;
      int y = 0, m = 0, d = 0;

      DateTime _date;
      double zahlung = 0;
      int _wiederholung = 0, _intervall = 0;

      // A null list yields 0; an empty list also yields 0 because the loop never runs.
      if (alist == null) return _result;

      foreach (TSonderZahlung item in alist)
      {
        _wiederholung = item.Anzahl;
        zahlung = item.Betrag;
        _date = item.Beginn;
        y = _date.Year;
        m = _date.Month;
        d = _date.Day;
        // Months between repetitions. Monat14Tage is counted as 2, and any unlisted interval falls
        // back to 1.
        switch (item.Periode)
        {
          case TBuchungsIntervall.Monatlich:
            _intervall = 1;
            break;
          case TBuchungsIntervall.Monat14Tage:
            _intervall = 2;
            break;
          case TBuchungsIntervall.Quartal:
            _intervall = 3;
            break;
          case TBuchungsIntervall.HalbJaehrlich:
            _intervall = 6;
            break;
          case TBuchungsIntervall.Jaehrlich:
            _intervall = 12;
            break;
          default:
            _intervall = 1;
            break;
        }
        // Months past 12 are passed straight to EncodeDatum, so it must roll them into later
        // years. For example, start 15 May with 5 quarterly repeats gives month 5 + 12 = 17.
        _date = FinanzUtils.EncodeDatum(y, m + Math.Max(_wiederholung - 1, 0) * _intervall, d);
        // For example, 3 monthly repetitions from 10 Jan with endDate 20 Feb: the last occurrence
        // is month 1 + 2 = 10 Mar, which is too late, so the count drops to 2 and the date becomes
        // 10 Feb. The loop stops, adding 2 × Betrag. If even the start lies after endDate, the
        // count reaches 0 and nothing is added.
        while (_date > endDate && _wiederholung > 0)
        {
          _wiederholung--;
          _date = FinanzUtils.EncodeDatum(y, m + Math.Max(_wiederholung - 1, 0) * _intervall, d);
        }
        // Entries with a zero or negative amount contribute nothing.
        if (_wiederholung > 0 && zahlung > 0)
        {
          _result += _wiederholung * zahlung;
        }
      }
      return _result;
    }

    #region EUR/PROZ

    private void CalcAbschlussgebuehr()
    {
      // Derives the euro fee from the percentage, for example 40000 × 1.6 / 100 = 640. The tag
      // keeps the fee setter from recomputing the percentage from it.
      _abschlussgebuehrTag = true;
      Abschlussgebuehr = Bausparsumme * AbschlussgebuehrProzent / 100;
      _abschlussgebuehrTag = false;
    }

    private void CalcAbschlussgebuehrProzent()
    {
      _abschlussgebuehrProzentTag = true;
      // A zero or negative sum sets the percentage to 0 instead of dividing by it.
      if (Bausparsumme > 0)
      {
        AbschlussgebuehrProzent = Abschlussgebuehr * 100 / Bausparsumme;
      }
      else
      {
        AbschlussgebuehrProzent = 0;
      }
      _abschlussgebuehrProzentTag = false;
    }

    /// <summary>
    /// Festlegen absolute Mindestguthaben
    /// </summary>
    private void CalcMindestguthaben()
    {
      // The tag keeps the Mindestguthaben setter from deriving the percentage back from this
      // value. That setter still clamps the result to Bausparsumme.
      _mindestguthabenTag = true;
      Mindestguthaben = Bausparsumme * MindestguthabenProzent / 100;
      _mindestguthabenTag = false;
    }

    /// <summary>
    /// Festlegen Prozentuale Mindestguthaben
    /// </summary>
    private void CalcMindestguthabenProzent()
    {
      _mindestguthabenProzentTag = true;
      // For example, 10000 of 25000 gives 40 %. A sum of zero or less gives 0.
      if (Bausparsumme > 0)
      {
        MindestguthabenProzent = Mindestguthaben * 100 / Bausparsumme;
      }
      else
      {
        MindestguthabenProzent = 0;
      }
      _mindestguthabenProzentTag = false;
    }

    /// <summary>
    /// aktuelle Vertragsart ist irrelevant. Das gilt auch für den Assistenten
    /// </summary>
    /// <param name="name"></param>
    public void CalcEURProz(string name)
    {
      // wenn % geändert wird dann EUR neu rechnen
      // wenn € geändert wird, dann % neu rechnen
      if (name == "AbschlussgebuehrProzent")
        CalcAbschlussgebuehr();

      // Each name leads to the opposite unit being recomputed; names not handled here do nothing.
      if (name == "Abschlussgebuehr")
        CalcAbschlussgebuehrProzent();

      // A sum change keeps both percentages and recomputes both euro amounts.
      if (name == "Bausparsumme")
      {
        CalcMindestguthaben();
        CalcAbschlussgebuehr();
      }

      if (name == "MindestguthabenProzent")
        CalcMindestguthaben();

      if (name == "Mindestguthaben")
        CalcMindestguthabenProzent();
    }
    #endregion

    #region CalcRate

    /// <summary>
    /// Computes the monthly loan payment and the lowest repayment rate that still covers interest.
    /// For example, a sum of 50000 at 2.4 % gives interest of 50000 × 2.4 / 1200 = 100. At 5 per
    /// mille, the payment is 50000 / 1000 × 5 = 250, and MinTilgPromille becomes 100 × 1000 / 50000
    /// = 2.
    /// </summary>
    public void CalcRate()
    {
      double _zinsen = 0;
      double _mtlTilgung = 0;
      double _restSchuld;
      _restSchuld = Bausparsumme;
      _zinsen = _restSchuld * Nominalzins / 1200;
      _mtlTilgung = _restSchuld / 1000 * TilgungProMonat;
      // A payment below the monthly interest is lifted to the interest, so the debt never grows.
      // For example, 1.5 per mille gives 75, which is raised to 100.
      if (_mtlTilgung < _zinsen)
      {
        _mtlTilgung = _zinsen;
      }
      Ratenhoehe = _mtlTilgung;
      // A zero sum gives a minimum of 0 rather than a division by zero.
      if (_restSchuld > 0)
      {
        MinTilgPromille = _zinsen * 1000 / _restSchuld;
      }
      else
      {
        MinTilgPromille = 0;
      }
    }
    #endregion

    #region Adjust DataFromDate

    /// <summary>
    /// Re-snaps dependent dates after the named input changed. sender is compared with the nameof
    /// strings used by the setters, so renaming a property without updating these comparisons
    /// silently turns off its branch.
    /// </summary>
    private void AdjustDataFromDate(string sender)
    {
      if(!_calc) return;
      if (sender == "ZuteilungAm" || sender == "Zahlungstermin" || sender == "Zahlungsintervall")
      {
        // Both tags are raised so that the writes below don't call back into this method through
        // the ErsteRatezahlung and ErsteZinsverrechnung setters. The minimum is set first so that
        // the value written next is clamped against the new minimum.
        _ersteRatezahlungTag = true;
        _ersteZinsverrechnungTag = true;
        ErsteRatezahlungMin = GetVerrechnungsMinDate(ZuteilungAm, Zahlungstermin, Zahlungsintervall);
        ErsteRatezahlung = GetVerrechnungsDate(ErsteRatezahlung, Zahlungstermin, Zahlungsintervall);
        ErsteZinsverrechnungMin = GetVerrechnungsMinDate(ZuteilungAm, Verrechnungstermin, Verrechnungsintervall);
        ErsteZinsverrechnung = GetVerrechnungsDate(ErsteZinsverrechnung, Verrechnungstermin, Verrechnungsintervall);
        _ersteRatezahlungTag = false;
        _ersteZinsverrechnungTag = false;
      }
      if (sender == "ErsteZinsverrechnung" || sender == "Verrechnungstermin" || sender == "Verrechnungsintervall")
      {
        // Only the interest side is recomputed; the first rate date stays where it is.
        _ersteZinsverrechnungTag = true;
        ErsteZinsverrechnungMin = GetVerrechnungsMinDate(ZuteilungAm, Verrechnungstermin, Verrechnungsintervall);
        ErsteZinsverrechnung = GetVerrechnungsDate(ErsteZinsverrechnung, Verrechnungstermin, Verrechnungsintervall);
        _ersteZinsverrechnungTag = false;
      }

      if (sender == "ErsteRatezahlung")
      {
        // Snaps a user-chosen first rate date to the payment schedule; its minimum still comes
        // from ZuteilungAm.
        _ersteRatezahlungTag = true;
        ErsteRatezahlungMin = GetVerrechnungsMinDate(ZuteilungAm, Zahlungstermin, Zahlungsintervall);
        ErsteRatezahlung = GetVerrechnungsDate(ErsteRatezahlung, Zahlungstermin, Zahlungsintervall);
        _ersteRatezahlungTag = false;
      }

      if (sender == "BausparvertragVom")
      {
        // The first savings rate starts on the contract date, and its tag spares a nested plan
        // rebuild because BausparvertragVom's setter rebuilds afterwards. The advance-loan start
        // follows the contract date, and each special payment may not precede it.
        _ersteRateAmTag = true;
        ErsteRateAmMin = BausparvertragVom;
        ErsteRateAm = BausparvertragVom;
        _ersteRateAmTag = false;
        VertragAbDateVoDMin = BausparvertragVom;
        VertragAbDateVoD = BausparvertragVom;
        if (SonderZahlungen != null)
        {
          foreach (Sondertilgung sonderzahlung in SonderZahlungen)
          {
            sonderzahlung.DatumMin = BausparvertragVom;
          }
        }
      }
    }
    #endregion

    #region Read/Write Bauspar

    #region Read Bauspar

    /// <summary>
    /// Setzt die Werte des BSV-Objektes in die entsprechenden Felder der ViewModel
    /// </summary>
    public override void GetValues()
    {
      // The gate is closed while loading so that each setter stores and notifies without starting
      // date snapping or plan rebuilds on half-loaded data. Some setters still cascade
      // (CalcEURProz, CalcRate, BuildKonstBSV); the order below keeps those cascades working on
      // values that are already loaded.
      _calc = false;
      Bank = KreditBauObject.BauDarlehen.Bausparnummer;
      Tarif = KreditBauObject.BauDarlehen.Tarif;
      SelectedVwz = KreditBauObject.BauDarlehen.Verwendungszweck;
      BausparvertragVom = KreditBauObject.BauDarlehen.BausparVertragDate;
      // The contract sum is loaded before the percentages so that their euro amounts are computed
      // against it.
      Bausparsumme = KreditBauObject.BauDarlehen.BausparSumme;
      MindestguthabenProzent = KreditBauObject.BauDarlehen.MindestguthabenProz;
      // Recomputes the euro minimum from the stored percentage. That setter also derives the
      // percentage back, which matches within rounding.
      if (MindestguthabenProzent > 0 && Bausparsumme > 0)
      {
        Mindestguthaben = KreditBauObject.BauDarlehen.BausparSumme * KreditBauObject.BauDarlehen.MindestguthabenProz / 100;
      }
      AbschlussgebuehrProzent = KreditBauObject.BauDarlehen.AbschlussGebuehrProz;
      if (AbschlussgebuehrProzent > 0 && Bausparsumme > 0)
      {
        // Like the minimum balance, the euro fee is derived from the stored percentage rather than
        // read from storage.
        Abschlussgebuehr = KreditBauObject.BauDarlehen.BausparSumme * KreditBauObject.BauDarlehen.AbschlussGebuehrProz / 100;
      }
      AbschlussMitfinanziert = KreditBauObject.BauDarlehen.AbschlussGebuehrMf;

      IsAltvertrag = KreditBauObject.BauDarlehen.AltKredit;
      ErsteRateAm = KreditBauObject.BauDarlehen.BeginnDate;
      Ende = KreditBauObject.BauDarlehen.Ende;
      MtlSparrate = KreditBauObject.BauDarlehen.MtlSparrate;
      UebersparenErlaubt = KreditBauObject.BauDarlehen.EndeDateFest;
      Sparzins = KreditBauObject.BauDarlehen.Sparzins;
      JaehrlicheKtoGebuehren = KreditBauObject.BauDarlehen.KtoGebuehrSpar;
      KontoGebuehrenMitfinanziert = KreditBauObject.BauDarlehen.mitFinaziert;
      Soforteinzahlung = KreditBauObject.BauDarlehen.Soforteinzahlung;
      MindestWartezeit = KreditBauObject.BauDarlehen.Mindestwartezeit;
      // The collection is always recreated, so any previous entries and their handlers are
      // dropped. Each entry is bound to the contract date and subscribes to delete notifications.
      SonderZahlungen = new ObservableCollection<Sondertilgung>();
      if (KreditBauObject.BauDarlehen.Sondereinzahlung.Count > 0)
      {
        foreach (TSonderZahlung item in KreditBauObject.BauDarlehen.Sondereinzahlung)
        {
          var sonderzahlung = new Sondertilgung(KreditBauObject.BauDarlehen.BausparVertragDate)
          {
            Anzahl = item.Anzahl,
            Periode = item.Periode,
            Betrag = item.Betrag,
            Datum = item.Beginn,
            Bemerkung = item.Bemerkung,
          };
          sonderzahlung.Recalculate += OnCalcSparSondereinzahlungen;
          SonderZahlungen.Add(sonderzahlung);
        }
      }
      // The earliest allocation is the later of the stored end of saving and the contract date
      // plus the waiting time in 30-unit months. For example, 24 months adds 720 to the contract
      // date's integer value.
      var _date1 = FinanzUtils.DateToInt(KreditBauObject.BauDarlehen.Ende);
      var _date2 = FinanzUtils.DateToInt(KreditBauObject.BauDarlehen.BausparVertragDate) + KreditBauObject.BauDarlehen.Mindestwartezeit * 30;
      if (_date1 < _date2)
      {
        _date1 = _date2;
      }
      FruehesterZuteilungstermin = FinanzUtils.IntDateToDateTime(_date1);

      Praemienberechtigt = KreditBauObject.BauDarlehen.WohnPraemBerechtigt;
      Foerderungen = new ObservableCollection<Foerderzahlung>();
      // Premium entries are loaded only for entitled contracts; Jahr comes from the stored date's
      // year and Betrag from the stored Prozent.
      if (KreditBauObject.BauDarlehen.WohnPraemBerechtigt && KreditBauObject.BauDarlehen.Foerderung.Count > 0)
      {
        foreach (TFoerderZahlung item in KreditBauObject.BauDarlehen.Foerderung)
        {
          var foerderung = new Foerderzahlung()
          {
            Jahr = item.Datum.Year,
            Betrag = item.Prozent,
          };
          Foerderungen.Add(foerderung);
        }
      }

      // Loaded after the savings phase, so that Ende has already set ZuteilungAmMin before this
      // value is clamped.
      ZuteilungAm = KreditBauObject.BauDarlehen.ZuteilungLautBSK;
      Darlehensgebuehr = KreditBauObject.BauDarlehen.DarlGebuehr;
      Nominalzins = KreditBauObject.BauDarlehen.Nominalzins;
      Restschuldversicherung = KreditBauObject.BauDarlehen.Reschuldvers;
      // Set after the loan rate, so the clamp against MinTilgPromille and CalcRate use the loaded
      // interest.
      TilgungProMonat = KreditBauObject.BauDarlehen.MinTilBetrag;
      JaehrlicheKtoGebuehrenKredit = KreditBauObject.BauDarlehen.KtoGebuehrKredit;
      ErsteRatezahlung = KreditBauObject.BauDarlehen.RatenTermin;
      // The schedule fields are loaded after the dates. With the gate closed, their
      // AdjustDataFromDate calls return without snapping the dates.
      Zahlungstermin = KreditBauObject.BauDarlehen.RateSchuessig;
      Zahlungsintervall = KreditBauObject.BauDarlehen.RatenPeriode;
      ErsteZinsverrechnung = KreditBauObject.BauDarlehen.Zinverech;
      Verrechnungstermin = KreditBauObject.BauDarlehen.VerrechSchuessig;
      Verrechnungsintervall = KreditBauObject.BauDarlehen.VerrechPeriode;
      SonderTilgungen = new ObservableCollection<Sondertilgung>();
      if (KreditBauObject.BauDarlehen.Sondertilgung.Count > 0)
      {
        foreach (TSonderZahlung item in KreditBauObject.BauDarlehen.Sondertilgung)
        {
          // Loan-phase repayments are bound to the allocation date instead of the contract date.
          var sondertilgung = new Sondertilgung(KreditBauObject.BauDarlehen.ZuteilungLautBSK)
          {
            Anzahl = item.Anzahl,
            Periode = item.Periode,
            Betrag = item.Betrag,
            Datum = item.Beginn,
            Bemerkung = item.Bemerkung,
          };
          sondertilgung.Recalculate += OnCalcSondertilgungen;
          SonderTilgungen.Add(sondertilgung);
        }
      }

      NominalBetragVod = KreditBauObject.VorausDarlehen.HypoDarlehen.NominalBetrag;
      VertragAbDateVoD = KreditBauObject.VorausDarlehen.HypoDarlehen.VertragAbDate;
      NominalzinsVod = KreditBauObject.VorausDarlehen.HypoDarlehen.NominalZins;
      // The stored rate lock period is a length in integer-date units counted from the
      // advance-loan start; adding the start gives the end date. SetValues stores the reverse
      // difference.
      LaufzeitBis = FinanzUtils.IntDateToDateTime(KreditBauObject.VorausDarlehen.HypoDarlehen.Zinsfestschreibung + FinanzUtils.DateToInt(KreditBauObject.VorausDarlehen.HypoDarlehen.VertragAbDate));
      VorausdarlehenVerwenden = KreditBauObject.BauDarlehen.UseVorausdarlehen;
      if(KreditBauObject.BauDarlehen.InFos!=null)
      {
        // The condition text is stored as a character array and shown as a string.
        Zinsdetails = new string(KreditBauObject.BauDarlehen.InFos);
      }
      // Opening the gate and running a single full rebuild replaces the many rebuilds the setters
      // would otherwise have started.
      _calc = true;
      CalcAnsparphase();
    }

    /// <summary>
    /// Copies the rates and fees of a tariff record into the loan object, builds a text summary of
    /// the tariff, and then reloads all view-model properties from the object through GetValues.
    /// </summary>
    private void GetBSVKonditionen(Bauspartarife BSVKondition)
    {
      double _euKurs = 1;
      // Fee amounts are multiplied by the global EU rate only when the global factor equals 1
      // within tolerance; otherwise they are taken as they are.
      if (FinanzGlobals.GlobalUFaktor.EqualsWithDelta(1)) _euKurs = FinanzGlobals.GlobalEUKurs;

      KreditBauObject.BauDarlehen.Bausparnummer = BSVKondition.F001;
      KreditBauObject.BauDarlehen.Tarif = BSVKondition.F007;
      // Each value is copied only when positive, so a zero or missing tariff entry keeps the value
      // already in the loan object.
      if (BSVKondition.F031.Value > 0)
      {
        KreditBauObject.BauDarlehen.Sparzins = BSVKondition.F031.Value;
      }
      if (BSVKondition.F049.Value > 0)
      {
        KreditBauObject.BauDarlehen.Nominalzins = BSVKondition.F049.Value;
      }
      if (BSVKondition.F008.Value > 0)
      {
        KreditBauObject.BauDarlehen.MindestguthabenProz = BSVKondition.F008.Value;
      }
      if (BSVKondition.F019.Value > 0)
      {
        KreditBauObject.BauDarlehen.AbschlussGebuehrProz = BSVKondition.F019.Value;
      }
      if (BSVKondition.F135.Value > 0)
      {
        KreditBauObject.BauDarlehen.KtoGebuehrSpar = BSVKondition.F135.Value * _euKurs;
      }
      // The same tariff value fills both the savings-account fee and the loan-account fee.
      if (BSVKondition.F135.Value > 0)
      {
        KreditBauObject.BauDarlehen.KtoGebuehrKredit = BSVKondition.F135.Value * _euKurs;
      }
      if (BSVKondition.F027.Value > 0)
      {
        KreditBauObject.BauDarlehen.DarlGebuehr = BSVKondition.F027.Value * _euKurs;
      }
      if (BSVKondition.F075.Value > 0)
      {
        KreditBauObject.BauDarlehen.MinTilBetrag = BSVKondition.F075.Value;
      }
      if (BSVKondition.F146.Value > 0)
      {
        KreditBauObject.BauDarlehen.Mindestwartezeit = Convert.ToInt32(BSVKondition.F146.Value);
      }
      // Only the exact texts "monatlich" and "quartal" change the periods; any other text leaves
      // the current period in place.
      if (BSVKondition.F117 == "monatlich")
      {
        KreditBauObject.BauDarlehen.RatenPeriode = TBuchungsIntervall.Monatlich;
      }
      if (BSVKondition.F117 == "quartal")
      {
        KreditBauObject.BauDarlehen.RatenPeriode = TBuchungsIntervall.Quartal;
      }
      if (BSVKondition.F118 == "monatlich")
      {
        KreditBauObject.BauDarlehen.VerrechPeriode = TBuchungsIntervall.Monatlich;
      }
      if (BSVKondition.F118 == "quartal")
      {
        KreditBauObject.BauDarlehen.VerrechPeriode = TBuchungsIntervall.Quartal;
      }

      // Tab and CRLF lay out the summary as label and value lines.
      string TAB = "\t";
      string EOL = "\r\n";

      string _infos = "";
      // Numbers are formatted with InvariantCulture, so the summary uses a decimal point whatever
      // the user's locale is.
      _infos = KreditBauObject.BauDarlehen.Bausparnummer + EOL + EOL + "Tarif:" + TAB + KreditBauObject.BauDarlehen.Tarif + EOL + EOL + 
       "Sparzins:" + TAB + TAB + TAB + BSVKondition.F031.Value.ToString(CultureInfo.InvariantCulture) + @"%" + EOL + 
       "Darlehenszins:" + TAB + TAB + BSVKondition.F049.Value.ToString(CultureInfo.InvariantCulture) + @"%" + EOL + 
       "Mindestbausparsumme:" + TAB + BSVKondition.F143.Value.ToString(CultureInfo.InvariantCulture) + EOL + 
       EOL + "Freigabe:" + TAB + BSVKondition.F070 + EOL + EOL + 
       "Tel.:" + TAB + BSVKondition.F003 + EOL + "Fax:" + TAB + BSVKondition.F004 + EOL + 
       EOL + "E-Mail:" + EOL + BSVKondition.F005 + EOL + "Internet:" + EOL + BSVKondition.F006 + EOL + EOL + "Bemerkung:" + EOL + BSVKondition.F134;



      KreditBauObject.BauDarlehen.InFos = _infos.ToCharArray();
      // Reloading through GetValues also rebuilds the savings plan with the new conditions.
      GetValues();
    }

    #endregion

    #region Setze Bauspar
    /// <summary>
    /// Setzt die BSV-Daten im entsprechenden BSV-Objekt basierend auf den aktuellen Eintraegen in den einzelnen Feldern
    /// </summary>
    public override void SetValues()
    {
      // Mirrors GetValues in reverse. The title names the institution, and each sub-plan gets a
      // label derived from it with its own suffix: (Sp) for saving, (Kr) for the loan, and (VoD)
      // for the advance loan.
      KreditBauObject.BauDarlehen.Institut = Bezeichnung;
      KreditBauObject.Bezeichnung = Bezeichnung;
      KreditBauObject.AnsparPhase.KreditBez = KreditBauObject.BauDarlehen.Institut + "(Sp)";
      KreditBauObject.KreditPhase.KreditBez = KreditBauObject.BauDarlehen.Institut + "(Kr)";
      KreditBauObject.BausparJost.FPlanBez = KreditBauObject.BauDarlehen.Institut;
      KreditBauObject.VorausDarlehen.Bezeichnung = KreditBauObject.BauDarlehen.Institut + "(VoD)";
      KreditBauObject.VorausDarlehen.HypoDarlehen.Bezeichnung = KreditBauObject.BauDarlehen.Institut + "(VoD)";
      KreditBauObject.VorausDarlehen.HypoKredit.KreditBez = KreditBauObject.BauDarlehen.Institut + "(VoD)";
      KreditBauObject.BauDarlehen.Bausparnummer = Bank;
      KreditBauObject.BauDarlehen.Tarif = Tarif;
      KreditBauObject.BauDarlehen.Verwendungszweck = SelectedVwz;
      KreditBauObject.BauDarlehen.BausparVertragDate = BausparvertragVom;
      KreditBauObject.BauDarlehen.BausparSumme = Bausparsumme;
      KreditBauObject.BauDarlehen.MindestguthabenProz = MindestguthabenProzent;
      KreditBauObject.BauDarlehen.MindestguthabenDEM = Mindestguthaben;
      KreditBauObject.BauDarlehen.AbschlussGebuehrProz = AbschlussgebuehrProzent;
      KreditBauObject.BauDarlehen.AbschlussGebuehrDEM = Abschlussgebuehr;
      KreditBauObject.BauDarlehen.AbschlussGebuehrMf = AbschlussMitfinanziert;

      KreditBauObject.BauDarlehen.AltKredit = IsAltvertrag;
      KreditBauObject.BauDarlehen.EndeDateFest = UebersparenErlaubt;
      KreditBauObject.BauDarlehen.BeginnDate = ErsteRateAm;
      KreditBauObject.BauDarlehen.Ende = Ende;
      KreditBauObject.BauDarlehen.MtlSparrate = MtlSparrate;
      KreditBauObject.BauDarlehen.Sparzins = Sparzins;
      KreditBauObject.BauDarlehen.KtoGebuehrSpar = JaehrlicheKtoGebuehren;
      KreditBauObject.BauDarlehen.mitFinaziert = KontoGebuehrenMitfinanziert;
      KreditBauObject.BauDarlehen.Soforteinzahlung = Soforteinzahlung;
      KreditBauObject.BauDarlehen.Mindestwartezeit = MindestWartezeit;
      // Each list in the object is cleared and refilled from the current collection, so entries
      // deleted in the view also disappear from storage.
      KreditBauObject.BauDarlehen.Sondereinzahlung.Clear();
      if (SonderZahlungen != null && SonderZahlungen.Count > 0)
      {
        foreach (Sondertilgung item in SonderZahlungen)
        {
          var sonderzahlung = new TSonderZahlung(null)
          {
            Anzahl = item.Anzahl,
            Betrag = item.Betrag,
            Periode = item.Periode,
            Beginn = item.Datum,
            Bemerkung = item.Bemerkung
          };
          KreditBauObject.BauDarlehen.Sondereinzahlung.Add(sonderzahlung);
        }
      }

      KreditBauObject.BauDarlehen.WohnPraemBerechtigt = Praemienberechtigt;
      KreditBauObject.BauDarlehen.Foerderung.Clear();
      // Premium entries are written only for entitled contracts. Each is dated 31 March of its
      // year, the same date CalcAnsparphase books them on.
      if (KreditBauObject.BauDarlehen.WohnPraemBerechtigt && Foerderungen != null && Foerderungen.Count > 0)
      {
        foreach (Foerderzahlung item in Foerderungen)
        {
          var foerderzahlung = new TFoerderZahlung(null)
          {
            Prozent = item.Betrag,
            Datum = new DateTime(item.Jahr, 3, 31),
          };
          KreditBauObject.BauDarlehen.Foerderung.Add(foerderzahlung);
        }
      }

      KreditBauObject.BauDarlehen.ZuteilungLautBSK = ZuteilungAm;
      KreditBauObject.BauDarlehen.DarlGebuehr = Darlehensgebuehr;
      KreditBauObject.BauDarlehen.Nominalzins = Nominalzins;
      KreditBauObject.BauDarlehen.Reschuldvers = Restschuldversicherung;
      KreditBauObject.BauDarlehen.MinTilBetrag = TilgungProMonat;
      KreditBauObject.BauDarlehen.KtoGebuehrKredit = JaehrlicheKtoGebuehrenKredit;
      KreditBauObject.BauDarlehen.RatenTermin = ErsteRatezahlung;
      KreditBauObject.BauDarlehen.RateSchuessig = Zahlungstermin;
      KreditBauObject.BauDarlehen.RatenPeriode = Zahlungsintervall;
      KreditBauObject.BauDarlehen.Zinverech = ErsteZinsverrechnung;
      KreditBauObject.BauDarlehen.VerrechSchuessig = Verrechnungstermin;
      KreditBauObject.BauDarlehen.VerrechPeriode = Verrechnungsintervall;
      KreditBauObject.BauDarlehen.Sondertilgung.Clear();
      if (SonderTilgungen != null && SonderTilgungen.Count > 0)
      {
        foreach (Sondertilgung item in SonderTilgungen)
        {
          var sondertilgung = new TSonderZahlung(null)
          {
            Anzahl = item.Anzahl,
            Betrag = item.Betrag,
            Periode = item.Periode,
            Beginn = item.Datum,
            Bemerkung = item.Bemerkung
          };
          KreditBauObject.BauDarlehen.Sondertilgung.Add(sondertilgung);
        }
      }

      KreditBauObject.VorausDarlehen.HypoDarlehen.NominalBetrag = NominalBetragVod;
      KreditBauObject.VorausDarlehen.HypoDarlehen.VertragAbDate = VertragAbDateVoD;
      KreditBauObject.VorausDarlehen.HypoDarlehen.NominalZins = NominalzinsVod;
      // Stores the rate lock as a length, the end date minus the advance-loan start in
      // integer-date units; GetValues adds it back.
      KreditBauObject.VorausDarlehen.HypoDarlehen.Zinsfestschreibung = FinanzUtils.DateToInt(LaufzeitBis) - FinanzUtils.DateToInt(VertragAbDateVoD);
      KreditBauObject.BauDarlehen.UseVorausdarlehen = VorausdarlehenVerwenden;
      // Runs last so that the derived plans are built from the values written above.
      KreditBauObject.BuildHypos();
    }

    #endregion

    #region Kontobewegungen

    /// <summary>
    /// Builds a new savings-phase plan from the current inputs. It then uses the plan to set the
    /// allocation date, the balance at allocation, the end of saving and the earliest allocation,
    /// and finally refreshes the loan payment and constant-model values. The plan is returned for
    /// the allocation dialog; it is null while _calc is closed.
    /// </summary>
    public IHypo CalcAnsparphase()
    {
      if (!_calc) return null;
      // Each call starts from an empty plan. The first booking sets the savings interest from the
      // day before the contract date, so interest applies from the contract date on.
      IHypo curKredit = new Hypo(KreditBauObject.AnsparPhase.KreditBez)
      {
        KreditType = TKreditType.ANSPARPHASE
      };
      // Sparzins Gutschriften
      curKredit.SchreibeBuchung(TBuchungstyp.ZINS, TBuchungsIntervall.Monatlich, TBuchungsArt.AM, -1, BausparvertragVom.AddDays(-1), Sparzins);
      // Abschlussgebühren
      if (Abschlussgebuehr > 0 && !IsAltvertrag)
      {
        // The closing fee is booked on the contract date, as a credit when financed or as a
        // deduction from the account otherwise. Existing contracts and a zero fee skip it.
        if (AbschlussMitfinanziert)
          curKredit.SchreibeBuchung(TBuchungstyp.KREDIT, TBuchungsIntervall.Monatlich, TBuchungsArt.AM, -1, // mitfinanziert
            BausparvertragVom, Abschlussgebuehr);
        else
          curKredit.SchreibeBuchung(TBuchungstyp.TILGUNG, TBuchungsIntervall.Monatlich, TBuchungsArt.AM, -1, // Abzug vom Konto
            BausparvertragVom, Abschlussgebuehr);
      }
      // Sparraten monatlich falls Rate > 0
      int d1 = (FinanzUtils.DateToInt(Ende) - FinanzUtils.DateToInt(ErsteRateAm)) / 30;
      // Counts rates inclusively, 30 units per month. For example, a difference of 360 gives 12 +
      // 1 = 13 rates. Integer division truncates toward zero, so an Ende up to 29 units before
      // ErsteRateAm still yields one rate.
      d1++;
      if (MtlSparrate > 0 && d1 > 0)
      {
        curKredit.SchreibeBuchung(TBuchungstyp.RATE, TBuchungsIntervall.Monatlich, TBuchungsArt.AM, d1, ErsteRateAm, MtlSparrate, "Rate");
      }
      // Soforteinzahlung auf den BSV
      if (Soforteinzahlung > 0)
      {
        curKredit.SchreibeBuchung(TBuchungstyp.ZUSATZ, TBuchungsIntervall.Monatlich, TBuchungsArt.AM, -1, BausparvertragVom, Soforteinzahlung, "Soforteinzahlung");
      }
      // jaehrliche Kontogebühren
      if (JaehrlicheKtoGebuehren > 0)
      {
        if (KontoGebuehrenMitfinanziert)
          curKredit.SchreibeBuchung(TBuchungstyp.KB_KREDIT, TBuchungsIntervall.Jaehrlich, TBuchungsArt.AM, -1, BausparvertragVom, JaehrlicheKtoGebuehren);
        else
          curKredit.SchreibeBuchung(TBuchungstyp.KB_TILGUNG, TBuchungsIntervall.Jaehrlich, TBuchungsArt.AM, -1, BausparvertragVom, JaehrlicheKtoGebuehren);
      }
      curKredit.SchreibeBuchung(TBuchungstyp.KG_TILGUNG, TBuchungsIntervall.Jaehrlich, TBuchungsArt.AM, -1,
        BausparvertragVom, 0);

      // Sondertilgungen
      foreach (var item in SonderZahlungen)
      {
        // Special payments are booked like rates, with their own period, count and start date.
        curKredit.SchreibeBuchung(TBuchungstyp.RATE, item.Periode, TBuchungsArt.AM, item.Anzahl, item.Datum, item.Betrag, item.Bemerkung);
      }
      // Förderungen vom LbS
      if (Praemienberechtigt)
      {
        foreach (var item in Foerderungen)
        {
          var itemDatum = new DateTime(item.Jahr, 3, 31);
          if (itemDatum > BausparvertragVom)
          {
            if (item.Betrag > 0)
              curKredit.SchreibeBuchung(TBuchungstyp.ZUSATZ, TBuchungsIntervall.Monatlich, TBuchungsArt.AM, -1,
                itemDatum, item.Betrag, "WOP");
          }
        }
      }
      // Zuteilungstag so setzen, dass das Mindestguthaben vorhanden ist
      DateTime _minDat = curKredit.GetMinSparDate(Mindestguthaben, 0);
      // The date on which the planned bookings first reach the minimum balance, but never earlier
      // than the contract date.
      if (_minDat < BausparvertragVom)
      {
        _minDat = BausparvertragVom;
      }
      // An allocation date before that point is lifted under the tag, so the ZuteilungAm setter
      // stores and notifies without starting another rebuild.
      if (ZuteilungAm < _minDat)
      {
        _zuteilungAmTag = true;
        ZuteilungAm = _minDat;
        _zuteilungAmTag = false;
      }
      // Closes the savings phase on the allocation date so the plan ends there.
      curKredit.SchreibeBuchung(TBuchungstyp.TILG_ENDE, TBuchungsIntervall.Jaehrlich, TBuchungsArt.AM, -1,
        ZuteilungAm, 0, "Abschluß");
      curKredit.BuildPlan(600);
      if (curKredit.PlanLst.Count > 0)
      {
        // The balance is taken from the last plan entry with its sign flipped. An empty plan gives
        // 0.
        GuthabenBeiZuteilung =
          -((TZahlung)(curKredit.PlanLst[curKredit.PlanLst.Count - 1])).rZahlung.rBewegung;
      }
      else
      {
        GuthabenBeiZuteilung = 0;
      }

      // Ende-Datum (= Ansparphase in Zeitzahlen bzw monate) festlegen
      _endeTag = true;
      // EndeMin stops the end of saving from moving before the minimum-balance date. Unless
      // overshooting is allowed, Ende is pinned to that date. _endeTag keeps these writes from
      // starting another rebuild.
      EndeMin = _minDat;
      if (!UebersparenErlaubt)
      {
        Ende = _minDat;
      }
      _endeTag = false;
      // Special payments may not precede the contract date or fall after the end of saving; later
      // ones are moved to Ende.
      foreach (Sondertilgung item in SonderZahlungen)
      {
        item.DatumMin = BausparvertragVom;
        if (item.Datum > Ende)
        {
          item.Datum = Ende;
        }
      }
      //Fruehester Zuteilungstermin festlegen
      var _date1 = FinanzUtils.DateToInt(Ende);
      // The same earliest-allocation rule as in GetValues, now using the current Ende and waiting
      // time.
      var _date2 = FinanzUtils.DateToInt(BausparvertragVom) + MindestWartezeit * 30;
      if (_date1 < _date2)
      {
        _date1 = _date2;
      }
      FruehesterZuteilungstermin = FinanzUtils.IntDateToDateTime(_date1);

      // The allocation and loan inputs may have changed above, so the loan payment is refreshed.
      CalcRate();

      // Keeps the constant-model values in step; outside the assistant, or for other contract
      // types, this call returns at once.
      BuildKonstBSV();

      return curKredit;
    }


    #endregion

    /// <remarks>Für den Assistenten Bausparvertrag mit Vorausdarlehen (Konstant-Modell) gesonderte Routine zur
    /// Ermittlung der Parameter</remarks>
    public void BuildKonstBSV()
    {
      // Works only in the assistant for Konstantspardarlehen, and only once at a time. It finds
      // the savings rate that reaches the minimum balance exactly at LaufzeitBis, then sets the
      // constant payment to that rate plus the advance-loan interest.
      if (_busy) return;
      if (!isAssi) return;
      if (Vertragsart != BausparVertragsart.Konstantspardarlehen) return;
      // Bei neuem BSV-Vertrag ist nur Zinssatz des Vorausdarlehens und Sparzins einzugeben
      // Bei Aenderung der Laufzeit / des Zinssatzes des Vorausdarlehens muss sich das Zuteilungdatum ergeben
      // Die Sparrate muss sich auch aendern
      // Nach Aenderung der Sparrate oder des Zuteilungsdatums stimmt alles wieder, d.h. laeuft in die Schleife der BSV-Programmierung

      if (NominalzinsVod <= 0 && Sparzins <= 0) return;
      // Stops without a positive contract sum. The rate check above stops only when both rates are
      // zero or below.
      if (Bausparsumme <= 0) return;
      _busy = true;
      // The local copy shadows the field. The gate is closed just long enough to move ZuteilungAm
      // to LaufzeitBis without snapping dates or rebuilding the plan, then reopened to its
      // previous state.
      var _calc = this._calc;
      this._calc = false;
      ZuteilungAm = LaufzeitBis;
      this._calc = _calc;

      // A throwaway loan object with a fixed label. It starts with a savings rate of 1 and the
      // first monthly payment date after the contract date, so that the rate search below has a
      // valid plan to work on.
      var KreditBauObject2 = new KreditBauObject("BMW-M3")
      {
        BauDarlehen =
        {
          BausparVertragDate = BausparvertragVom,
          BausparSumme = Bausparsumme,
          MindestguthabenProz = MindestguthabenProzent,
          MindestguthabenDEM = Mindestguthaben,
          Sparzins = Sparzins,
          BeginnDate = GetZahlungsdatum(BausparvertragVom, TBuchungsArt.AM, TBuchungsIntervall.Monatlich),
          MtlSparrate = 1,
          AbschlussGebuehrDEM = Abschlussgebuehr,
          AbschlussGebuehrProz = AbschlussgebuehrProzent,
          AbschlussGebuehrMf = AbschlussMitfinanziert,
          KtoGebuehrSpar = JaehrlicheKtoGebuehren,
          mitFinaziert = KontoGebuehrenMitfinanziert,
          Soforteinzahlung = Soforteinzahlung
        }
      };
      KreditBauObject2.BuildHypos();
      // The first build finds when the minimum balance is reached at the trial rate, and the
      // rebuild closes the savings phase on that date.
      KreditBauObject2.BauDarlehen.ZuteilungLautBSK = KreditBauObject2.AnsparPhase.GetMinSparDate(Mindestguthaben, 0);
      KreditBauObject2.BauDarlehen.Ende = KreditBauObject2.BauDarlehen.ZuteilungLautBSK;
      KreditBauObject2.BuildHypos();


      var _date = FinanzUtils.DateToInt(LaufzeitBis);

      // Searches for the savings rate that reaches the minimum balance by LaufzeitBis, then fixes
      // allocation and the end of saving to that date and rebuilds.
      KreditBauObject2.BauDarlehen.MtlSparrate = KreditBauObject2.AnsparPhase.GetBestRate(_date, KreditBauObject2.BauDarlehen.MindestguthabenDEM);
      KreditBauObject2.BauDarlehen.ZuteilungLautBSK = FinanzUtils.IntDateToDateTime(_date);
      KreditBauObject2.BauDarlehen.Ende = KreditBauObject2.BauDarlehen.ZuteilungLautBSK;
      KreditBauObject2.BuildHypos();
      // Writing the rate through the property rebuilds the visible plan; the nested BuildKonstBSV
      // call returns because of _busy.
      MtlSparrate = KreditBauObject2.BauDarlehen.MtlSparrate;
      NominalBetragVod = Bausparsumme;
      KreditBauObject2.BauDarlehen.Nominalzins = Nominalzins;
      KreditBauObject2.BauDarlehen.UseVorausdarlehen = true;
      KreditBauObject2.VorausDarlehen.HypoDarlehen.NominalBetrag = KreditBauObject2.BauDarlehen.BausparSumme;
      KreditBauObject2.VorausDarlehen.HypoDarlehen.NominalZins = NominalzinsVod;
      KreditBauObject2.VorausDarlehen.HypoDarlehen.VertragAbDate = BausparvertragVom;
      KreditBauObject2.BauDarlehen.BeginnDate = GetZahlungsdatum(BausparvertragVom, TBuchungsArt.AM, TBuchungsIntervall.Monatlich);
      KreditBauObject2.VorausDarlehen.HypoDarlehen.Zinsfestschreibung = FinanzUtils.DateToInt(LaufzeitBis) - FinanzUtils.DateToInt(BausparvertragVom);
      // The advance loan runs from the contract date to LaufzeitBis free of repayment; that period
      // divided by 30 gives the months.
      KreditBauObject2.VorausDarlehen.HypoDarlehen.TilgFreiMonate = (FinanzUtils.DateToInt(LaufzeitBis) - FinanzUtils.DateToInt(BausparvertragVom))/30;
      KreditBauObject2.VorausDarlehen.HypoDarlehen.VerrechnungsDate = GetZahlungsdatum(BausparvertragVom, TBuchungsArt.AM, TBuchungsIntervall.Monatlich);

      var _rate = KreditBauObject2.BauDarlehen.BausparSumme;
        // For example, a sum of 60000 at 3.0 % gives 60000 / 1200 × 3 = 150 interest per month.
        // With a savings rate of 200 the constant payment is 350, and the repayment rate becomes
        // 1000 × 350 / 60000 ≈ 5.83 per mille.
        _rate = _rate / 1200 * NominalzinsVod;
        MtlVorauszinsen = _rate;
        _rate += KreditBauObject2.BauDarlehen.MtlSparrate;
        KonstanteRate = _rate;
        KreditBauObject2.BauDarlehen.Ratenhoehe = _rate;
        _rate = 1000 * _rate / KreditBauObject2.BauDarlehen.BausparSumme;
        KreditBauObject2.BauDarlehen.MinTilBetrag = _rate;
        // Rebuilds with the constant payment and copies the resulting savings rate and repayment
        // rate back to the view.
        KreditBauObject2.BuildHypos();
        MtlSparrate = KreditBauObject2.BauDarlehen.MtlSparrate;
        TilgungProMonat = KreditBauObject2.BauDarlehen.MinTilBetrag;

        // Released at the end so that later input changes can rebuild the constant model again.
        _busy = false;
    }


    #endregion
    /// <summary>
    /// Snaps a date to the schedule given by the booking timing and interval.
    /// </summary>
    private DateTime GetVerrechnungsDate(DateTime aDate, TBuchungsArt BuchungsArt, TBuchungsIntervall Intervall)
    {
      return GetZahlungsdatum(aDate, BuchungsArt, Intervall);
    }

    /// <summary>
    /// Returns the first scheduled date strictly after aDate. If snapping aDate returns aDate
    /// itself, it retries from the next day, skipping a 31st, so the first payment can't fall on
    /// the allocation day.
    /// </summary>
    private DateTime GetVerrechnungsMinDate(DateTime aDate, TBuchungsArt BuchungsArt, TBuchungsIntervall Intervall)
    {
      DateTime Result;
      Result = GetZahlungsdatum(aDate, BuchungsArt, Intervall);

      if (Result == aDate)
      {
        var datum = aDate.AddDays(1);
        if (datum.Day == 31 || (datum.Day == 31 && datum.Month == 02)) datum = datum.AddDays(1);
        Result = GetVerrechnungsDate(datum, BuchungsArt, Intervall);
      }
      return Result;
    }

    public ZinszahlungBisTilgungsbeginn ZinszahlungBisTilgungsbeginn { get; set; }

    public bool EndfaelligesDatum { get; set; }

    public override void SetNotizen(string notizen)
    {
      // Notes are kept on the contract data itself, so SetValues and GetValues don't carry them.
      KreditBauObject.BauDarlehen.Notizen = notizen;
    }

    public override string GetNotizen()
    {
      return KreditBauObject.BauDarlehen.Notizen;
    }

    #region Delegate für Buttons

    #region Zinskonditionen

    private bool Zinskonditionen_CanExecute(object arg)
    {
      return true;
    }

    private void TestKonditionen()
    {
      // Loads the active tariff records and applies the first one in the returned order; with no
      // records, nothing changes.
      var tarifliste = DataProviderContainer.DefaultUnitOfWork.CreateActiveEntities<Bauspartarife>().ToList();
      if (tarifliste.Count() > 0)
      {
        Bauspartarife Kondition = tarifliste[0];
        GetBSVKonditionen(Kondition);
      }
    }

    private void Zinskonditionen_Execute(object obj)
    {
      // Applying a tariff overwrites the loan object's conditions and reloads the view from it.
      TestKonditionen();
    }
    #endregion

    #region Tilgung pro Monat

    private void TilgungProMonat_Execute(object obj)
    {
      // Without a contract sum there is no minimum to offer, so the dialog is not shown.
      if (Bausparsumme.EqualsWithDelta(0)) return;
      // Passes the monthly interest in euros as the lower limit, for example 50000 × 2.4 / 1200 =
      // 100. A non-null result goes through the setter, which clamps it and recomputes the
      // payment.
      double _minTilg = Bausparsumme * Nominalzins / 1200;
      double? tilgProMonat = DialogHelper.ShowTilgungsbeitragDialog(Bausparsumme, TilgungProMonat, _minTilg);
      if (tilgProMonat != null) TilgungProMonat = tilgProMonat.Value;
    }

    #endregion

    #region Zuteilung am

    private void ZuteilungAm_Execute(object obj)
    {
      // The contract date, allocation date and savings rate are copied into locals that the dialog
      // may change by reference. The current savings plan is passed along for display.
      var _ppl = BausparvertragVom;
      var _tdv = BausparvertragVom;
      var _srt = MtlSparrate;
      var _ansparphasePlan = CalcAnsparphase();
      var result = DialogHelper.Showzuteilungstermin(BausparvertragVom,
        ZuteilungAm, Mindestguthaben,
        MtlSparrate, _ansparphasePlan,
        ref _ppl, ref _tdv, ref _srt);
      if (result != null)
      {
        // Result 1 takes a new contract date and a new allocation date. Result 2 takes a new
        // savings rate and a new allocation date. Any other result leaves the values unchanged.
        if (result.Value == 1)
        {
          BausparvertragVom = _ppl;
          AdjustDataFromDate((nameof(BausparvertragVom)));
          ZuteilungAm = _tdv;
          AdjustDataFromDate((nameof(ZuteilungAm)));
        }
        if (result.Value == 2)
        {
          MtlSparrate = _srt;
          ZuteilungAm = _tdv;
          AdjustDataFromDate((nameof(ZuteilungAm)));
        }
      }
    }

    #endregion

    #region Details des Vorausdarlehens

    private void VorausDetails_Execute(object obj)
    {
      // The dialog edits the object wrapped in BSVor; the view model adopts it only on a true
      // result.
      var _bsv = new BSVor();
      _bsv.HypoTilgFrei = KreditBauObject.VorausDarlehen;
      bool? result = DialogHelper.ShowBausteinDialog(_bsv, Container);
      if (result != null && result == true)
      {
        KreditBauObject.VorausDarlehen = _bsv.HypoTilgFrei;
        // The gate is closed so the four copies don't each notify or seed anything. A single
        // notification follows for NominalzinsVod.
        _calc = false;
        NominalBetragVod = _bsv.HypoTilgFrei.HypoDarlehen.NominalBetrag;
        VertragAbDateVoD = _bsv.HypoTilgFrei.HypoDarlehen.VertragAbDate;
        NominalzinsVod = _bsv.HypoTilgFrei.HypoDarlehen.NominalZins;
        LaufzeitBis = FinanzUtils.IntDateToDateTime(_bsv.HypoTilgFrei.HypoDarlehen.Zinsfestschreibung +
                                                               FinanzUtils.DateToInt(_bsv.HypoTilgFrei.HypoDarlehen.VertragAbDate));
        _calc = true;
        OnPropertyChanged(nameof(NominalzinsVod));
      }
    }

    #endregion

    #region Zinsfestschreibung

    private void ZinsfestschreibungBis_Execute(object obj)
    {
      DateTime endDate = LaufzeitBis;
      // The current rate lock length is passed in months (the stored length divided by 30); the
      // chosen end date comes back by reference and is used only for a non-null result.
      var result = DialogHelper.ShowJahrInMonateDialog((KreditBauObject.VorausDarlehen.HypoDarlehen.Zinsfestschreibung / 30), VertragAbDateVoD, ref endDate);
      if(result!=null)
      {
        LaufzeitBis = endDate;
      }
    }

    #endregion

    #region Früheste Zuteilung

    private void ZuteilungMinDate_Execute(object obj)
    {
      // Moves allocation to the earliest possible date. The rate and interest dates are first set
      // to that date, then AdjustDataFromDate lifts them to the first scheduled date after
      // allocation.
      ZuteilungAm = FruehesterZuteilungstermin;
      ErsteRatezahlung = _fruehesterZuteilungstermin;
      ErsteZinsverrechnung = _fruehesterZuteilungstermin;
      AdjustDataFromDate((nameof(ZuteilungAm)));
    }
    #endregion

    #region Nominalzins

    public virtual void Nominalzins_Execute(object obj)
    {
      // Writes the current inputs into the loan object and rebuilds its plans first, so the dialog
      // works on the advance loan as currently entered.
      SetValues();
      var _result = DialogHelper.ShowNominalzinsDialog(KreditBauObject.VorausDarlehen.HypoKredit);
      if (_result.HasValue) NominalzinsVod = _result.Value;
    }

    #endregion
    #endregion

    public void OnRowEditEnding(DataGridRowEditEndingEventArgs args, object sender)
    {
      // Any row edit in a special-payment grid rebuilds the savings plan, whichever row was
      // edited.
      CalcAnsparphase();
    }


  }
}
