/*
 * Binds a mortgage loan record to editable view properties: GetValues copies the stored fields of
 * KreditHypoObject.HypoDarlehen into the properties with rate recalculation switched off, and
 * SetValues writes them back and rebuilds the calculation object through BuildHypos. Property
 * setters cascade. Amount and percentage pairs keep each other in step, and CalcAuszahlungsbetrag
 * and CalcRate derive the payout amount and either the monthly rate or the initial repayment.
 * Dates are clamped to their Min companions, and changes to the contract date or the payment and
 * settlement terms are passed on through AdjustDataFromDate. The Teilauszahlungen rows are
 * rebalanced by RecalcTeilauszahlungen so their percentages add up to 100, and several dialog
 * commands call SetValues first so the dialogs work on current inputs.
 */
using Rendazo.ApplicationModel.Interfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Modules.Finanzierung.Interfaces;
using Rendazo.MeinGeld.Resources;
using Rendazo.MeinGeld.Services.Dialogs;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Rendazo.Utils.Classes;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using MTermin = Rendazo.MeinGeld.Services.Base.Enums.TBuchungsArt;
using MIntervall = Rendazo.MeinGeld.Services.Base.Enums.TBuchungsIntervall;
using MZinsBindung = Rendazo.MeinGeld.Services.Base.Enums.ZinszahlungBisTilgungsbeginn;
using MFrei = Rendazo.MeinGeld.Services.Base.Enums.HoeheDerErstenRate;
using MFoerder = Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung.TFoerderZahlung;
using JaNein = Rendazo.MeinGeld.Services.Base.Enums.JaNein;
using MTilgMode = Rendazo.MeinGeld.Services.Base.Enums.RateBeiZinswechsel;
using MZinstagMode = Rendazo.MeinGeld.Services.Base.Enums.ZinstagMode;
using VerrechnungBeiJeder = Rendazo.MeinGeld.Services.Base.Enums.VerrechnungBeiJeder;

namespace Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;

/// <summary>
/// ViewModel für den Hypo-Kredit
/// </summary>
public class HypoViewModel : BausteinBaseViewModel, ITeilauszahlungProvider
{
    /// <summary>
    /// Tolerance for double comparisons. Setters treat a change smaller than this as no change and
    /// return early, and amounts or percentages this close to zero count as zero, as in
    /// CheckMoveToNextPage, RemoveZeroZahlung and the payout checks.
    /// </summary>
    private const double
        Epsilon = 0.000001;

    /// <summary>
    /// Gate for CalcRate. GetValues clears it while loading so the setters it calls do not
    /// recompute rate or initial repayment, CalcRate clears it while running so its own property
    /// assignments cannot re-enter, and BeginInit and EndInit tie it to the _init counter.
    /// </summary>
    protected bool Calc;
    /// <summary>
    /// Nesting counter for BeginInit and EndInit; Calc is true only while it is zero.
    /// </summary>
    private int _init;
    /// <summary>
    /// Backing fields for the view flags below; their setters store the value and raise
    /// PropertyChanged with no further logic.
    /// </summary>
    private bool _hidecriticalzins;
    private bool _istilgung;
    private bool _hideZinsTilgung;
    private bool _hideLaufzeit;
    private bool _hideNominalzins;
    private bool _hideNominalbetrag;
    /// <summary>
    /// Backing fields for the current begin dates and their lower bounds. The Min setters push a
    /// date up when it falls below the bound, and the date setters clamp at the bound.
    /// </summary>
    private DateTime _currentZBeginnMin;
    private DateTime _currentZBeginn;
    private DateTime _currentBeginnMin;
    private DateTime _currentBeginn;

    #region Private Backing store

    private DateTime _vertragsabschluss;
    /// <summary>
    /// Public flag checked by the ZinsfestschreibungBis and ZinsfreiBis setters. While it is true
    /// they only update the displayed date and do not write the day offset back to HypoDarlehen, so
    /// GetValues can load the stored offsets without rewriting them.
    /// </summary>
    public bool BusyZinsfestschreibungBis;
    /// <summary>
    /// Each date below has a *Min field holding its lower bound, enforced by the matching property
    /// setters.
    /// </summary>
    private DateTime _zinsfestschreibungBis;
    private DateTime _zinsfestschreibungBisMin;
    private DateTime _taggenau;
    private DateTime _taggenauMin;
    private DateTime _verrechnungsterminTaggenau;
    private DateTime _verrechnungsterminTaggenauMin;
    private DateTime _tilgungVerrechnungsTerminTaggenau; //TILGTAG
    private DateTime _tilgungVerrechnungsTerminTaggenauMin;
    private DateTime _zinsfreiBis;
    private DateTime _zinsfreiBisMin;
    private DateTime _lfdGebDate1;
    private DateTime _lfdGebDate1Min;
    private DateTime _lfdGebDate2;
    private DateTime _lfdGebDate2Min;
    private DateTime _abloesetermin;
    private DateTime _abloeseterminMin;

    /// <summary>
    /// The amount and percentage pairs below come with *Tag flags. A setter raises its flag while
    /// it updates its partner, so the partner's setter does not write back and loop.
    /// </summary>
    private double _nominalbetrag;
    private bool _disagioTag;
    private double _disagio;
    private bool _disagioProzentTag;
    private double _disagioProzent;
    private bool _disagioMitfinanziert;
    private bool _bearbeitungsGebuehrenTag;
    private double _bearbeitungsGebuehren;
    private bool _bearbeitungsGebuehrenProzentTag;
    private double _bearbeitungsGebuehrenProzent;
    private bool _bearbeitungsGebuehrMitfinanziert;
    private bool _bearbeitungsGebuehrAlsAbschlag;
    private bool _capPraemieTag;
    private double _capPraemie;
    private bool _capPraemieProzentTag;
    private double _capPraemieProzent;
    private bool _capPraemieMitfinanziert;
    private bool _capPraemmieAlsAbschlag;
    /// <summary>
    /// Payout amount after deductions, derived by CalcAuszahlungsbetrag; changing it rescales the
    /// Teilauszahlungen rows.
    /// </summary>
    private double _auszahlungsbetrag;
    private double _nominalzins;
    /// <summary>
    /// Set by CalcRate while it writes Anfangstilgung, so the Anfangstilgung setter does not
    /// recompute the rate from the value just derived.
    /// </summary>
    private bool _anfangstilgungTag;
    private double _anfangstilgung;
    /// <summary>
    /// Default captions for the initial-repayment and monthly-rate fields; the public Txt
    /// properties can replace them.
    /// </summary>
    private string _anfangstilgungTxt = "Anfangstilgung";

    /// <summary>
    /// Months from the contract date to the first rate, as computed by FinanzUtils.GetDauer in
    /// AdjustDataFromDate.
    /// </summary>
    private int _tilgungsfrei;

    /// <summary>
    /// Set by CalcRate while it writes RateProMonat, so the RateProMonat setter does not start the
    /// reverse calculation.
    /// </summary>
    private bool _rateProMonatTag;
    private double _rateProMonat;
    private string _rateProMonatTxt = "Rate pro Monat";

    /// <summary>
    /// Only assigned through its property; nothing in this class computes it.
    /// </summary>
    private DateTime _laufzeitBis;
    private MIntervall _zahlungsintervall;
    private MTermin _zahlungstermin;
    private MIntervall _verrechnungsintervall;
    private MTermin _verrechnungstermin;
    private MZinsBindung _zinszahlungBisTilgungsbeginn;
    private bool _endfaelligesDatum;
    /// <summary>
    /// _sofortigeTilgung and _notsofortigeTilgung are kept opposite by the SofortigeTilgung setter.
    /// </summary>
    private bool _sofortigeTilgung;
    private bool _notsofortigeTilgung;
    private MFrei _erstenRate;
    private MIntervall _tilgungsVerrechnungsIntervall;
    private MTermin _tilgungVerrechnungsTermin; //TILGTERM        
    private double _jaehrlicheKontoGebuehren;
    private bool _jaehrlicheKontoGebuehrenMitfinanziert;
    private double _wertermittlungskosten;
    private double _restschuldversicherung;
    private double _sonstigeGebuehren;

    /// <summary>
    /// Payout-related settings. SetValues and GetValues copy them to and from HypoDarlehen, except
    /// the Ja/Nein choice, which GetValues resets to Ja.
    /// </summary>
    private JaNein _aufWunschTeilauszahlung;
    private double _bereitstellungszinsen;
    private double _teilauszahlungszuschlag;
    private double _zinszuschlag;
    private VerrechnungBeiJeder _verrechnungBeiJeder;

    /// <summary>
    /// Conditions after the fixed-rate period. RateBeiZinswechsel and ZinstagModus are stored in
    /// HypoDarlehen as a bool and a byte.
    /// </summary>
    private double _zinsNachFest;
    private MTilgMode _rateBeiZinswechsel;
    private MZinstagMode _zinstagModus;
    private MIntervall _kontoGebIntervall;
    private bool _abloesungNachZinsbindung;

    /// <summary>
    /// Two slots of recurring fees and two slots of one-off fees; SetValues and GetValues copy both
    /// slots to the numbered HypoDarlehen fields.
    /// </summary>
    private double _lfdGeb1;
    private MIntervall _lfdGebIntervall1;
    private bool _lfdMitfinanziert1;
    private double _lfdGeb2;
    private MIntervall _lfdGebIntervall2;
    private bool _lfdMitfinanziert2;
    private double _einGeb1;
    private bool _einGebMit1;
    private bool _einGebZuschlag1;
    private double _einGeb2;
    private bool _einGebMit2;
    private bool _einGebZuschlag2;
    private double _abloeseGeb;
    /// <summary>
    /// Result of CalcCriticalZins_Execute, or -1 when the search yields no value in range.
    /// </summary>
    private double _criticalZins;
    /// <summary>
    /// Re-entry guard for RecalcTeilauszahlungen, whose row updates and CalcAuszahlungsbetrag call
    /// can lead back into it through the Auszahlungsbetrag setter.
    /// </summary>
    private bool _tobusy;
    /// <summary>
    /// Re-entry guard for OnCalcTeilauszahlungen, so row changes made while handling one row's
    /// Recalculate event are not handled again.
    /// </summary>
    private bool _busyCalcTeilauszahlungen;

    #endregion Private Backing store

    #region Commands

    /// <summary>
    /// Commands bound by the view, all created in the constructor. Only ZinskonditionenCommand has
    /// a CanExecute handler, and it returns true.
    /// </summary>
    public DelegateCommand<object> ZinskonditionenCommand { get; set; }
    public DelegateCommand<object> NominalbetragBearbeitenCommand { get; set; }
    public DelegateCommand<object> TilgungsfreieMonateCommand { get; set; }
    public DelegateCommand<object> RateProMonatCommand { get; set; }
    public DelegateCommand<object> NominalzinsCommand { get; set; }
    public DelegateCommand<object> ZinsfestschreibungBisCommand { get; set; }
    public DelegateCommand<object> ZinsfreiBisCommand { get; set; }
    public DelegateCommand<object> KritischerZinsCommand { get; set; }
    public DelegateCommand<object> CalcCriticalZinsCommand { get; set; }
    public DelegateCommand<object> BereitstellungszinsenCommand { get; set; }
    public DelegateCommand<object> VorfaelligkeitCommand { get; set; }
    public DelegateCommand<object> TilgungsrateCommand { get; set; }

    #endregion Commands

    #region Constructor

    /// <summary>
    /// Creates the commands, then calls Init to attach the loan object for the given building
    /// block.
    /// </summary>
    public HypoViewModel(IUnityContainer container, IBaustein baustein, string bezeichnung)
        : base(container, baustein)
    {
        //Commands
        ZinskonditionenCommand = new DelegateCommand<object>(Zinskonditionen_Execute, Zinskonditionen_CanExecute);
        NominalbetragBearbeitenCommand = new DelegateCommand<object>(NominalbetragBearbeiten_Execute);
        TilgungsfreieMonateCommand = new DelegateCommand<object>(TilgungsfreieMonate_Execute);
        RateProMonatCommand = new DelegateCommand<object>(RateProMonat_Execute);
        NominalzinsCommand = new DelegateCommand<object>(Nominalzins_Execute);
        ZinsfestschreibungBisCommand = new DelegateCommand<object>(ZinsfestschreibungBis_Execute);
        KritischerZinsCommand = new DelegateCommand<object>(KritischerZins_Execute);
        ZinsfreiBisCommand = new DelegateCommand<object>(ZinsfreiBis_Execute);
        CalcCriticalZinsCommand = new DelegateCommand<object>(CalcCriticalZins_Execute);
        BereitstellungszinsenCommand = new DelegateCommand<object>(Bereitstellungszinsen_Execute);
        VorfaelligkeitCommand = new DelegateCommand<object>(Vorfaelligkeit_Execute);
        TilgungsrateCommand = new DelegateCommand<object>(Tilgungsrate_Execute);

        Init(baustein, bezeichnung);
    }

    #endregion Constructor

    #region IApplicationViewModel Members

    /// <summary>
    /// Attaches KreditHypoObject. A Hypoth block supplies its HypoFest object and the name stored
    /// in it, and any other or null block gets a new KreditHypoObject named by bezeichnung. An
    /// exception is logged and, for a non-null block, reported to the user with the block's name.
    /// BezeichnungMaxLength is set in every case, and property values are loaded later by
    /// GetValues.
    /// </summary>
    public override void Init(IBaustein baustein, string bezeichnung)
    {
        try
        {
            var hypo = baustein as Hypoth;
            if (hypo == null)
            {
                KreditHypoObject = new KreditHypoObject(bezeichnung, false);
                Bezeichnung = bezeichnung;
            }
            else
            {
                KreditHypoObject = hypo.HypoFest;
                Bezeichnung = KreditHypoObject.HypoDarlehen.Bezeichnung;
            }
        }
        catch (Exception ex)
        {
            ex.Log();
            if (baustein != null)
                HinweisProvider.Show(HinweisKonstanten.HBausteinNichtGeladen,
                                     baustein.Bezeichnung);
        }
        BezeichnungMaxLength = 100;
    }

    /// <summary>
    /// The wizard may leave this page only when Nominalbetrag differs from zero by more than
    /// Epsilon. The absolute value is tested, so a negative amount also passes.
    /// </summary>
    public override bool CheckMoveToNextPage(Page wizardPage)
    {
        return Math.Abs(Nominalbetrag) > Epsilon;
    }

    #endregion IApplicationViewModel Members

    #region Private Methods

    /// <summary>
    /// Copies a tariff's conditions into HypoDarlehen, with some fixed defaults: initial repayment
    /// of 1 percent, and disagio, processing fee and account fees financed. It then reloads all
    /// view properties through GetValues.
    /// </summary>
    private void GetHypoKonditionen(IHypoKonditionen hypoKondition)
    {
        // Days from the contract date to the next multiple of 30 in FinanzUtils' day numbering. A
        // remainder of 12 gives 18, and a remainder of 0 gives 30, which the next lines turn into
        // 0.
        var chrono = 30 - FinanzUtils.DateToInt(KreditHypoObject.HypoDarlehen.VertragAbDate) % 30;
        if (chrono == 30)
        {
            chrono = 0;
        }

        KreditHypoObject.HypoDarlehen.NominalZins = hypoKondition.Zins; //Zins
        // The fixed-rate period is stored as a day offset, counting 360 per year of ZBindung plus
        // the alignment days: ZBindung 10 with chrono 18 gives 3618.
        KreditHypoObject.HypoDarlehen.Zinsfestschreibung = hypoKondition.ZBindung * 360 + chrono; //ZBindung
        KreditHypoObject.HypoDarlehen.Insitut = hypoKondition.Institut; //Institut
        // Ausz is the payout percentage, so the disagio is the rest: Ausz 98 gives DisagioProzent
        // 2.
        KreditHypoObject.HypoDarlehen.DisagioProzent = (100 - hypoKondition.Ausz);
        KreditHypoObject.HypoDarlehen.MitFinanziert = true;
        KreditHypoObject.HypoDarlehen.AnfangstilgungProz = 1;
        KreditHypoObject.HypoDarlehen.KreditGebuehrProz = hypoKondition.KreditGeb;
        KreditHypoObject.HypoDarlehen.KreditGebMitFinanz = true;
        KreditHypoObject.HypoDarlehen.BereitstellungsZinsen = hypoKondition.BereitZins;
        KreditHypoObject.HypoDarlehen.BZinsfreieMonate = hypoKondition.ZinsFrei;
        KreditHypoObject.HypoDarlehen.Wertermittlung = hypoKondition.Wertermittlung;
        KreditHypoObject.HypoDarlehen.KontoFuehrungsgebuehr = hypoKondition.KontoGeb;
        KreditHypoObject.HypoDarlehen.KontenGebMitFinanz = true;
        KreditHypoObject.HypoDarlehen.RatenTermin = hypoKondition.RatenTermin;
        KreditHypoObject.HypoDarlehen.Termin = hypoKondition.Termin;
        // A TProJahr of 0 means immediate repayment; otherwise the repayment settlement term is
        // taken over. In the immediate case TilgTermin keeps its previous value.
        if (hypoKondition.TProJahr == 0)
        {
            KreditHypoObject.HypoDarlehen.TilgSofort = true;
        }
        else
        {
            KreditHypoObject.HypoDarlehen.TilgSofort = false;
            KreditHypoObject.HypoDarlehen.TilgTermin = hypoKondition.TilgTermin;
        }

        KreditHypoObject.HypoDarlehen.VMNRatenTermin = hypoKondition.VMNRatenTermin;
        if (KreditHypoObject.HypoDarlehen.VMNRatenTermin == MTermin.fixierterTag)
        {
            // Fixed-day dates fall in the month after the contract date. If TagR, TagV or TagT
            // does not exist in that month, for example day 31 in a 30-day month, the last day of
            // that month is used.
            var nextMonth = KreditHypoObject.HypoDarlehen.VertragAbDate.AddMonths(1);
            var year = nextMonth.Year;
            var month = nextMonth.Month;
            var day = Math.Min(hypoKondition.TagR, DateTime.DaysInMonth(year, month));
            KreditHypoObject.HypoDarlehen.ErsteRateDate = new DateTime(year, month, day);
        }
        KreditHypoObject.HypoDarlehen.VMNTermin = hypoKondition.VMNTermin;
        if (KreditHypoObject.HypoDarlehen.VMNTermin == MTermin.fixierterTag)
        {
            var nextMonth = KreditHypoObject.HypoDarlehen.VertragAbDate.AddMonths(1);
            var year = nextMonth.Year;
            var month = nextMonth.Month;
            var day = Math.Min(hypoKondition.TagV, DateTime.DaysInMonth(year, month));
            KreditHypoObject.HypoDarlehen.VerrechnungsDate = new DateTime(year, month, day);
        }

        KreditHypoObject.HypoDarlehen.TMNTermin = hypoKondition.TMNTermin;
        if (KreditHypoObject.HypoDarlehen.TMNTermin == MTermin.fixierterTag)
        {
            var nextMonth = KreditHypoObject.HypoDarlehen.VertragAbDate.AddMonths(1);
            var year = nextMonth.Year;
            var month = nextMonth.Month;
            var day = Math.Min(hypoKondition.TagT, DateTime.DaysInMonth(year, month));
            KreditHypoObject.HypoDarlehen.TilgVerrechDate = new DateTime(year, month, day);
        }

        KreditHypoObject.HypoDarlehen.TeilZinsZuschlag = hypoKondition.TeilZuschlag;
        // Tariff details are stored as a char array; GetValues turns them back into Zinsdetails.
        KreditHypoObject.HypoDarlehen.InFos = hypoKondition.Details.ToCharArray();

        //Übernehmen in User-Oberfläche
        GetValues();
    }

    #endregion Private Methods

    #region Interface Implementations

    #region VmBase<KreditBausteinAdapter> Implementation

    /// <summary>
    /// Writes the view properties back into HypoDarlehen and rebuilds the payout, Sondertilgung and
    /// Tilgungsstaffel lists from the view collections. It then calls BuildHypos so the calculation
    /// object reflects the copied inputs. TilgFreiMonate is computed from VertragAbDate and
    /// ErsteRateDate, so both must be written before that step.
    /// </summary>
    public override void SetValues()
    {
        KreditHypoObject.HypoDarlehen.Bezeichnung = Bezeichnung;
        KreditHypoObject.HypoDarlehen.NominalBetrag = Nominalbetrag;
        KreditHypoObject.HypoDarlehen.NominalZins = Nominalzins;
        KreditHypoObject.HypoDarlehen.AnfangstilgungProz = Anfangstilgung;
        KreditHypoObject.HypoDarlehen.VertragAbDate = Vertragsabschluss;
        KreditHypoObject.HypoDarlehen.VMNTermin = Verrechnungstermin;
        KreditHypoObject.HypoDarlehen.Termin = Verrechnungsintervall;
        KreditHypoObject.HypoDarlehen.TilgSofort = SofortigeTilgung;
        // With a fixed day, the chosen Taggenau is kept. Otherwise the first rate date is the
        // contract day number plus 30 per repayment-free month, aligned to the payment term: 6
        // months add 180.
        if (Zahlungstermin == MTermin.fixierterTag)
            KreditHypoObject.HypoDarlehen.ErsteRateDate = Taggenau;
        else
        {
            var iTilgDate = FinanzUtils.DateToInt(Vertragsabschluss) + (Tilgungsfrei * 30);
            KreditHypoObject.HypoDarlehen.ErsteRateDate = GetZahlungsdatum(FinanzUtils.IntDateToDateTime(iTilgDate),
                                                                           Zahlungstermin, MIntervall.KeinIntervall);
        }

        KreditHypoObject.HypoDarlehen.RatenTermin = Zahlungsintervall;

        KreditHypoObject.HypoDarlehen.VMNRatenTermin = Zahlungstermin;

        // The stored payout list is rebuilt from the rows. The percentage goes to WohnPraem, the
        // date to Jahr and the remark to sComment, the same fields GetValues reads back.
        KreditHypoObject.HypoDarlehen.TeilZahlungListe.Clear();
        if ((Teilauszahlungen != null) && (Teilauszahlungen.Count > 0))
            foreach (var pteilausz in Teilauszahlungen)
            {
                var foerdZahl = new MFoerder();
                foerdZahl.rTFoerderung.WohnPraem = pteilausz.Prozent;
                foerdZahl.rTFoerderung.Jahr = pteilausz.Datum;
                foerdZahl.rTFoerderung.sComment = pteilausz.Bemerkung;
                KreditHypoObject.HypoDarlehen.TeilZahlungListe.Add(foerdZahl);
            }

        KreditHypoObject.HypoDarlehen.BereitstellungsZinsen = Bereitstellungszinsen;
        // Stored as the difference of the two FinanzUtils day numbers, the same value the
        // ZinsfreiBis setter writes.
        KreditHypoObject.HypoDarlehen.BZinsfreieMonate = FinanzUtils.DateToInt(ZinsfreiBis) -
                                                         FinanzUtils.DateToInt(Vertragsabschluss);
        // Stored as a bool that is true only for JederVermietungsMonat; GetValues maps false back
        // to NurVermietungsBeginn.
        KreditHypoObject.HypoDarlehen.BereitZinsAt = VerrechnungBeiJeder == VerrechnungBeiJeder.JederVermietungsMonat;
        KreditHypoObject.HypoDarlehen.TeilZuschlag = Teilauszahlungszuschlag;
        KreditHypoObject.HypoDarlehen.TeilZinsZuschlag = Zinszuschlag;
        KreditHypoObject.HypoDarlehen.KontenGebMitFinanz = JaehrlicheKontoGebuehrenMitfinanziert;
        KreditHypoObject.HypoDarlehen.KontoFuehrungsgebuehr = JaehrlicheKontoGebuehren;
        KreditHypoObject.HypoDarlehen.KontoGebIntervall = KontoGebIntervall;

        // Fixed-rate period as a day offset from the contract date. GetValues and
        // AdjustDataFromDate add it to the contract day number to rebuild the end date.
        KreditHypoObject.HypoDarlehen.Zinsfestschreibung = FinanzUtils.DateToInt(ZinsfestschreibungBis) -
                                                           FinanzUtils.DateToInt(Vertragsabschluss);
        KreditHypoObject.HypoDarlehen.ZinsNachFest = ZinsNachFest;
        //Tabelle löschen
        KreditHypoObject.HypoDarlehen.SonderTilgung.Clear();
        //Werte kopieren
        if ((SonderZahlungen != null) && (SonderZahlungen.Count > 0))
            foreach (var pSonder in SonderZahlungen)
            {
                //Neuen addieren
                var son = new TSonderZahlung();
                son.Anzahl = pSonder.Anzahl;
                son.Betrag = pSonder.Betrag;
                son.Periode = pSonder.Periode;
                son.Beginn = pSonder.Datum;
                son.Bemerkung = pSonder.Bemerkung;
                KreditHypoObject.HypoDarlehen.SonderTilgung.Add(son);
            }

        //Insitut
        KreditHypoObject.HypoDarlehen.Insitut = Bank;
        KreditHypoObject.HypoDarlehen.Verwendungszweck = SelectedVwz;
        //Anfangstilgung in DM
        KreditHypoObject.HypoDarlehen.AnfangsTilgungDEM = RateProMonat * 12.0;
        KreditHypoObject.HypoDarlehen.DisagioBetrag = Disagio;
        KreditHypoObject.HypoDarlehen.DisagioProzent = DisagioProzent;
        KreditHypoObject.HypoDarlehen.MitFinanziert = DisagioMitfinanziert;
        KreditHypoObject.HypoDarlehen.KreditGebuehrDEM = BearbeitungsGebuehren;
        KreditHypoObject.HypoDarlehen.KreditGebuehrProz = BearbeitungsGebuehrenProzent;
        KreditHypoObject.HypoDarlehen.KreditGebMitFinanz = BearbeitungsGebuehrMitfinanziert;
        KreditHypoObject.HypoDarlehen.KreditGebAbschlag = BearbeitungsGebuehrAlsAbschlag;
        KreditHypoObject.HypoDarlehen.TilgFreiMonate = Tilgungsfrei;
        KreditHypoObject.HypoDarlehen.Abloesung = AbloesungNachZinsbindung;
        //Tilg_frei_Monate in Monaten
        KreditHypoObject.HypoDarlehen.TilgFreiMonate = FinanzUtils.GetDauer(KreditHypoObject.HypoDarlehen.VertragAbDate,
                                                                            KreditHypoObject.HypoDarlehen.ErsteRateDate);
        KreditHypoObject.HypoDarlehen.VerrechnungsDate = VerrechnungsterminTaggenau;
        // ZinsKumulu is true only for AufTilgungsKonto; GetValues maps false back to
        // AufGesondertemKonto.
        KreditHypoObject.HypoDarlehen.ZinsKumulu =
            ZinszahlungBisTilgungsbeginn == MZinsBindung.AufTilgungsKonto;
        KreditHypoObject.HypoDarlehen.TMNTermin = TilgungVerrechnungsTermin;
        KreditHypoObject.HypoDarlehen.TilgTermin = TilgungsVerrechnungsIntervall;
        KreditHypoObject.HypoDarlehen.TilgVerrechDate = TilgungVerrechnungsTerminTaggenau;
        // The enum is stored as a number and cast back in GetValues.
        KreditHypoObject.HypoDarlehen.HoeheErsteRate = (int)ErstenRate;
        KreditHypoObject.HypoDarlehen.Wertermittlung = Wertermittlungskosten;
        KreditHypoObject.HypoDarlehen.Restschuldversicherung = Restschuldversicherung;
        KreditHypoObject.HypoDarlehen.SonstigeGebuehren = SonstigeGebuehren;
        // RateRestschuld is true only for RateNachAblauf; when loaded, false becomes
        // RateReduzieren.
        KreditHypoObject.HypoDarlehen.RateRestschuld = RateBeiZinswechsel == MTilgMode.RateNachAblauf;
        KreditHypoObject.HypoDarlehen.Usance = (byte)ZinstagModus;

        //LFD
        KreditHypoObject.HypoDarlehen.LfdGeb = LfdGeb1;
        KreditHypoObject.HypoDarlehen.LfdGebIntervall = LfdGebIntervall1;
        KreditHypoObject.HypoDarlehen.LfdGebBeginn = LfdGebDate1;
        KreditHypoObject.HypoDarlehen.LfdGebMitFinaz = LfdMitfinanziert1;
        KreditHypoObject.HypoDarlehen.LfdGeb2 = LfdGeb2;
        KreditHypoObject.HypoDarlehen.LfdGebIntervall2 = LfdGebIntervall2;
        KreditHypoObject.HypoDarlehen.LfdGebBeginn2 = LfdGebDate2;
        KreditHypoObject.HypoDarlehen.LfdGebMitFinaz2 = LfdMitfinanziert2;

        //Einmalgebühren
        KreditHypoObject.HypoDarlehen.EinGeb = EinGeb1;
        KreditHypoObject.HypoDarlehen.EinGebMitFinanz = EinGebMit1;
        KreditHypoObject.HypoDarlehen.EinGebZuschlag = EinGebZuschlag1;
        KreditHypoObject.HypoDarlehen.EinGeb2 = EinGeb2;
        KreditHypoObject.HypoDarlehen.EinGebMitFinanz2 = EinGebMit2;
        KreditHypoObject.HypoDarlehen.EinGebZuschlag2 = EinGebZuschlag2;

        //Vorfälligkeit
        KreditHypoObject.HypoDarlehen.VorfaelligDate = Abloesetermin;
        KreditHypoObject.HypoDarlehen.VorfaelligGeb = AbloeseGeb;

        //Rate Pro Jahr Staffel
        KreditHypoObject.HypoDarlehen.DatumTilgung.Clear();
        // DatumTilgung receives the Tilgungsstaffel entries. Tilgungsstaffel is assigned in
        // GetValues, so this loop expects GetValues to have run.
        foreach (var foerd in Tilgungsstaffel)
            KreditHypoObject.HypoDarlehen.DatumTilgung.Add(foerd);

        // Runs last so the rebuild sees all values copied above. The commands that call SetValues
        // rely on this before they hand HypoKredit to a dialog.
        KreditHypoObject.BuildHypos();
    }

    /// <summary>
    /// holt die Notizen in das ViewModel
    /// </summary>
    /// <param name="notizen"></param>
    public override void SetNotizen(string notizen)
    {
        // Notes are read and written directly on HypoDarlehen, so SetValues and GetValues do not
        // copy them.
        KreditHypoObject.HypoDarlehen.Notizen = notizen;
    }

    /// <summary>
    /// holt die Notizen aus dem ViewModel
    /// </summary>
    /// <returns></returns>
    public override string GetNotizen()
    {
        return KreditHypoObject.HypoDarlehen.Notizen;
    }

    /// <summary>
    /// setzt die Werte in den Baustein zurück
    /// </summary>
    public override void SetKreditObject()
    {
        // Stores the edited loan object in the block only when the block is a Hypoth; for any
        // other block nothing happens.
        var hypo = Baustein as Hypoth;

        if (hypo != null) hypo.HypoFest = KreditHypoObject;
    }

    /// <summary>
    /// <para>holt die Werte aus dem Baustein in die ViewModel Properties</para>
    /// <para>diese Methode darf nicht öfter aufgerufen werden, da die Property-Changed-Events sonst mehrfach auftreten</para>
    /// </summary>
    public override void GetValues()
    {
        // Loads the stored fields into the properties. The setters cascade, so the order matters:
        // Nominalbetrag comes before the amounts derived from it, and the payment term comes
        // before Taggenau.
        try
        {
            // Disables CalcRate for the whole load. The finally block re-enables it even after an
            // exception, regardless of the BeginInit counter.
            Calc = false;
            Bank = KreditHypoObject.HypoDarlehen.Insitut;

            SelectedVwz = KreditHypoObject.HypoDarlehen.Verwendungszweck;

            Nominalbetrag = KreditHypoObject.HypoDarlehen.NominalBetrag;
            // AnfangsTilgungDEM holds the annual amount, which is divided by 12 for the monthly
            // rate.
            RateProMonat = KreditHypoObject.HypoDarlehen.AnfangsTilgungDEM / 12;
            // Disagio is set before DisagioProzent, so the stored percentage decides the final
            // amount. With Nominalbetrag 100000, DisagioBetrag 2000 and DisagioProzent 3, Disagio
            // first yields 2 percent, and the percentage setter then turns the amount into 3000.
            Disagio = KreditHypoObject.HypoDarlehen.DisagioBetrag;
            DisagioProzent = KreditHypoObject.HypoDarlehen.DisagioProzent;
            DisagioMitfinanziert = KreditHypoObject.HypoDarlehen.MitFinanziert;
            ZinsNachFest = KreditHypoObject.HypoDarlehen.ZinsNachFest;
            RateBeiZinswechsel = KreditHypoObject.HypoDarlehen.RateRestschuld
                                     ? MTilgMode.RateNachAblauf
                                     : MTilgMode.RateReduzieren;
            ZinstagModus = (MZinstagMode)KreditHypoObject.HypoDarlehen.Usance;
            KontoGebIntervall = KreditHypoObject.HypoDarlehen.KontoGebIntervall;
            JaehrlicheKontoGebuehrenMitfinanziert = KreditHypoObject.HypoDarlehen.KontenGebMitFinanz;
            JaehrlicheKontoGebuehren = KreditHypoObject.HypoDarlehen.KontoFuehrungsgebuehr;
            Wertermittlungskosten = KreditHypoObject.HypoDarlehen.Wertermittlung;
            Restschuldversicherung = KreditHypoObject.HypoDarlehen.Restschuldversicherung;
            SonstigeGebuehren = KreditHypoObject.HypoDarlehen.SonstigeGebuehren;

            //Default für Beginndatum setzen, falls LFD noch nicht gesetzt
            if (!Calc)
            {
                // A recurring fee of zero gets its start date set to the contract date in the
                // stored record before loading, so the date field starts at the contract date.
                if (Math.Abs(KreditHypoObject.HypoDarlehen.LfdGeb) < Epsilon)
                    KreditHypoObject.HypoDarlehen.LfdGebBeginn = KreditHypoObject.HypoDarlehen.VertragAbDate;
                if (Math.Abs(KreditHypoObject.HypoDarlehen.LfdGeb2) < Epsilon)
                    KreditHypoObject.HypoDarlehen.LfdGebBeginn2 = KreditHypoObject.HypoDarlehen.VertragAbDate;
            }
            LfdGeb1 = KreditHypoObject.HypoDarlehen.LfdGeb;
            LfdGebIntervall1 = KreditHypoObject.HypoDarlehen.LfdGebIntervall;
            LfdGebDate1 = KreditHypoObject.HypoDarlehen.LfdGebBeginn;
            LfdMitfinanziert1 = KreditHypoObject.HypoDarlehen.LfdGebMitFinaz;
            LfdGeb2 = KreditHypoObject.HypoDarlehen.LfdGeb2;
            LfdGebIntervall2 = KreditHypoObject.HypoDarlehen.LfdGebIntervall2;
            LfdGebDate2 = KreditHypoObject.HypoDarlehen.LfdGebBeginn2;
            LfdMitfinanziert2 = KreditHypoObject.HypoDarlehen.LfdGebMitFinaz2;
            EinGeb1 = KreditHypoObject.HypoDarlehen.EinGeb;
            EinGeb2 = KreditHypoObject.HypoDarlehen.EinGeb2;
            EinGebMit1 = KreditHypoObject.HypoDarlehen.EinGebMitFinanz;
            EinGebMit2 = KreditHypoObject.HypoDarlehen.EinGebMitFinanz2;
            EinGebZuschlag1 = KreditHypoObject.HypoDarlehen.EinGebZuschlag;
            EinGebZuschlag2 = KreditHypoObject.HypoDarlehen.EinGebZuschlag2;
            AbloesungNachZinsbindung = KreditHypoObject.HypoDarlehen.Abloesung;

            // While this flag is set, the two assignments below and the ones AdjustDataFromDate
            // makes after a contract date change leave the stored day offsets as they are.
            BusyZinsfestschreibungBis = true;
            // When the contract date changes, its setter runs AdjustDataFromDate, which resets the
            // Min bounds and rebuilds the dependent dates; a stored day 31 becomes day 30 in the
            // property.
            Vertragsabschluss = KreditHypoObject.HypoDarlehen.VertragAbDate;
            ZinsfestschreibungBis = FinanzUtils.IntDateToDateTime(
                KreditHypoObject.HypoDarlehen.Zinsfestschreibung + FinanzUtils.DateToInt(
                    KreditHypoObject.HypoDarlehen.VertragAbDate));
            ZinsfreiBis =
                FinanzUtils.IntDateToDateTime(KreditHypoObject.HypoDarlehen.BZinsfreieMonate + FinanzUtils.DateToInt(
                                                  KreditHypoObject.HypoDarlehen.VertragAbDate));
            BusyZinsfestschreibungBis = false;

            // Same order as for the disagio: the stored percentage decides the final fee amount.
            BearbeitungsGebuehren = KreditHypoObject.HypoDarlehen.KreditGebuehrDEM;
            BearbeitungsGebuehrenProzent = KreditHypoObject.HypoDarlehen.KreditGebuehrProz;
            BearbeitungsGebuehrMitfinanziert = KreditHypoObject.HypoDarlehen.KreditGebMitFinanz;
            BearbeitungsGebuehrAlsAbschlag = KreditHypoObject.HypoDarlehen.KreditGebAbschlag;
            // The choice always starts as Ja. Its setter detaches OnCalcTeilauszahlungen from the
            // rows of a previously loaded collection and rebalances them before the collection is
            // replaced below.
            AufWunschTeilauszahlung = JaNein.Ja;
            Nominalzins = KreditHypoObject.HypoDarlehen.NominalZins;
            Anfangstilgung = KreditHypoObject.HypoDarlehen.AnfangstilgungProz;
            Zahlungsintervall = KreditHypoObject.HypoDarlehen.RatenTermin;
            Zahlungstermin = KreditHypoObject.HypoDarlehen.VMNRatenTermin;
            // The payment interval and term are set first so the Taggenau setter aligns the date
            // to the loaded term.
            Taggenau = KreditHypoObject.HypoDarlehen.ErsteRateDate;
            Verrechnungsintervall = KreditHypoObject.HypoDarlehen.Termin;
            Verrechnungstermin = KreditHypoObject.HypoDarlehen.VMNTermin;
            VerrechnungsterminTaggenau = KreditHypoObject.HypoDarlehen.VerrechnungsDate;
            ZinszahlungBisTilgungsbeginn = KreditHypoObject.HypoDarlehen.ZinsKumulu
                                               ? MZinsBindung.AufTilgungsKonto
                                               : MZinsBindung.AufGesondertemKonto;
            SofortigeTilgung = KreditHypoObject.HypoDarlehen.TilgSofort;
            ErstenRate = (MFrei)KreditHypoObject.HypoDarlehen.HoeheErsteRate;
            TilgungsVerrechnungsIntervall = KreditHypoObject.HypoDarlehen.TilgTermin;
            TilgungVerrechnungsTermin = KreditHypoObject.HypoDarlehen.TMNTermin;
            TilgungVerrechnungsTerminTaggenau = KreditHypoObject.HypoDarlehen.TilgVerrechDate;
            // When the value differs, the setter runs AdjustDataFromDate, which rebuilds Taggenau
            // from the contract date plus these months, aligned to the payment term.
            Tilgungsfrei = KreditHypoObject.HypoDarlehen.TilgFreiMonate;
            VerrechnungBeiJeder = KreditHypoObject.HypoDarlehen.BereitZinsAt
                                      ? VerrechnungBeiJeder.JederVermietungsMonat
                                      : VerrechnungBeiJeder.NurVermietungsBeginn;
            Bereitstellungszinsen = KreditHypoObject.HypoDarlehen.BereitstellungsZinsen;
            Teilauszahlungszuschlag = KreditHypoObject.HypoDarlehen.TeilZuschlag;
            Zinszuschlag = KreditHypoObject.HypoDarlehen.TeilZinsZuschlag;
            Abloesetermin = KreditHypoObject.HypoDarlehen.VorfaelligDate;
            AbloeseGeb = KreditHypoObject.HypoDarlehen.VorfaelligGeb;

            //Auszahlungen
            Teilauszahlungen = new ObservableCollection<Teilauszahlung>();
            // An empty stored list gets one default payout of 100 percent on the contract date,
            // added to HypoDarlehen itself.
            if (KreditHypoObject.HypoDarlehen.TeilZahlungListe.Count == 0)
            {
                var foerdZahl = new MFoerder();
                foerdZahl.Prozent = 100;
                foerdZahl.Datum = KreditHypoObject.HypoDarlehen.VertragAbDate;
                KreditHypoObject.HypoDarlehen.TeilZahlungListe.Add(foerdZahl);
            }

            if (KreditHypoObject.HypoDarlehen.TeilZahlungListe.Count > 0)
                foreach (MFoerder pTeilAus in KreditHypoObject.HypoDarlehen.TeilZahlungListe)
                {
                    // Each row's amount comes from the current Auszahlungsbetrag and its
                    // percentage. Rows whose amount is within Epsilon of zero are not shown,
                    // though their Recalculate handler is still attached.
                    var teilausz = new Teilauszahlung(Auszahlungsbetrag, pTeilAus.rTFoerderung.WohnPraem);
                    teilausz.DatumMin = KreditHypoObject.HypoDarlehen.VertragAbDate;
                    teilausz.Datum = pTeilAus.rTFoerderung.Jahr;
                    teilausz.Bemerkung = pTeilAus.rTFoerderung.sComment;
                    teilausz.Recalculate += OnCalcTeilauszahlungen;
                    if (Math.Abs(teilausz.Betrag) >= Epsilon)
                        Teilauszahlungen.Add(teilausz);
                }

            //Tilgungsfreie Staffel
            Tilgungsstaffel = new ObservableCollection<MFoerder>();
            // Tilgungsstaffel gets the stored entries themselves, and SetValues puts them back
            // into DatumTilgung.
            foreach (MFoerder foerd in KreditHypoObject.HypoDarlehen.DatumTilgung)
                Tilgungsstaffel.Add(foerd);

            //Sondertilgung
            SonderZahlungen = new ObservableCollection<Sondertilgung>();
            // Special repayments get the contract date as their lower bound and are wired to
            // OnCalcSondertilgungen for deletion.
            if (KreditHypoObject.HypoDarlehen.SonderTilgung.Count > 0)
                foreach (TSonderZahlung pSon in KreditHypoObject.HypoDarlehen.SonderTilgung)
                {
                    var son = new Sondertilgung(KreditHypoObject.HypoDarlehen.VertragAbDate);
                    son.Datum = pSon.Beginn;
                    son.Anzahl = pSon.Anzahl;
                    son.Betrag = pSon.Betrag;
                    son.Bemerkung = pSon.Bemerkung;
                    son.Periode = pSon.Periode;
                    son.Recalculate += OnCalcSondertilgungen;
                    SonderZahlungen.Add(son);
                }

            // Zinsdetails is left unchanged when no tariff details are stored.
            if (KreditHypoObject.HypoDarlehen.InFos != null)
                Zinsdetails = new string(KreditHypoObject.HypoDarlehen.InFos);
        }
        finally
        {
            Calc = true;
        }
    }

    #endregion VmBase<KreditBausteinAdapter> Implementation

    #endregion Interface Implementations

    #region Properties

    /// <summary>
    /// The shared loan object. HypoDarlehen holds the inputs copied by SetValues and GetValues, and
    /// HypoKredit is the object handed to the calculation dialogs.
    /// </summary>
    public IKreditHypoObject KreditHypoObject { get; set; }

    #region Init

    /// <summary>
    /// initialisiert den Sättigungszähler beim Holen der Konditionen
    /// </summary>
    public void BeginInit()
    {
        // Each BeginInit raises the counter and switches CalcRate off. Matching EndInit calls
        // lower it, and CalcRate is enabled again only when the count is back at zero, so two
        // BeginInit calls need two EndInit calls.
        _init++;
        Calc = _init == 0;
    }

    /// <summary>
    /// schaltet den Sättigungszähler für die Konditionen ab
    /// </summary>
    public void EndInit()
    {
        // Extra EndInit calls cannot drive the counter below zero.
        _init--;
        if (_init < 0) _init = 0;
        Calc = _init == 0;
    }

    #endregion Init

    #region Property: HideCriticalZins

    /// <summary>
    /// Ausblenden Kritsche Kombination von Verkaufserlös und Immo-Zins
    /// </summary>
    public bool HideCriticalZins { get => _hidecriticalzins;

        set
        {
            _hidecriticalzins = value;
            OnPropertyChanged("HideCriticalZins");
        }
    }

    #endregion Property: HideCriticalZins

    #region Property: IsTilgung

    /// <summary>
    /// Switches the rate logic. When true, CalcRate uses only Anfangstilgung without Nominalzins,
    /// and CurrentZBeginnMin is pinned to ZinsfestschreibungBis. Changing it does not itself
    /// trigger a recalculation.
    /// </summary>
    public bool IsTilgung
    {
        get => _istilgung;

        set
        {
            _istilgung = value;
            OnPropertyChanged("IsTilgung");
        }
    }

    #endregion Property: IsTilgung

    #region Property: HideZinsTilgung

    public bool HideZinsTilgung
    {
        get => _hideZinsTilgung;

        set
        {
            _hideZinsTilgung = value;
            OnPropertyChanged("HideZinsTilgung");
        }
    }

    #endregion Property: HideZinsTilgung

    #region Property: HideLaufzeit

    public bool HideLaufzeit
    {
        get => _hideLaufzeit;

        set
        {
            _hideLaufzeit = value;
            OnPropertyChanged("HideLaufzeit");
        }
    }

    #endregion Property: HideLaufzeit

    #region Property: HideNominalzins

    public bool HideNominalzins
    {
        get => _hideNominalzins;

        set
        {
            _hideNominalzins = value;
            OnPropertyChanged("HideNominalzins");
        }
    }

    #endregion Property: HideNominalzins

    #region Property: HideNominalbetrag

    public bool HideNominalbetrag
    {
        get => _hideNominalbetrag;

        set
        {
            _hideNominalbetrag = value;
            OnPropertyChanged("HideNominalbetrag");
        }
    }

    #endregion Property: HideNominalbetrag

    #region Property: CurrentZBeginnMin

    /// <summary>
    /// kleinstmöglicher Zinsbindungsbeginn
    /// des Zinsbindungszeitraumes
    /// der über den Zins herunterzahlt wird
    /// </summary>
    public DateTime CurrentZBeginnMin
    {
        get => _currentZBeginnMin;

        set
        {
            // With IsTilgung, the given value is ignored and the bound becomes
            // ZinsfestschreibungBis. A current begin below the bound is moved up through its
            // setter, which raises the notification; the bound itself raises none.
            _currentZBeginnMin = value;
            if (IsTilgung) //< über Tilgung herunterzahlen?
                _currentZBeginnMin = ZinsfestschreibungBis;

            //Muss das Ende über den vorhandenen Wert geschoben werden?
            if (_currentZBeginn < _currentZBeginnMin)
                CurrentZBeginn = _currentZBeginnMin;
        }
    }

    #endregion Property: CurrentZBeginnMin

    #region Property: CurrentZBeginn

    /// <summary>
    /// Zinsbindungsbeginn
    /// des Zinsbindungszeitraumes
    /// der über den Zins herunterzahlt wird
    /// </summary>
    public DateTime CurrentZBeginn
    {
        get => _currentZBeginn;

        set
        {
            // A value before the bound is raised to it.
            _currentZBeginn = value;
            if (_currentZBeginn < _currentZBeginnMin)
                _currentZBeginn = _currentZBeginnMin;
            OnPropertyChanged("CurrentZBeginn");
        }
    }

    #endregion Property: CurrentZBeginn

    #region Property: CurrentBeginnMin

    /// <summary>
    /// kleinstmöglicher Beginn des zu bearbeitendem Zeitraumes
    /// </summary>
    public DateTime CurrentBeginnMin
    {
        get => _currentBeginnMin;

        set
        {
            // Raises CurrentBeginn through its setter when it is below the new bound; the bound
            // itself sends no notification.
            _currentBeginnMin = value;
            if (_currentBeginn < _currentBeginnMin)
                CurrentBeginn = _currentBeginnMin;
        }
    }

    #endregion Property: CurrentBeginnMin

    #region Property: CurrentBeginn

    /// <summary>
    /// Beginn des zu bearbeitendem Zeitraumes
    /// </summary>
    public DateTime CurrentBeginn
    {
        get => _currentBeginn;

        set
        {
            _currentBeginn = value;
            if (_currentBeginn < _currentBeginnMin)
                _currentBeginn = _currentBeginnMin;
            OnPropertyChanged("CurrentBeginn");
        }
    }

    #endregion Property: CurrentBeginn

    #region Property: Vertragsabschluss

    public DateTime Vertragsabschluss
    {
        get => _vertragsabschluss;

        set
        {
            if (value == _vertragsabschluss)
                return;

            //Ergebnis mit 31 Tagen ist fehlerhaft
            if (value.Day == 31)
                value = new DateTime(value.Year, value.Month, 30);

            // Stored before AdjustDataFromDate runs, because that method reads _vertragsabschluss
            // to rebuild the Min bounds and dependent dates; the notification follows last.
            _vertragsabschluss = value;
            AdjustDataFromDate("Vertragsabschluss");
            OnPropertyChanged("Vertragsabschluss");
        }
    }

    #endregion Property: Vertragsabschluss

    #region Property: ZinsFestCaption

    public string ZinsFestCaption
    {
        get
        {
            // Switches the caption between term end and fixed-rate end depending on IsVariabel.
            if (IsVariabel)
                return "Laufzeit bis";
            return "Zins fest bis";
        }
    }

    #endregion Property: ZinsFestCaption

    #region Property: ZinsfestschreibungBis

    public DateTime ZinsfestschreibungBis
    {
        get => _zinsfestschreibungBis;

        set
        {
            // This setter has no equality check. Every assignment clamps to the lower bound,
            // updates AbloesungNachZinsbindung for a variable loan, and writes the day offset to
            // HypoDarlehen unless BusyZinsfestschreibungBis is set.
            _zinsfestschreibungBis = value;
            if (_zinsfestschreibungBis < _zinsfestschreibungBisMin)
                _zinsfestschreibungBis = _zinsfestschreibungBisMin;

            // For a variable loan, an end date after the lower bound turns on redemption after the
            // fixed period. A date at the bound turns it off, which also zeroes AbloeseGeb.
            if (IsVariabel)
            {
                if (_zinsfestschreibungBis > _zinsfestschreibungBisMin)
                    AbloesungNachZinsbindung = true;
                else
                    AbloesungNachZinsbindung = false;
            }

            if (!BusyZinsfestschreibungBis)
            {
                // Day offset from the contract date, the form stored in Zinsfestschreibung: end
                // day number 3700 and contract day number 100 give 3600.
                KreditHypoObject.HypoDarlehen.Zinsfestschreibung =
                    FinanzUtils.DateToInt(_zinsfestschreibungBis) - FinanzUtils.DateToInt(_vertragsabschluss);
            }
            OnPropertyChanged("ZinsfestschreibungBis");
        }
    }

    #endregion Property: ZinsfestschreibungBis

    #region Property: ZinsfestschreibungBisMin

    public DateTime ZinsfestschreibungBisMin
    {
        get => _zinsfestschreibungBisMin;

        set
        {
            if (_zinsfestschreibungBisMin == value) return;
            // Raising the bound pushes an earlier end date up through the setter, so the stored
            // offset and the notification are updated too.
            _zinsfestschreibungBisMin = value;
            if (_zinsfestschreibungBis < _zinsfestschreibungBisMin)
                ZinsfestschreibungBis = _zinsfestschreibungBisMin;
        }
    }

    #endregion Property: ZinsfestschreibungBisMin

    #region Property: Taggenau

    public DateTime Taggenau
    {
        get => _taggenau;

        set
        {
            // After clamping, AdjustDataFromDate sets Taggenau again to the date aligned with the
            // payment term. That nested call stops at the equality check once the aligned date is
            // already stored.
            if (value == _taggenau) return;
            _taggenau = value;
            if (_taggenau < _taggenauMin)
                _taggenau = _taggenauMin;
            AdjustDataFromDate("Taggenau");
            OnPropertyChanged("Taggenau");
        }
    }

    #endregion Property: Taggenau

    #region Property: TaggenauMin

    public DateTime TaggenauMin
    {
        get => _taggenauMin;

        set
        {
            if (_taggenauMin == value) return;
            // A higher bound moves the current date up through the Taggenau setter, which also
            // realigns it.
            _taggenauMin = value;
            if (_taggenau < _taggenauMin)
                Taggenau = _taggenauMin;
        }
    }

    #endregion Property: TaggenauMin

    #region Property: VerrechnungsterminTaggenau

    public DateTime VerrechnungsterminTaggenau
    {
        get => _verrechnungsterminTaggenau;

        set
        {
            // The date is clamped, then realigned by AdjustDataFromDate to the interest settlement
            // term, which also recomputes Tilgungsfrei.
            if (_verrechnungsterminTaggenau == value) return;
            _verrechnungsterminTaggenau = value;
            if (_verrechnungsterminTaggenau < _verrechnungsterminTaggenauMin)
                _verrechnungsterminTaggenau = _verrechnungsterminTaggenauMin;
            AdjustDataFromDate("VerrechnungsterminTaggenau");
            OnPropertyChanged("VerrechnungsterminTaggenau");
        }
    }

    #endregion Property: VerrechnungsterminTaggenau

    #region Property: VerrechnungsterminTaggenauMin

    public DateTime VerrechnungsterminTaggenauMin
    {
        get => _verrechnungsterminTaggenauMin;

        set
        {
            if (_verrechnungsterminTaggenauMin == value) return;
            _verrechnungsterminTaggenauMin = value;
            if (_verrechnungsterminTaggenau < _verrechnungsterminTaggenauMin)
                VerrechnungsterminTaggenau = _verrechnungsterminTaggenauMin;
        }
    }

    #endregion Property: VerrechnungsterminTaggenauMin

    #region TilgungVerrechnungsTerminTaggenau

    /// <summary>
    /// kleinstmögliches Verrechnungsdatum für die Tilgung
    /// </summary>
    public DateTime TilgungVerrechnungsTerminTaggenau //TILGTAG
    {
        get => _tilgungVerrechnungsTerminTaggenau;

        set
        {
            // The date is clamped, then realigned by AdjustDataFromDate to the repayment
            // settlement term.
            if (_tilgungVerrechnungsTerminTaggenau == value) return;
            _tilgungVerrechnungsTerminTaggenau = value;
            if (_tilgungVerrechnungsTerminTaggenau < _tilgungVerrechnungsTerminTaggenauMin)
                _tilgungVerrechnungsTerminTaggenau = _tilgungVerrechnungsTerminTaggenauMin;
            AdjustDataFromDate("TilgungVerrechnungsTerminTaggenau");
            OnPropertyChanged("TilgungVerrechnungsTerminTaggenau");
        }
    }

    #endregion TilgungVerrechnungsTerminTaggenau

    #region TilgungVerrechnungsTerminTaggenauMin

    public DateTime TilgungVerrechnungsTerminTaggenauMin
    {
        get => _tilgungVerrechnungsTerminTaggenauMin;

        set
        {
            if (_tilgungVerrechnungsTerminTaggenauMin == value) return;
            _tilgungVerrechnungsTerminTaggenauMin = value;
            if (_tilgungVerrechnungsTerminTaggenau < _tilgungVerrechnungsTerminTaggenauMin)
                TilgungVerrechnungsTerminTaggenau = _tilgungVerrechnungsTerminTaggenauMin;
        }
    }

    #endregion TilgungVerrechnungsTerminTaggenauMin

    #region Property: ZinsfreiBis

    /// <summary>
    /// kleinster ZInsfreier Zeitraum gemessen
    /// von Vertragsabschluss
    /// </summary>
    public DateTime ZinsfreiBis
    {
        get => _zinsfreiBis;

        set
        {
            // Writes the day offset from the contract date to BZinsfreieMonate unless
            // BusyZinsfestschreibungBis is set, like the ZinsfestschreibungBis setter.
            if (_zinsfreiBis == value) return;
            _zinsfreiBis = value;
            if (_zinsfreiBis < _zinsfreiBisMin)
                _zinsfreiBis = _zinsfreiBisMin;

            if (!BusyZinsfestschreibungBis)
                KreditHypoObject.HypoDarlehen.BZinsfreieMonate =
                    FinanzUtils.DateToInt(_zinsfreiBis) - FinanzUtils.DateToInt(_vertragsabschluss);

            OnPropertyChanged("ZinsfreiBis");
        }
    }

    #endregion Property: ZinsfreiBis

    #region Property: ZinsfreiBisMin

    /// <summary>
    /// kleinste Zinsfreie Zeitraum gemessen
    /// von Vertragsabschluss
    /// </summary>
    public DateTime ZinsfreiBisMin
    {
        get => _zinsfreiBisMin;

        set
        {
            if (_zinsfreiBisMin == value) return;
            _zinsfreiBisMin = value;
            if (_zinsfreiBis < _zinsfreiBisMin)
                ZinsfreiBis = _zinsfreiBisMin;
        }
    }

    #endregion Property: ZinsfreiBisMin

    #region Property: LfdGebDate1

    public DateTime LfdGebDate1
    {
        get => _lfdGebDate1;

        set
        {
            // The date is clamped to its bound, which AdjustDataFromDate sets to the contract
            // date; no term alignment is applied.
            if (_lfdGebDate1 == value) return;
            _lfdGebDate1 = value;
            if (_lfdGebDate1 < _lfdGebDate1Min)
                _lfdGebDate1 = _lfdGebDate1Min;
            OnPropertyChanged("LfdGebDate1");
        }
    }

    #endregion Property: LfdGebDate1

    #region Property: LfdGebDate1Min

    public DateTime LfdGebDate1Min
    {
        get => _lfdGebDate1Min;

        set
        {
            if (_lfdGebDate1Min == value) return;
            _lfdGebDate1Min = value;
            if (_lfdGebDate1 < _lfdGebDate1Min)
                LfdGebDate1 = _lfdGebDate1Min;
        }
    }

    #endregion Property: LfdGebDate1Min

    #region Property: LfdGebDate2

    public DateTime LfdGebDate2
    {
        get => _lfdGebDate2;

        set
        {
            if (_lfdGebDate2 == value) return;
            _lfdGebDate2 = value;
            if (_lfdGebDate2 < _lfdGebDate2Min)
                _lfdGebDate2 = _lfdGebDate2Min;
            OnPropertyChanged("LfdGebDate2");
        }
    }

    #endregion Property: LfdGebDate2

    #region Property: LfdGebDate2Min

    public DateTime LfdGebDate2Min
    {
        get => _lfdGebDate2Min;

        set
        {
            if (_lfdGebDate2Min == value) return;
            _lfdGebDate2Min = value;
            if (_lfdGebDate2 < _lfdGebDate2Min)
                LfdGebDate2 = _lfdGebDate2Min;
        }
    }

    #endregion Property: LfdGebDate2Min

    #region Property: Abloesetermin

    public DateTime Abloesetermin
    {
        get => _abloesetermin;

        set
        {
            // The date is clamped to its bound, which AdjustDataFromDate sets to the day after the
            // contract date.
            if (_abloesetermin == value) return;
            _abloesetermin = value;
            if (_abloesetermin < _abloeseterminMin)
                _abloesetermin = _abloeseterminMin;
            OnPropertyChanged("Abloesetermin");
        }
    }

    #endregion Property: Abloesetermin

    #region Property: AbloeseterminMin

    public DateTime AbloeseterminMin
    {
        get => _abloeseterminMin;

        set
        {
            if (_abloeseterminMin == value) return;
            _abloeseterminMin = value;
            if (_abloesetermin < _abloeseterminMin)
                Abloesetermin = _abloeseterminMin;
        }
    }

    #endregion Property: AbloeseterminMin

    #region Property: Nominalbetrag

    public double Nominalbetrag
    {
        get => _nominalbetrag;

        set
        {
            if (Math.Abs(value - _nominalbetrag) < Epsilon) return;
            _nominalbetrag = value;

            // The fee and disagio percentages are set to zero and back, so their setters, which
            // skip unchanged values, recompute the amounts from the new Nominalbetrag. With a 1
            // percent fee and Nominalbetrag raised from 100000 to 200000, the fee goes to 0 and
            // then to 2000. A percentage of 0 skips both steps and keeps the amount, and with
            // Nominalbetrag 0 the amounts are left untouched.
            var oldbearbeitungsGebuehrenProzent = _bearbeitungsGebuehrenProzent;
            BearbeitungsGebuehrenProzent = 0.0;
            BearbeitungsGebuehrenProzent = oldbearbeitungsGebuehrenProzent;
            var oldDisagioProzent = _disagioProzent;
            DisagioProzent = 0.0;
            DisagioProzent = oldDisagioProzent;

            // The payout is computed first, then CalcRate(true) derives the monthly rate from the
            // unchanged Anfangstilgung.
            CalcAuszahlungsbetrag();
            CalcRate(true);
            OnPropertyChanged("Nominalbetrag");
        }
    }

    #endregion Property: Nominalbetrag

    #region Property: Disagio

    public double Disagio
    {
        get => _disagio;

        set
        {
            if (Math.Abs(_disagio - value) < Epsilon) return;
            _disagio = value;
            // The tag stops DisagioProzent from recomputing the amount it was derived from. With
            // Nominalbetrag 100000, a Disagio of 2500 gives DisagioProzent 2.5; with Nominalbetrag
            // 0 only the amount is stored.
            _disagioTag = true;
            CalcAuszahlungsbetrag();
            if ((Math.Abs(Nominalbetrag) > Epsilon) && !_disagioProzentTag)
                DisagioProzent = value / Nominalbetrag * 100.0;

            _disagioTag = false;
            OnPropertyChanged("Disagio");
        }
    }

    #endregion Property: Disagio

    #region Property: DisagioProzent

    public double DisagioProzent
    {
        get => _disagioProzent;

        set
        {
            if (Math.Abs(_disagioProzent - value) < Epsilon) return;
            // Mirror of Disagio: 2.5 percent of 100000 sets Disagio to 2500, whose setter also
            // recomputes the payout.
            _disagioProzent = value;
            _disagioProzentTag = true;
            if ((Math.Abs(Nominalbetrag) > Epsilon) && !_disagioTag)
                Disagio = value * Nominalbetrag / 100.0;

            _disagioProzentTag = false;
            OnPropertyChanged("DisagioProzent");
        }
    }

    #endregion Property: DisagioProzent

    #region Property: DisagioMitfinanziert

    public bool DisagioMitfinanziert
    {
        get => _disagioMitfinanziert;

        set
        {
            if (value == _disagioMitfinanziert) return;
            _disagioMitfinanziert = value;
            CalcAuszahlungsbetrag();
            OnPropertyChanged("DisagioMitfinanziert");
        }
    }

    #endregion Property: DisagioMitfinanziert

    #region Property: BearbeitungsGebuehren

    public double BearbeitungsGebuehren
    {
        get => _bearbeitungsGebuehren;

        set
        {
            if (Math.Abs(_bearbeitungsGebuehren - value) < Epsilon) return;
            // Like Disagio, the amount updates its percentage under a tag. CalcRate(true) then
            // refreshes the monthly rate, because a financed fee counts toward the loan sum there.
            _bearbeitungsGebuehren = value;
            _bearbeitungsGebuehrenTag = true;
            if ((Math.Abs(Nominalbetrag) > Epsilon) && !_bearbeitungsGebuehrenProzentTag)
                BearbeitungsGebuehrenProzent = value / Nominalbetrag * 100.0;

            _bearbeitungsGebuehrenTag = false;
            CalcRate(true);
            OnPropertyChanged("BearbeitungsGebuehren");
        }
    }

    #endregion Property: BearbeitungsGebuehren

    #region Property: BearbeitungsGebuehrenProzent

    public double BearbeitungsGebuehrenProzent
    {
        get => _bearbeitungsGebuehrenProzent;

        set
        {
            if (Math.Abs(_bearbeitungsGebuehrenProzent - value) < Epsilon) return;
            // Sets the amount from the percentage; the rate update then comes from the
            // BearbeitungsGebuehren setter.
            _bearbeitungsGebuehrenProzent = value;
            _bearbeitungsGebuehrenProzentTag = true;
            if ((Math.Abs(Nominalbetrag) > Epsilon) && !_bearbeitungsGebuehrenTag)
                BearbeitungsGebuehren = value * Nominalbetrag / 100.0;

            _bearbeitungsGebuehrenProzentTag = false;
            OnPropertyChanged("BearbeitungsGebuehrenProzent");
        }
    }

    #endregion Property: BearbeitungsGebuehrenProzent

    #region Property: BearbeitungsGebuehrMitfinanziert

    public bool BearbeitungsGebuehrMitfinanziert
    {
        get => _bearbeitungsGebuehrMitfinanziert;

        set
        {
            if (_bearbeitungsGebuehrMitfinanziert == value) return;
            // Keeps the rule that a fee deducted from the payout is also financed: unfinancing it
            // clears the deduction flag, whose setter recomputes payout and rate.
            _bearbeitungsGebuehrMitfinanziert = value;
            if (!_bearbeitungsGebuehrMitfinanziert)
                BearbeitungsGebuehrAlsAbschlag = false;
            CalcRate(true);
            OnPropertyChanged("BearbeitungsGebuehrMitfinanziert");
        }
    }

    #endregion Property: BearbeitungsGebuehrMitfinanziert

    #region Property: BearbeitungsGebuehrAlsAbschlag

    public bool BearbeitungsGebuehrAlsAbschlag
    {
        get => _bearbeitungsGebuehrAlsAbschlag;

        set
        {
            if (_bearbeitungsGebuehrAlsAbschlag == value) return;
            // Turning the deduction on forces financing on, the other half of that rule; payout
            // and rate are then recomputed.
            _bearbeitungsGebuehrAlsAbschlag = value;
            if (_bearbeitungsGebuehrAlsAbschlag)
                BearbeitungsGebuehrMitfinanziert = true;
            CalcAuszahlungsbetrag();
            CalcRate(true);
            OnPropertyChanged("BearbeitungsGebuehrAlsAbschlag");
        }
    }

    #endregion Property: BearbeitungsGebuehrAlsAbschlag

    #region Property: CapPraemie

    public double CapPraemie
    {
        get => _capPraemie;

        set
        {
            if (Math.Abs(_capPraemie - value) < Epsilon) return;
            // Same pairing with CapPraemieProzent as the processing fee has with its percentage.
            _capPraemie = value;
            _capPraemieTag = true;
            if ((Math.Abs(Nominalbetrag) > Epsilon) && !_capPraemieProzentTag)
                CapPraemieProzent = value / Nominalbetrag * 100.0;

            _capPraemieTag = false;
            CalcRate(true);
            OnPropertyChanged("CapPraemie");
        }
    }

    #endregion Property: CapPraemie

    #region Property: CapPraemieProzent

    public double CapPraemieProzent
    {
        get => _capPraemieProzent;

        set
        {
            if (Math.Abs(_capPraemieProzent - value) < Epsilon) return;
            _capPraemieProzent = value;
            _capPraemieProzentTag = true;
            if ((Math.Abs(Nominalbetrag) > Epsilon) && !_capPraemieTag)
                CapPraemie = value * Nominalbetrag / 100.0;

            _capPraemieProzentTag = false;
            OnPropertyChanged("CapPraemieProzent");
        }
    }

    #endregion Property: CapPraemieProzent

    #region Property: CapPraemieMitfinanziert

    public bool CapPraemieMitfinanziert
    {
        get => _capPraemieMitfinanziert;

        set
        {
            if (_capPraemieMitfinanziert == value) return;
            // Same rule as for the processing fee: unfinancing clears CapPraemmieAlsAbschlag.
            _capPraemieMitfinanziert = value;
            if (!_capPraemieMitfinanziert)
                CapPraemmieAlsAbschlag = false;
            CalcRate(true);
            OnPropertyChanged("CapPraemieMitfinanziert");
        }
    }

    #endregion Property: CapPraemieMitfinanziert

    #region Property: CapPraemmieAlsAbschlag

    public bool CapPraemmieAlsAbschlag
    {
        get => _capPraemmieAlsAbschlag;

        set
        {
            if (_capPraemmieAlsAbschlag == value) return;
            // Financing is forced on before the flag is stored, so the first CalcRate inside that
            // setter still sees the old flag. The CalcAuszahlungsbetrag and CalcRate calls below
            // then use the new one.
            if (value)
                CapPraemieMitfinanziert = true;
            _capPraemmieAlsAbschlag = value;
            CalcAuszahlungsbetrag();
            CalcRate(true);
            OnPropertyChanged("CapPraemmieAlsAbschlag");
        }
    }

    #endregion Property: CapPraemmieAlsAbschlag

    #region Property: Auszahlungsbetrag

    public double Auszahlungsbetrag
    {
        get => _auszahlungsbetrag;

        set
        {
            // A new payout amount rescales every Teilauszahlung row through
            // RecalcTeilauszahlungen, keeping their percentages.
            if (Math.Abs(_auszahlungsbetrag - value) < Epsilon) return;
            _auszahlungsbetrag = value;
            if ((Teilauszahlungen != null) && (Teilauszahlungen.Count > 0))
                RecalcTeilauszahlungen(0);
            OnPropertyChanged("Auszahlungsbetrag");
        }
    }

    #endregion Property: Auszahlungsbetrag

    #region Property: Nominalzins

    public double Nominalzins
    {
        get => _nominalzins;

        set
        {
            if (Math.Abs(_nominalzins - value) < Epsilon) return;
            // CalcRate(true) recomputes the monthly rate with Anfangstilgung unchanged.
            _nominalzins = value;
            CalcRate(true);
            OnPropertyChanged("Nominalzins");
        }
    }

    #endregion Property: Nominalzins

    #region Property: Anfangstilgung

    public double Anfangstilgung
    {
        get => _anfangstilgung;

        set
        {
            if (Math.Abs(_anfangstilgung - value) < Epsilon) return;
            // The notification is raised before recalculation. CalcRate(true) then derives the
            // monthly rate, unless CalcRate itself is the caller.
            _anfangstilgung = value;
            OnPropertyChanged("Anfangstilgung");
            if (!_anfangstilgungTag)
                CalcRate(true);
        }
    }

    #endregion Property: Anfangstilgung

    #region Property: AnfangstilgungTxt

    public string AnfangstilgungTxt
    {
        get => _anfangstilgungTxt;

        set
        {
            _anfangstilgungTxt = value;
            OnPropertyChanged("AnfangstilgungTxt");
        }
    }

    #endregion Property: AnfangstilgungTxt

    #region Property: Tilgungsfrei

    public int Tilgungsfrei
    {
        get => _tilgungsfrei;

        set
        {
            if (_tilgungsfrei == value) return;
            // AdjustDataFromDate moves Taggenau to the contract date plus this many months,
            // aligned to the payment term. When Taggenau changes, its setter recomputes
            // Tilgungsfrei from the aligned date, which can differ from the value set here.
            _tilgungsfrei = value;
            AdjustDataFromDate("Tilgungsfrei");
            OnPropertyChanged("Tilgungsfrei");
        }
    }

    #endregion Property: Tilgungsfrei

    #region Property: RateProMonat

    public double RateProMonat
    {
        get => _rateProMonat;

        set
        {
            if (Math.Abs(_rateProMonat - value) < Epsilon) return;
            // Storing the value first lets CalcRate read the new rate. CalcRate(false) then
            // derives Anfangstilgung, which is skipped while CalcRate itself writes the rate.
            _rateProMonat = value;
            OnPropertyChanged("RateProMonat");
            if (!_rateProMonatTag)
                CalcRate(false);
        }
    }

    #endregion Property: RateProMonat

    #region Property: RateProMonatTxt

    public string RateProMonatTxt
    {
        get => _rateProMonatTxt;

        set
        {
            _rateProMonatTxt = value;
            OnPropertyChanged("RateProMonatTxt");
        }
    }

    #endregion Property: RateProMonatTxt

    #region Property: LaufzeitBis

    /// <summary>
    /// Berechnung im Manager
    /// </summary>
    public DateTime LaufzeitBis
    {
        get => _laufzeitBis;

        set
        {
            _laufzeitBis = value;
            OnPropertyChanged("LaufzeitBis");
        }
    }

    #endregion Property: LaufzeitBis

    #region Property: Zahlungsintervall

    /// <summary>
    /// tatsächliche Rate buchen am
    /// </summary>
    public MIntervall Zahlungsintervall
    {
        get => _zahlungsintervall;

        set
        {
            if (_zahlungsintervall == value) return;
            // Changing the payment interval reruns the contract-date branch of AdjustDataFromDate,
            // which rebuilds all Min bounds and dependent dates.
            _zahlungsintervall = value;
            AdjustDataFromDate("Zahlungsintervall");

            OnPropertyChanged("Zahlungsintervall");
        }
    }

    #endregion Property: Zahlungsintervall

    #region Property: Zahlungstermin

    /// <summary>
    /// tatsächliche Rate buchen am
    /// </summary>
    public MTermin Zahlungstermin
    {
        get => _zahlungstermin;

        set
        {
            if (_zahlungstermin == value) return;
            // The payment term goes through the same full contract-date branch of
            // AdjustDataFromDate.
            _zahlungstermin = value;
            AdjustDataFromDate("Zahlungstermin");

            OnPropertyChanged("Zahlungstermin");
        }
    }

    #endregion Property: Zahlungstermin

    #region Property: Verrechnungsintervall

    /// <summary>
    /// Zinsen verrechnen am
    /// </summary>
    public MIntervall Verrechnungsintervall
    {
        get => _verrechnungsintervall;

        set
        {
            if (_verrechnungsintervall == value) return;
            // Changing the interest settlement interval realigns VerrechnungsterminTaggenau and
            // recomputes Tilgungsfrei.
            _verrechnungsintervall = value;
            AdjustDataFromDate("Verrechnungsintervall");
            OnPropertyChanged("Verrechnungsintervall");
        }
    }

    #endregion Property: Verrechnungsintervall

    #region Property: Verrechnungstermin

    /// <summary>
    /// Zinsen verrechnen am
    /// </summary>
    public MTermin Verrechnungstermin
    {
        get => _verrechnungstermin;

        set
        {
            if (_verrechnungstermin == value) return;
            // The interest settlement term goes through the same branch as its interval.
            _verrechnungstermin = value;
            AdjustDataFromDate("Verrechnungstermin");
            OnPropertyChanged("Verrechnungstermin");
        }
    }

    #endregion Property: Verrechnungstermin

    #region Property: ZinszahlungBisTilgungsbeginn

    /// <summary>
    /// Zinsen bis Tilgungsbeginn berechnen und vereinnahmen
    /// </summary>
    public MZinsBindung ZinszahlungBisTilgungsbeginn
    {
        get => _zinszahlungBisTilgungsbeginn;

        set
        {
            if (_zinszahlungBisTilgungsbeginn == value) return;
            _zinszahlungBisTilgungsbeginn = value;
            OnPropertyChanged("ZinszahlungBisTilgungsbeginn");
        }
    }

    #endregion Property: ZinszahlungBisTilgungsbeginn

    #region Property: EndfaelligesDatum

    /// <summary>
    /// tatsächliche Rate buchen am
    /// </summary>
    public bool EndfaelligesDatum
    {
        get => _endfaelligesDatum;

        set
        {
            _endfaelligesDatum = value;
            OnPropertyChanged("EndfaelligesDatum");
        }
    }

    #endregion Property: EndfaelligesDatum

    #region Property: SofortigeTilgung

    /// <summary>
    /// mit links gekoppelt
    /// </summary>
    public bool SofortigeTilgung
    {
        get => _sofortigeTilgung;

        set
        {
            // This setter has no equality check. Each assignment also sets NotSofortigeTilgung to
            // the opposite value, giving the view a second flag bound the other way round.
            _sofortigeTilgung = value;
            NotSofortigeTilgung = !value;
            OnPropertyChanged("SofortigeTilgung");
        }
    }

    #endregion Property: SofortigeTilgung

    #region Property: NotSofortigeTilgung

    public bool NotSofortigeTilgung
    {
        get => _notsofortigeTilgung;

        set
        {
            _notsofortigeTilgung = value;
            OnPropertyChanged("NotSofortigeTilgung");
        }
    }

    #endregion Property: NotSofortigeTilgung

    #region Property: ErstenRate

    public MFrei ErstenRate
    {
        get => _erstenRate;

        set
        {
            if (_erstenRate == value) return;
            _erstenRate = value;
            OnPropertyChanged("ErstenRate");
        }
    }

    #endregion Property: ErstenRate

    #region Property: TilgungsVerrechnungsIntervall

    /// <summary>
    /// Gibt an wann die tatsächliche Tilgung mit Tilgungsbeginn ("fester Tag") gebucht wird
    /// fester Tag, Monatsanfang, Monatsende
    /// </summary>
    public MIntervall TilgungsVerrechnungsIntervall
    {
        get => _tilgungsVerrechnungsIntervall;

        set
        {
            if (_tilgungsVerrechnungsIntervall == value) return;
            // Changing the repayment settlement interval realigns
            // TilgungVerrechnungsTerminTaggenau.
            _tilgungsVerrechnungsIntervall = value;
            AdjustDataFromDate("TilgungsVerrechnungsIntervall");
            OnPropertyChanged("TilgungsVerrechnungsIntervall");
        }
    }

    #endregion Property: TilgungsVerrechnungsIntervall

    #region Property: TilgungVerrechnungsTermin

    /// <summary>
    /// Gibt an wann die tatsächliche Tilgung mit Tilgungsbeginn ("fester Tag") gebucht wird
    /// fester Tag, Monatsanfang, Monatsende
    /// </summary>
    public MTermin TilgungVerrechnungsTermin //TILGTERM
    {
        get => _tilgungVerrechnungsTermin;

        set
        {
            if (_tilgungVerrechnungsTermin == value) return;
            // The repayment settlement term goes through the same branch as its interval.
            _tilgungVerrechnungsTermin = value;
            AdjustDataFromDate("TilgungVerrechnungsTermin");
            OnPropertyChanged("TilgungVerrechnungsTermin");
        }
    }

    #endregion Property: TilgungVerrechnungsTermin

    #region Property: JaehrlicheKontoGebuehren

    /// <summary>
    /// The account, valuation, insurance and other fee fields below only store values. Their
    /// setters trigger no recalculation, and the values reach the calculation only through
    /// SetValues.
    /// </summary>
    public double JaehrlicheKontoGebuehren
    {
        get => _jaehrlicheKontoGebuehren;

        set
        {
            if (Math.Abs(_jaehrlicheKontoGebuehren - value) < Epsilon) return;
            _jaehrlicheKontoGebuehren = value;
            OnPropertyChanged("JaehrlicheKontoGebuehren");
        }
    }

    #endregion Property: JaehrlicheKontoGebuehren

    #region Property: JaehrlicheKontoGebuehrenMitfinanziert

    public bool JaehrlicheKontoGebuehrenMitfinanziert
    {
        get => _jaehrlicheKontoGebuehrenMitfinanziert;

        set
        {
            if (_jaehrlicheKontoGebuehrenMitfinanziert == value) return;
            _jaehrlicheKontoGebuehrenMitfinanziert = value;
            OnPropertyChanged("JaehrlicheKontoGebuehrenMitfinanziert");
        }
    }

    #endregion Property: JaehrlicheKontoGebuehrenMitfinanziert

    #region Property: Wertermittlungskosten

    public double Wertermittlungskosten
    {
        get => _wertermittlungskosten;

        set
        {
            if (Math.Abs(_wertermittlungskosten - value) < Epsilon) return;
            _wertermittlungskosten = value;
            OnPropertyChanged("Wertermittlungskosten");
        }
    }

    #endregion Property: Wertermittlungskosten

    #region Property: Restschuldversicherung

    public double Restschuldversicherung
    {
        get => _restschuldversicherung;

        set
        {
            if (Math.Abs(_restschuldversicherung - value) < Epsilon) return;
            _restschuldversicherung = value;
            OnPropertyChanged("Restschuldversicherung");
        }
    }

    #endregion Property: Restschuldversicherung

    #region Property: SonstigeGebuehren

    public double SonstigeGebuehren
    {
        get => _sonstigeGebuehren;

        set
        {
            if (Math.Abs(_sonstigeGebuehren - value) < Epsilon) return;
            _sonstigeGebuehren = value;
            OnPropertyChanged("SonstigeGebuehren");
        }
    }

    #endregion Property: SonstigeGebuehren

    #region Property: AufWunschTeilauszahlung

    public JaNein AufWunschTeilauszahlung
    {
        get => _aufWunschTeilauszahlung;

        set
        {
            // The value is stored without an equality check. Nein attaches OnCalcTeilauszahlungen
            // to the existing rows and Ja detaches it; in both cases, rows with a zero amount are
            // dropped and the percentages are rebalanced.
            _aufWunschTeilauszahlung = value;
            if (Teilauszahlungen != null)
            {
                if (value == JaNein.Nein)
                    foreach (var tausz in Teilauszahlungen)
                        tausz.Recalculate += OnCalcTeilauszahlungen;
                else
                    foreach (var tausz in Teilauszahlungen)
                        tausz.Recalculate -= OnCalcTeilauszahlungen;
                RemoveZeroZahlung();
                RecalcTeilauszahlungen(0);
            }

            OnPropertyChanged("AufWunschTeilauszahlung");
        }
    }

    #endregion Property: AufWunschTeilauszahlung

    #region Property: Teilauszahlungen

    /// <summary>
    /// GetValues replaces this with a new collection; the auto-property raises no notification.
    /// </summary>
    public ObservableCollection<Teilauszahlung> Teilauszahlungen { get; set; }

    #endregion Property: Teilauszahlungen

    #region Property: SonderZahlungen

    public ObservableCollection<Sondertilgung> SonderZahlungen { get; set; }

    #endregion Property: SonderZahlungen

    #region Property: Bereitstellungszinsen

    public double Bereitstellungszinsen
    {
        get => _bereitstellungszinsen;

        set
        {
            if (Math.Abs(_bereitstellungszinsen - value) < Epsilon) return;
            _bereitstellungszinsen = value;
            OnPropertyChanged("Bereitstellungszinsen");
        }
    }

    #endregion Property: Bereitstellungszinsen

    #region Property: Teilauszahlungszuschlag

    public double Teilauszahlungszuschlag
    {
        get => _teilauszahlungszuschlag;

        set
        {
            if (Math.Abs(_teilauszahlungszuschlag - value) < Epsilon) return;
            _teilauszahlungszuschlag = value;
            OnPropertyChanged("Teilauszahlungszuschlag");
        }
    }

    #endregion Property: Teilauszahlungszuschlag

    #region Property: Zinszuschlag

    public double Zinszuschlag
    {
        get => _zinszuschlag;

        set
        {
            if (Math.Abs(_zinszuschlag - value) < Epsilon) return;
            _zinszuschlag = value;
            OnPropertyChanged("Zinszuschlag");
        }
    }

    #endregion Property: Zinszuschlag

    #region Property: VerrechnungBeiJeder

    /// <summary>
    /// true verrechnung bei Jeder Vermietungsbeginn
    /// false Verrechnung bei der ersten Teilausz.
    /// </summary>
    public VerrechnungBeiJeder VerrechnungBeiJeder
    {
        get => _verrechnungBeiJeder;

        set
        {
            if (_verrechnungBeiJeder == value) return;
            _verrechnungBeiJeder = value;
            OnPropertyChanged("VerrechnungBeiJeder");
        }
    }

    #endregion Property: VerrechnungBeiJeder

    #region Property: ZinsNachFest

    /// <summary>
    /// Gibt an, wie hoch der Zins nach Zinsfestschreibung sein wird
    /// </summary>
    public double ZinsNachFest
    {
        get => _zinsNachFest;

        set
        {
            if (Math.Abs(_zinsNachFest - value) < Epsilon) return;
            _zinsNachFest = value;
            OnPropertyChanged("ZinsNachFest");
        }
    }

    #endregion Property: ZinsNachFest

    #region Property: RateBeiZinswechsel

    /// <summary>
    /// Tilgung pro Zinswechsel
    /// </summary>
    public MTilgMode RateBeiZinswechsel
    {
        get => _rateBeiZinswechsel;

        set
        {
            if (_rateBeiZinswechsel == value) return;
            _rateBeiZinswechsel = value;
            OnPropertyChanged("RateBeiZinswechsel");
        }
    }

    #endregion Property: RateBeiZinswechsel

    #region Property: ZinstagModus

    /// <summary>
    /// Zinszahlung mit oder ohne Berückichtigung eines Schaltjahres
    /// </summary>
    public MZinstagMode ZinstagModus
    {
        get => _zinstagModus;

        set
        {
            if (_zinstagModus == value) return;
            _zinstagModus = value;
            OnPropertyChanged("ZinstagModus");
        }
    }

    #endregion Property: ZinstagModus

    #region Property: KontoGebIntervall

    public MIntervall KontoGebIntervall
    {
        get => _kontoGebIntervall;

        set
        {
            if (_kontoGebIntervall == value) return;
            _kontoGebIntervall = value;
            OnPropertyChanged("KontoGebIntervall");
        }
    }

    #endregion Property: KontoGebIntervall

    #region Property: AbloesungNachZinsbindung

    /// <summary>
    /// Gibt an, ob Vorfälligkeit
    /// </summary>
    public bool AbloesungNachZinsbindung
    {
        get => _abloesungNachZinsbindung;

        set
        {
            // Turning redemption off clears the redemption fee.
            _abloesungNachZinsbindung = value;
            if (!value)
                AbloeseGeb = 0.0;
            OnPropertyChanged("AbloesungNachZinsbindung");
        }
    }

    #endregion Property: AbloesungNachZinsbindung

    #region Property: LfdGeb1

    /// <summary>
    /// The recurring fee slots only store values; no recalculation is triggered from here.
    /// </summary>
    public double LfdGeb1
    {
        get => _lfdGeb1;

        set
        {
            if (Math.Abs(_lfdGeb1 - value) < Epsilon) return;
            _lfdGeb1 = value;
            OnPropertyChanged("LfdGeb1");
        }
    }

    #endregion Property: LfdGeb1

    #region Property: LfdGebIntervall1

    public MIntervall LfdGebIntervall1
    {
        get => _lfdGebIntervall1;

        set
        {
            if (_lfdGebIntervall1 == value) return;
            _lfdGebIntervall1 = value;
            OnPropertyChanged("LfdGebIntervall1");
        }
    }

    #endregion Property: LfdGebIntervall1

    #region Property: LfdMitfinanziert1

    public bool LfdMitfinanziert1
    {
        get => _lfdMitfinanziert1;

        set
        {
            if (_lfdMitfinanziert1 == value) return;
            _lfdMitfinanziert1 = value;
            OnPropertyChanged("LfdMitfinanziert1");
        }
    }

    #endregion Property: LfdMitfinanziert1

    #region Property: LfdGeb2

    public double LfdGeb2
    {
        get => _lfdGeb2;

        set
        {
            if (Math.Abs(_lfdGeb2 - value) < Epsilon) return;
            _lfdGeb2 = value;
            OnPropertyChanged("LfdGeb2");
        }
    }

    #endregion Property: LfdGeb2

    #region Property: LfdGebIntervall2

    public MIntervall LfdGebIntervall2
    {
        get => _lfdGebIntervall2;

        set
        {
            if (_lfdGebIntervall2 == value) return;
            _lfdGebIntervall2 = value;
            OnPropertyChanged("LfdGebIntervall2");
        }
    }

    #endregion Property: LfdGebIntervall2

    #region Property: LfdMitfinanziert2

    public bool LfdMitfinanziert2
    {
        get => _lfdMitfinanziert2;

        set
        {
            if (_lfdMitfinanziert2 == value) return;
            _lfdMitfinanziert2 = value;
            OnPropertyChanged("LfdMitfinanziert2");
        }
    }

    #endregion Property: LfdMitfinanziert2

    #region /// EinGeb1

    ///<summary>
    ///    Summe im Einmaligen Abschlag von GegenStandswert bei zusätzlichen Darlehen
    ///</summary>
    public double EinGeb1
    {
        get => _einGeb1;

        set
        {
            // CalcRate(true) runs even though the fee enters the loan sum only when EinGebMit1 and
            // EinGebZuschlag1 are both set.
            if (Math.Abs(_einGeb1 - value) < Epsilon)
                return;

            _einGeb1 = value;
            CalcRate(true);
            OnPropertyChanged("EinGeb1");
        }
    }

    #endregion /// EinGeb1

    #region /// EinGebMit1

    ///<summary>
    ///    Gibt an ob Summe des Einmaliges Abschlag von GegenStandswert bei zusätzlichen Darlehen mitfinanziert
    ///    werden soll bzw. pad.EinGebMit
    ///</summary>
    public bool EinGebMit1
    {
        get => _einGebMit1;

        set
        {
            if (_einGebMit1 == value)
                return;

            // Unfinancing clears the surcharge flag, whose setter recalculates the rate; financing
            // alone does not change the loan sum in CalcRate.
            _einGebMit1 = value;
            if (!_einGebMit1)
                EinGebZuschlag1 = false;

            OnPropertyChanged("EinGebMit1");
        }
    }

    #endregion /// EinGebMit1

    #region /// EinGebZuschlag1

    ///<summary>
    ///    Gibt an ob Summe des Einmaligen Abschlag von GegenStandswert bei zusätzlichen Darlehen
    ///    als Zuschlag behandelt werden soll bzw. pad.einGebZuschlag
    ///</summary>
    public bool EinGebZuschlag1
    {
        get => _einGebZuschlag1;

        set
        {
            if (_einGebZuschlag1 == value)
                return;

            // A surcharge implies financing, so EinGebMit1 is switched on before the rate is
            // recalculated.
            _einGebZuschlag1 = value;
            if (_einGebZuschlag1)
                EinGebMit1 = true;

            CalcRate(true);

            OnPropertyChanged("EinGebZuschlag1");
        }
    }

    #endregion /// EinGebZuschlag1

    #region /// EinGeb2

    ///<summary>
    ///    Summe im Einmaligen Abschlag von GegenStandswert bei zusätzlichen Darlehen
    ///</summary>
    public double EinGeb2
    {
        get => _einGeb2;

        set
        {
            // The second one-off fee follows the same rules as EinGeb1, EinGebMit1 and
            // EinGebZuschlag1.
            if (Math.Abs(_einGeb2 - value) < Epsilon)
                return;

            _einGeb2 = value;
            CalcRate(true);
            OnPropertyChanged("EinGeb2");
        }
    }

    #endregion /// EinGeb2

    #region /// EinGebMit2

    ///<summary>
    ///    Gibt an ob Summe des Einmaliges Abschlag von GegenStandswert bei zusätzlichen Darlehen mitfinanziert
    ///    werden soll bzw. pad.EinGebMit
    ///</summary>
    public bool EinGebMit2
    {
        get => _einGebMit2;

        set
        {
            if (_einGebMit2 == value)
                return;

            _einGebMit2 = value;
            if (!_einGebMit2)
                EinGebZuschlag2 = false;

            OnPropertyChanged("EinGebMit2");
        }
    }

    #endregion /// EinGebMit2

    #region /// EinGebZuschlag2

    ///<summary>
    ///    Gibt an ob Summe des Einmaligen Abschlag von GegenStandswert bei zusätzlichen Darlehen
    ///    als Zuschlag behandelt werden soll bzw. pad.einGebZuschlag
    ///</summary>
    public bool EinGebZuschlag2
    {
        get => _einGebZuschlag2;

        set
        {
            if (_einGebZuschlag2 == value)
                return;

            _einGebZuschlag2 = value;
            if (_einGebZuschlag2)
                EinGebMit2 = true;

            CalcRate(true);

            OnPropertyChanged("EinGebZuschlag2");
        }
    }

    #endregion /// EinGebZuschlag2

    #region AbloeseGeb

    public double AbloeseGeb
    {
        get => _abloeseGeb;

        set
        {
            if (Math.Abs(_abloeseGeb - value) < Epsilon) return;
            _abloeseGeb = value;
            OnPropertyChanged("AbloeseGeb");
        }
    }

    #endregion AbloeseGeb

    #region Property: CriticalZins

    public double CriticalZins
    {
        get => _criticalZins;

        set
        {
            if (Math.Abs(_criticalZins - value) < Epsilon) return;
            _criticalZins = value;
            OnPropertyChanged("CriticalZins");
        }
    }

    #endregion Property: CriticalZins

    #region Property: Tilgungsstaffel

    /// <summary>
    /// Tabelle für Tilungssätze
    /// </summary>
    public ObservableCollection<MFoerder> Tilgungsstaffel { get; set; }

    #endregion Property: Tilgungsstaffel

    #region Property: Zinsstaffel

    /// <summary>
    /// Tabelle für Zinssätze
    /// </summary>
    public ObservableCollection<MFoerder> Zinsstaffel { get; set; }

    #endregion Property: Zinsstaffel

    #endregion Properties

    #region Private Methods

    #region CalcAuszahlungsbetrag

    /// <summary>
    /// Starts from Nominalbetrag and deducts the disagio when it is financed, and the processing
    /// fee and cap premium when they are marked as deductions. 100000 with a financed disagio of
    /// 2000 and a deducted fee of 500 gives 97500. Exceptions are logged.
    /// </summary>
    private void CalcAuszahlungsbetrag()
    {
        try
        {
            // Each assignment here goes through the Auszahlungsbetrag setter, so payout rows can
            // be rescaled for intermediate values. _tobusy keeps RecalcTeilauszahlungen from
            // re-entering when it is the caller.
            Auszahlungsbetrag = Nominalbetrag;
            if (DisagioMitfinanziert)
                Auszahlungsbetrag -= Disagio;

            if (BearbeitungsGebuehrAlsAbschlag)
                Auszahlungsbetrag -= BearbeitungsGebuehren;

            if (CapPraemmieAlsAbschlag)
                Auszahlungsbetrag -= CapPraemie;
        }
        catch (Exception ex)
        {
            ex.Log();
        }
    }

    #endregion CalcAuszahlungsbetrag

    #region CalcRate

    /// <summary>
    /// if state = true  then tilgung
    /// else                  zins
    /// </summary>
    private void CalcRate(bool state)
    {
        // With state true, Anfangstilgung is kept and RateProMonat is derived; with false,
        // RateProMonat is kept and Anfangstilgung is derived. The loan sum is Nominalbetrag plus
        // financed costs that are not deducted from the payout, plus the one-off fees marked as
        // surcharge.
        try
        {
            // Returning here leaves Calc false, because the reset at the end of the method is
            // reached only after a calculation. This keeps a load or BeginInit phase in force.
            if (!Calc) return;
            Calc = false;

            // Example: Nominalbetrag 100000 plus a financed, non-deducted fee of 1000 gives a sum
            // of 101000.
            var summe = Nominalbetrag;

            if (BearbeitungsGebuehrMitfinanziert && !BearbeitungsGebuehrAlsAbschlag) //Wenn Abschlag dann keine Rate
                summe += BearbeitungsGebuehren;
            if (CapPraemieMitfinanziert && !CapPraemmieAlsAbschlag) //Wenn Abschlag dann keine Rate
                summe += CapPraemie;
            if (EinGebMit1 && EinGebZuschlag1)
                summe += EinGeb1;
            if (EinGebMit2 && EinGebZuschlag2)
                summe += EinGeb2;

            if (state)
            {
                double surate;
                // Example without IsTilgung: 101000 at 3 percent interest and 2 percent repayment
                // is 1010 * 5 = 5050 a year, so RateProMonat becomes about 420.83. With IsTilgung
                // only the 2 percent counts, giving 2020 a year.
                if (IsTilgung)
                    surate = summe / 100 * Anfangstilgung;
                else
                    surate = summe / 100 * (Nominalzins + Anfangstilgung);
                _rateProMonatTag = true;
                RateProMonat = surate / 12;
                _rateProMonatTag = false;
            }
            else
            {
                double sznominal;
                // Reverse direction: 420.83 a month is 5050 a year. Without IsTilgung, the 3030 of
                // interest is removed, and 2020 over 101000 gives Anfangstilgung 2. A sum of 0
                // yields infinite or NaN values rather than an exception.
                var inRate = RateProMonat * 12;
                if (IsTilgung)
                    sznominal = (100 / summe) * inRate;
                else
                {
                    var inRateJahr = summe / 100 * Nominalzins;
                    sznominal = (100 / summe) * (inRate - inRateJahr);
                }
                _anfangstilgungTag = true;
                Anfangstilgung = sznominal;
                _anfangstilgungTag = false;
            }
        }
        catch (Exception ex)
        {
            ex.Log();
        }
        Calc = true;
    }

    #endregion CalcRate

    #region AdjustDataFromDate

    /// <summary>
    /// Forwards to GetZahlungsdatum; it aligns the payment and settlement dates below to their term
    /// and interval.
    /// </summary>
    private DateTime GetVerrechnungsDate(DateTime aDate, MTermin buchungsArt, MIntervall intervall)
    {
        return GetZahlungsdatum(aDate, buchungsArt, intervall);
    }

    /// <summary>
    /// Lowest allowed date for a term: the contract date aligned to the term. When alignment leaves
    /// the date unchanged, the search moves one day on and aligns again, so an already aligned
    /// contract date yields a later date.
    /// </summary>
    private DateTime GetVerrechnungsMinDate(DateTime aDate, MTermin buchungsArt, MIntervall intervall)
    {
        var dt = GetZahlungsdatum(aDate, buchungsArt, intervall);

        if (dt == aDate)
        {
            var newDate = aDate.AddDays(1);
            // A next day of 31 is skipped, so a contract on the 30th of a 31-day month continues
            // from the 1st of the following month.
            if ((newDate.Day == 31) || ((newDate.Day == 31) && (newDate.Month == 2)))
                newDate = newDate.AddDays(1);

            dt = GetVerrechnungsDate(newDate, buchungsArt, intervall);
        }

        return dt;
    }

    /// <summary>
    /// passt die Daten an die STartdaten an
    /// </summary>
    /// <param name="sender"></param>
    private void AdjustDataFromDate(string sender)
    {
        // Passes a change of the named property on to the dates that depend on it. The case labels
        // are the strings the setters pass, so a renamed property must keep its string here.
        switch (sender)
        {
            // Contract date or payment term changed. Every Min bound is rebuilt from the contract
            // date, the settlement dates are reset to their bounds, Tilgungsfrei is recomputed,
            // and the fixed-rate and interest-free end dates are rebuilt from their stored day
            // offsets. Payout, special-repayment and interest-schedule dates are moved up to the
            // new contract date where needed.
            case "Vertragsabschluss":
            case "Zahlungstermin":
            case "Zahlungsintervall":
            {
                //Taggenau
                TaggenauMin = GetVerrechnungsMinDate(_vertragsabschluss, _zahlungstermin, _zahlungsintervall);
                Taggenau = GetVerrechnungsDate(_taggenau, _zahlungstermin, _zahlungsintervall);

                //Verrechnung für Zinsen
                VerrechnungsterminTaggenauMin =
                    GetVerrechnungsMinDate(_vertragsabschluss, _verrechnungstermin, _verrechnungsintervall);
                // The settlement dates are reset to their bounds, not realigned from their
                // previous values.
                VerrechnungsterminTaggenau = VerrechnungsterminTaggenauMin;

                //Verrechnung für Tilgung
                TilgungVerrechnungsTerminTaggenauMin =
                    GetVerrechnungsMinDate(_vertragsabschluss, _tilgungVerrechnungsTermin, _tilgungsVerrechnungsIntervall);
                TilgungVerrechnungsTerminTaggenau = TilgungVerrechnungsTerminTaggenauMin;

                //Tilgungsfrei ist immer Differenz zwischen Vertragsbeginn und Zahlungsbeginn
                Tilgungsfrei = FinanzUtils.GetDauer(_vertragsabschluss, _taggenau);
                //Abloesetermin
                AbloeseterminMin = _vertragsabschluss.AddDays(1);

                // Recurring fee dates may start on the contract date itself, unlike the redemption
                // date, whose bound is the day after.
                LfdGebDate1Min = _vertragsabschluss;
                LfdGebDate2Min = _vertragsabschluss;

                //ZinsfestschreibungBis
                ZinsfestschreibungBisMin = _vertragsabschluss;
                // Rebuilt from the stored day offset so the fixed-rate period keeps its length
                // when the contract date moves: an offset of 3618 puts the end 3618 day units
                // after the new contract date.
                ZinsfestschreibungBis =
                    FinanzUtils.IntDateToDateTime(KreditHypoObject.HypoDarlehen.Zinsfestschreibung +
                                                  FinanzUtils.DateToInt(_vertragsabschluss));

                //ZinsfreiBis
                ZinsfreiBisMin = _vertragsabschluss;
                // The interest-free end is rebuilt the same way, using BZinsfreieMonate.
                ZinsfreiBis =
                    FinanzUtils.IntDateToDateTime(KreditHypoObject.HypoDarlehen.BZinsfreieMonate +
                                                  FinanzUtils.DateToInt(_vertragsabschluss));

                //Teilauszahlungen
                if (Teilauszahlungen != null)
                {
                    // Unless RecalcTeilauszahlungen is already running, rebalancing first leaves
                    // at least one row, because it adds a 100 percent row to an empty list. The
                    // first payout is then moved to the contract date.
                    RecalcTeilauszahlungen(0);
                    Teilauszahlungen[0].Datum = _vertragsabschluss;
                }

                //Sondertilgungen
                if (SonderZahlungen != null)
                    foreach (var son in SonderZahlungen)
                        son.DatumMin = _vertragsabschluss;

                //Zinsbeginn-Staffel
                //Start Zinsbeginn vom Vertragsabschluss
                CurrentZBeginnMin = Vertragsabschluss;
                // With IsTilgung, the Min setter replaces the bound with ZinsfestschreibungBis,
                // and the CurrentZBeginn setter raises the begin to it.
                CurrentZBeginn = Vertragsabschluss;

                //vorhandene Datumswerte anpassen falls nötig
                if (Zinsstaffel != null)
                    foreach (MFoerder foerd in Zinsstaffel)
                        if (foerd.Datum < CurrentZBeginnMin)
                            foerd.Datum = CurrentZBeginnMin;
            }
                break;

            case "VerrechnungsterminTaggenau":
            case "Verrechnungstermin":
            case "Verrechnungsintervall":
            {
                // Only the interest settlement date is realigned here, from its current value
                // rather than reset. Tilgungsfrei is then recomputed from the unchanged Taggenau.
                VerrechnungsterminTaggenauMin =
                    GetVerrechnungsMinDate(_vertragsabschluss, _verrechnungstermin, _verrechnungsintervall);
                VerrechnungsterminTaggenau = GetVerrechnungsDate(_verrechnungsterminTaggenau,
                                                                 _verrechnungstermin, _verrechnungsintervall);
                //Tilgungsfrei ist immer Differenz zwischen Vertragsbeginn und Zahlungsbeginn
                Tilgungsfrei = FinanzUtils.GetDauer(_vertragsabschluss, _taggenau);
            }
                break;

            case "TilgungVerrechnungsTerminTaggenau":
            case "TilgungVerrechnungsTermin":
            case "TilgungsVerrechnungsIntervall":
            {
                // The repayment settlement date is handled the same way, without touching
                // Tilgungsfrei.
                TilgungVerrechnungsTerminTaggenauMin =
                    GetVerrechnungsMinDate(_vertragsabschluss, _tilgungVerrechnungsTermin, _tilgungsVerrechnungsIntervall);
                TilgungVerrechnungsTerminTaggenau = GetVerrechnungsDate(_tilgungVerrechnungsTerminTaggenau,
                                                                        _tilgungVerrechnungsTermin,
                                                                        _tilgungsVerrechnungsIntervall);
            }
                break;

            // First rate date changed: it is realigned, the repayment-free months are recomputed
            // from it, and it becomes the lower bound for the repayment schedule, whose earlier
            // entries are moved up to it.
            case "Taggenau":
            {
                Taggenau = GetVerrechnungsDate(_taggenau, _zahlungstermin, _zahlungsintervall);
                Tilgungsfrei = FinanzUtils.GetDauer(_vertragsabschluss, _taggenau);

                CurrentBeginnMin = Taggenau;
                CurrentBeginn = Taggenau;

                if (Tilgungsstaffel != null)
                    foreach (var foerd in Tilgungsstaffel)
                        if (foerd.Datum < CurrentBeginnMin)
                            foerd.Datum = CurrentBeginnMin;
            }
                break;

            // Repayment-free months changed: the first rate date becomes the contract date plus
            // that many months, aligned to the payment term. Its setter then recomputes
            // Tilgungsfrei from the aligned date.
            case "Tilgungsfrei":
                Taggenau = GetVerrechnungsDate(FinanzUtils.AddMonth(_vertragsabschluss, _tilgungsfrei),
                                               _zahlungstermin, _zahlungsintervall);
                break;
        }
    }

    #endregion AdjustDataFromDate

    #region AdjustTeilauszahlung

    /// <summary>
    /// Public entry for the view: drops rows with a zero amount, then rebalances the rest to 100
    /// percent.
    /// </summary>
    public void AdjustTeilauszahlung()
    {
        RemoveZeroZahlung();
        RecalcTeilauszahlungen(0);
    }

    #endregion AdjustTeilauszahlung

    private void RemoveZeroZahlung()
    {
        if (Teilauszahlungen == null) return;
        // Counts down so that RemoveAt does not shift rows that are still to be checked.
        for (var i = Teilauszahlungen.Count - 1; i >= 0; i--)
            if (Math.Abs(Teilauszahlungen[i].Betrag) < Epsilon)
                Teilauszahlungen.RemoveAt(i);
    }

    #region RecalcTeilauszahlungen

    /// <summary>
    /// Recomputes every row's amount from Auszahlungsbetrag and its percentage, then makes the
    /// percentages add up to 100 around the edited row fAktRow, which is first clamped to the valid
    /// range. An excess is taken from the rows after it, starting at the end. A shortfall goes to
    /// the last row, or into a new row when the edited row is the last.
    /// </summary>
    private void RecalcTeilauszahlungen(int fAktRow)
    {
        if (_tobusy) return;
        _tobusy = true;
        CalcAuszahlungsbetrag();
        double sum = 0;
        if (Teilauszahlungen != null)
        {
            // An empty list gets one 100 percent row dated on the contract date, so the indexing
            // below has a row to work on.
            if (Teilauszahlungen.Count == 0)
            {
                var teilausz = new Teilauszahlung(Auszahlungsbetrag, 100);
                teilausz.DatumMin = _vertragsabschluss;
                teilausz.Datum = _vertragsabschluss;
                teilausz.Recalculate += OnCalcTeilauszahlungen;
                Teilauszahlungen.Add(teilausz);
            }

            var number = Teilauszahlungen.Count - 1;
            if (fAktRow < 0)
                fAktRow = 0;
            if (fAktRow > number)
                fAktRow = Teilauszahlungen.Count - 1;
            foreach (var teilausz in Teilauszahlungen)
            {
                var zahlung = teilausz.Prozent;
                sum += zahlung;
                teilausz.Summe = Auszahlungsbetrag;
                teilausz.Betrag = Auszahlungsbetrag / 100 * (zahlung);
                teilausz.DatumMin = _vertragsabschluss;
            }

            // Excess example: rows 50, 30, 10 with row 0 edited to 80 give a sum of 120. Row 2, at
            // 10, fits within the excess of 20 and is removed, leaving 110. Row 1, at 30, exceeds
            // the remaining 10, so it becomes the row to adjust.
            if (sum > 100)
            {
                var dSum = sum - 100;
                if (fAktRow < number)
                    for (var i = number; i > fAktRow; i--)
                    {
                        var r = Teilauszahlungen[i].Prozent;
                        if (r <= dSum)
                        {
                            sum = sum - r;
                            dSum = sum - 100;
                            Teilauszahlungen.RemoveAt(i);
                        }
                        else
                        {
                            fAktRow = i;
                            break;
                        }
                    }

                //Überprüfen ob letzer noch akzeptabel
                var l = Teilauszahlungen[fAktRow].Prozent;
                // The adjusted row takes what the others leave: 100 - (110 - 30) = 20, giving rows
                // of 80 and 20. When the edited row is the last, it is reduced itself, so 60 and
                // 50 with row 1 edited become 60 and 40.
                l = 100 - (sum - l);
                Teilauszahlungen[fAktRow].Prozent = l;
                Teilauszahlungen[fAktRow].Betrag = Auszahlungsbetrag / 100 * l;
                sum = 100;
            }

            // Shortfall example: rows 50, 30, 10 with row 0 edited give a sum of 90, so the last
            // row gets its 10 plus the missing 10 and becomes 20, keeping its date. With rows 60
            // and 30 and row 1 edited, a new 10 percent row is added with the last row's date.
            if (sum < 100)
            {
                double prozent;
                int number1;
                DateTime chrono;

                var r = 100 - sum;
                if (fAktRow < number)
                    prozent = Teilauszahlungen[number].Prozent;
                else
                    prozent = 0;
                if (prozent > 0)
                {
                    //Letzte vorhanden und nicht 100 einfügen
                    r += prozent; //letzer Prozentwert
                    if (fAktRow != number)
                        number1 = number;
                    else number1 = fAktRow + 1;
                    chrono = Teilauszahlungen[number1].Datum;
                }
                else
                {
                    chrono = Teilauszahlungen[number].Datum;
                    number++;
                    number1 = number;
                    var teilausz = new Teilauszahlung(Auszahlungsbetrag, r);
                    teilausz.DatumMin = _vertragsabschluss;
                    teilausz.Datum = chrono;
                    teilausz.Recalculate += OnCalcTeilauszahlungen;

                    Teilauszahlungen.Add(teilausz);
                }

                Teilauszahlungen[number1].DatumMin = _vertragsabschluss;
                Teilauszahlungen[number1].Datum = chrono;
                Teilauszahlungen[number1].Prozent = r;
                Teilauszahlungen[number1].Betrag = Auszahlungsbetrag / 100 * r;
            }
        }
        _tobusy = false;
    }

    #endregion RecalcTeilauszahlungen

    #endregion Private Methods

    #region Sub-ViewModel Method

    /// <summary>
    /// Handler for a row's Recalculate event. A row with zero percentage or amount is marked for
    /// deletion, or reset to 100 percent when it is the only row. A deleted row hands its
    /// percentage to the next row, or to the previous one when it is last, and the list is then
    /// rebalanced around the edited row.
    /// </summary>
    public void OnCalcTeilauszahlungen(object sender, TeilauszahlungEventArgs eventArgs)
    {
        if (_busyCalcTeilauszahlungen) return;
        try
        {
            if (!(sender is Teilauszahlung teilauszahlung)) return;

            _busyCalcTeilauszahlungen = true;

            var aktuell = Teilauszahlungen.IndexOf(teilauszahlung);

            if ((Math.Abs(teilauszahlung.Prozent) < Epsilon) ||
                (Math.Abs(teilauszahlung.Betrag) < Epsilon))
            {
                if (eventArgs != null)
                    eventArgs.Delete = true;
                // The single remaining row is set to 100 percent and then kept by the check below.
                if (Teilauszahlungen.Count == 1)
                    teilauszahlung.Prozent = 100;
            }

            if (eventArgs.Delete)
            {
                //letzte Zahlung kann nicht gelöscht werden
                if ((aktuell == 0) && (Teilauszahlungen.Count == 1))
                {
                    _busyCalcTeilauszahlungen = false;
                    return;
                }

                //Prozente auf bestehende Teilzahlungen aufteilen
                var prozentGeloescht = teilauszahlung.Prozent;
                int idxZ;
                // Example: with rows 20, 30, 50, deleting row 1 gives its 30 to row 2, leaving 20
                // and 80. Deleting row 2 instead gives its 50 to row 1, also leaving 20 and 80.
                if (aktuell < Teilauszahlungen.Count - 1)
                    idxZ = aktuell + 1;
                else
                    idxZ = aktuell - 1;

                if ((idxZ >= 0) && (idxZ < Teilauszahlungen.Count))
                    Teilauszahlungen[idxZ].Prozent += prozentGeloescht;

                //alte Daten löschen
                if ((aktuell >= 0) && (aktuell < Teilauszahlungen.Count))
                    Teilauszahlungen.RemoveAt(aktuell);

                eventArgs.Delete = false;
            }

            // After a removal, aktuell may point past the end; RecalcTeilauszahlungen clamps it.
            RecalcTeilauszahlungen(aktuell);

            _busyCalcTeilauszahlungen = false;
        }
        catch (Exception ex)
        {
            _busyCalcTeilauszahlungen = false;
            ex.Log();
        }
    }

    /// <summary>
    /// New special-repayment rows from the grid start on the contract date, which is also their
    /// lower bound.
    /// </summary>
    public void OnInitializingNewItem(InitializingNewItemEventArgs args, object sender)
    {
        if (args?.NewItem is Sondertilgung son)
        {
            son.DatumMin = Vertragsabschluss;
            son.Datum = Vertragsabschluss;
        }
    }

    /// <summary>
    /// Removes a special-repayment row when its event asks for deletion; other events are ignored
    /// here.
    /// </summary>
    public void OnCalcSondertilgungen(object sender, SondertilgungEventArgs eventArgs)
    {
        if (!(sender is Sondertilgung sonder)) return;
        if (eventArgs != null)
        {
            if (eventArgs.Delete)
            {
                var ix = SonderZahlungen.IndexOf(sonder);
                SonderZahlungen.RemoveAt(ix);
            }
        }
    }

    /// <summary>
    /// The dialog receives interest rate, annual rate and repayment by reference and returns the
    /// loan amount, and a null result leaves everything unchanged. The amount is set first, which
    /// recomputes the monthly rate from the current repayment; the rate from the dialog is set last
    /// and then derives Anfangstilgung through CalcRate(false).
    /// </summary>
    private void NominalbetragBearbeiten_Execute(object obj)
    {
        var zins = Nominalzins;
        var miete = RateProMonat * 12;
        var tilg = Anfangstilgung;

        var betrag = DialogHelper.ShowNominalbetragDialog(ref zins, ref miete, ref tilg);

        if (betrag != null)
        {
            Nominalbetrag = ((double)betrag).RoundReal();
            Nominalzins = zins;
            RateProMonat = miete / 12;
        }
    }

    /// <summary>
    /// Setting Tilgungsfrei from the dialog's month count moves Taggenau through
    /// AdjustDataFromDate; a null result leaves everything unchanged.
    /// </summary>
    private void TilgungsfreieMonate_Execute(object obj)
    {
        var newDate = Taggenau;
        var tilgungsFrei = DialogHelper.ShowJahrInMonateDialog(Tilgungsfrei, Vertragsabschluss, ref newDate);
        if (tilgungsFrei != null)
        {
            Tilgungsfrei = (int)tilgungsFrei;
        }
    }

    private void ZinsfestschreibungBis_Execute(object obj)
    {
        var newDate = ZinsfestschreibungBis;
        // The stored day offset is passed as whole months of 30 units: 3618 becomes 120.
        var iMonat = KreditHypoObject.HypoDarlehen.Zinsfestschreibung / 30;
        var ret = DialogHelper.ShowJahrInMonateDialog(iMonat, Vertragsabschluss, ref newDate);
        if (ret != null)
            ZinsfestschreibungBis = newDate;
    }

    private void ZinsfreiBis_Execute(object obj)
    {
        var newDate = ZinsfreiBis;
        // The interest-free period uses the same month conversion. The chosen date goes through
        // the ZinsfreiBis setter, which writes the new offset.
        var zinsFrei = KreditHypoObject.HypoDarlehen.BZinsfreieMonate / 30;
        var ret = DialogHelper.ShowJahrInMonateDialog(zinsFrei, Vertragsabschluss, ref newDate);
        if (ret != null)
            ZinsfreiBis = newDate;
    }

    private void RateProMonat_Execute(object obj)
    {
        // The dialog gets the annual interest on the nominal amount and the current annual rate.
        // The returned annual rate is turned into a monthly rate, which then derives
        // Anfangstilgung.
        var coldZins = (Nominalbetrag / 100) * Nominalzins;
        var ret = DialogHelper.ShowRateIntervallDialog(RateProMonat * 12, coldZins);
        if (ret != null)
            RateProMonat = (double)ret / 12;
    }

    public virtual void Nominalzins_Execute(object obj)
    {
        // SetValues runs first so the dialog works on a HypoKredit rebuilt from the current
        // inputs.
        SetValues();
        var ret = DialogHelper.ShowNominalzinsDialog(KreditHypoObject.HypoKredit);
        if (ret != null)
            Nominalzins = (double)ret;
    }

    private void KritischerZins_Execute(object obj)
    {
        var baufinanzierung = Nominalbetrag;
        var immabedingtZins = Nominalzins;
        var tilgSatz = Anfangstilgung;
        // The dialog gets a test rate 0.3 points below the current interest and the fixed-rate
        // period as the day offset divided by 30, truncated.
        var testZinssatz = immabedingtZins - 0.3;
        var jaHrImmabedingt =
            (FinanzUtils.DateToInt(ZinsfestschreibungBis) - FinanzUtils.DateToInt(Vertragsabschluss)) / 30;
        DialogHelper.ShowKritischerZinsDialog(baufinanzierung, immabedingtZins, tilgSatz, testZinssatz,
                                              jaHrImmabedingt);
    }

    private void CalcCriticalZins_Execute(object obj)
    {
        var step = 0.0;
        var zins = 0.0;
        // SetValues rebuilds the calculation before the search. A step from 0 up to just below 100
        // becomes CriticalZins, and anything else becomes -1.
        Mouse.SetCursor(Cursors.Wait);
        SetValues();
        KreditHypoObject.HypoKredit.FindCriticalZins(AbloeseGeb, Abloesetermin, ref step, ref zins);
        if ((step >= 0) && (step < 100))
            CriticalZins = step;
        else
            CriticalZins = -1;
        Mouse.SetCursor(Cursors.Arrow);
    }

    private void Bereitstellungszinsen_Execute(object obj)
    {
        // One entry is built per payout. The charged days run from ZinsfreiBis to the payout date
        // in FinanzUtils day numbers and are at least 0: an interest-free end of 300 and a payout
        // at 390 give 90 days, and a payout before the end gives 0.
        var bereitstellungsList = new ObservableCollection<TBereitstellung>();
        foreach (var auZa in Teilauszahlungen)
        {
            var bereitstellung = new TBereitstellung();
            bereitstellung.FirstDate = FinanzUtils.DateToInt(ZinsfreiBis);
            bereitstellung.AusZSum = auZa.Betrag;
            bereitstellung.AusZDate = auZa.Datum;
            bereitstellung.BZinsTage = FinanzUtils.DateToInt(bereitstellung.AusZDate) - bereitstellung.FirstDate;
            if (bereitstellung.BZinsTage < 0)
                bereitstellung.BZinsTage = 0;
            bereitstellung.BZinsen = 0.0; //< wird im Dialog berechnet
            bereitstellung.TZComment = auZa.Bemerkung;
            bereitstellungsList.Add(bereitstellung);
        }

        DialogHelper.ShowBereitstellungszinsenDialog(bereitstellungsList, Bereitstellungszinsen,
                                                     Teilauszahlungszuschlag);
    }

    private void Vorfaelligkeit_Execute(object obj)
    {
        var rVFGeb = 0.0;
        var tmpDatum = Abloesetermin;
        // SetValues rebuilds the calculation first, and with an empty WorkLst no dialog is shown.
        // Fee and date are applied only when the dialog reports success.
        SetValues();
        if (KreditHypoObject.HypoKredit.WorkLst.Count == 0)
            return;

        var success = DialogHelper.ShowVorfaelligkeitDialog(KreditHypoObject.HypoKredit, ref tmpDatum, ref rVFGeb);
        if (success)
        {
            AbloeseGeb = rVFGeb;
            Abloesetermin = tmpDatum;
        }
    }

    /// <summary>
    /// <para>Darlehensbetrag muss größer 0 sein</para>
    /// <para>Mitfinanzierte Kosten werden ermittelt</para>
    /// <para>TilgungsSatz: Auswertung dezentral</para>
    /// </summary>
    /// <param name="obj"></param>
    private void Tilgungsrate_Execute(object obj)
    {
        // The base for the repayment dialog adds the processing fee only when it is financed and
        // not deducted, as CalcRate does. Nothing happens for a non-positive amount.
        var betrag = Nominalbetrag;
        if (betrag > 0)
        {
            if ((!BearbeitungsGebuehrAlsAbschlag) && BearbeitungsGebuehrMitfinanziert)
                betrag += BearbeitungsGebuehren;

            var success = DialogHelper.ShowTilgungssatzDialog(betrag, Anfangstilgung, Vertragsabschluss);
            if (success != null)
                Anfangstilgung = (double)success;
        }
    }

    private bool Zinskonditionen_CanExecute(object arg)
    {
        return true;
    }

    /// <summary>
    /// Loads the first HypoTarife record whose F0_75 value differs from zero by more than Epsilon
    /// and applies its conditions through GetHypoKonditionen. When no record matches, the loan is
    /// left unchanged.
    /// </summary>
    private void TestKonditionen()
    {
        var hypo = DataProviderContainer.DefaultUnitOfWork.GetRepository<HypoTarife>()
                                        .FirstOrDefault(z => Math.Abs(z.F0_75.Value) > Epsilon);

        if (hypo != null)
        {
            IHypoKonditionen hypoKondition = hypo.HypoKonditionen;
            GetHypoKonditionen(hypoKondition);
        }
    }

    /// <summary>
    /// The conditions command applies that tariff directly.
    /// </summary>
    private void Zinskonditionen_Execute(object obj)
    {
        TestKonditionen();
    }

    #endregion
}
