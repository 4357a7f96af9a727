/*
 * Builds the read-only "Übersicht" page for a Bausparvertrag. It pulls figures from the contract's
 * calculation object and copies them into bindable properties. The constructor calls GetValues on
 * the passed view model, takes its KreditBauObject and runs FillValues once; nothing recalculates
 * afterwards unless FillValues is called again. FillValues works through three parts in a fixed
 * order: the saving phase, the credit phase and the whole-contract object. For each part it reads
 * a present value and a summary returned through shared ref locals; for the two phases it also
 * reads two effective-rate variants.
 */
using System;
using Rendazo.MeinGeld.Modules.Finanzierung.Services;
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using static Rendazo.Utils.Classes.Extensions.DoubleExtensions;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels
{
    public class BsvUebersichtViewModel : BearbeitenBaseViewModel
    {
        /// <summary>
        /// Backing fields for the bound figures. Spar* fields hold saving-phase results and Kredit*
        /// fields hold credit-phase results. The *Alt fields receive the first of the two Effz
        /// variants computed in FillValues.
        /// </summary>
        private double _sparZuteilungsbetrag;
        private double _sparNominalzins;
        private double _sparMtlStandardrate;
        private double _sparEffektivzins;
        private double _sparEffektivzinsAlt;
        private double _sparBarwert;
        private double _sparZinsgewinn;
        private double _sparSonderzahlungen;
        private double _kreditDarlehensbetrag;
        private double _kreditNominalzins;
        private double _kreditMtlStandardrate;
        private double _kreditEffektivzins;
        private double _kreditEffektivzinsAlt;
        private double _kreditBarwert;
        private double _kreditGesamtzinsen;
        private double _kreditSonderzahlungen;
        private double _gesamtbarwert;
        private double _gesamtgebuehren;
        private double _gesZahlungen;
        private string _bezeichnung;
        private DateTime _start;
        private DateTime _ende;
        private bool _showInfo;
        private string _sparphase;
        private string _kreditphase;

        public BausparvertragViewModel Data { get; set; }

        public BsvUebersichtViewModel(BausparvertragViewModel data, bool showInfo = true)
            : base("Übersicht")
        {
            HasDetails = true;

            // GetValues runs on the incoming view model before it is stored and before
            // KreditBauObject is read, so FillValues starts from whatever state that call leaves.
            data.GetValues();
            Data = data;
            // BausparObject must be assigned before FillValues, which dereferences it straight
            // away; a null KreditBauObject would throw there.
            BausparObject = Data.KreditBauObject;
            FillValues();
            // ShowInfo is assigned after every figure is filled, so a listener reacting to its
            // change notification finds the other properties already set.
            ShowInfo = showInfo;
        }

        public IKreditBauObject BausparObject { get; set; }

        /// <summary>
        /// Like every property in this class, the setter raises PropertyChanged on each assignment,
        /// even when the value is unchanged.
        /// </summary>
        public double SparZuteilungsbetrag
        {
            get { return _sparZuteilungsbetrag; }
            set
            {
                _sparZuteilungsbetrag = value;
                OnPropertyChanged("SparZuteilungsbetrag");
            }
        }

        public double SparNominalzins
        {
            get { return _sparNominalzins; }
            set
            {
                _sparNominalzins = value;
                OnPropertyChanged("SparNominalzins");
            }
        }

        public double SparMtlStandardrate
        {
            get { return _sparMtlStandardrate; }
            set
            {
                _sparMtlStandardrate = value;
                OnPropertyChanged("SparMtlStandardrate");
            }
        }

        public double SparEffektivzins
        {
            get { return _sparEffektivzins; }
            set
            {
                _sparEffektivzins = value;
                OnPropertyChanged("SparEffektivzins");
            }
        }

        public double SparEffektivzinsAlt
        {
            get { return _sparEffektivzinsAlt; }
            set
            {
                _sparEffektivzinsAlt = value;
                OnPropertyChanged("SparEffektivzinsAlt");
            }
        }

        public double SparBarwert
        {
            get { return _sparBarwert; }
            set
            {
                _sparBarwert = value;
                OnPropertyChanged("SparBarwert");
            }
        }

        public double SparZinsgewinn
        {
            get { return _sparZinsgewinn; }
            set
            {
                _sparZinsgewinn = value;
                OnPropertyChanged("SparZinsgewinn");
            }
        }

        public double SparSonderzahlungen
        {
            get { return _sparSonderzahlungen; }
            set
            {
                _sparSonderzahlungen = value;
                OnPropertyChanged("SparSonderzahlungen");
            }
        }

        public double KreditDarlehensbetrag
        {
            get { return _kreditDarlehensbetrag; }
            set
            {
                _kreditDarlehensbetrag = value;
                OnPropertyChanged("KreditDarlehensbetrag");
            }
        }

        public double KreditNominalzins
        {
            get { return _kreditNominalzins; }
            set
            {
                _kreditNominalzins = value;
                OnPropertyChanged("KreditNominalzins");
            }
        }

        public double KreditMtlStandardrate
        {
            get { return _kreditMtlStandardrate; }
            set
            {
                _kreditMtlStandardrate = value;
                OnPropertyChanged("KreditMtlStandardrate");
            }
        }

        public double KreditEffektivzins
        {
            get { return _kreditEffektivzins; }
            set
            {
                _kreditEffektivzins = value;
                OnPropertyChanged("KreditEffektivzins");
            }
        }

        public double KreditEffektivzinsAlt
        {
            get { return _kreditEffektivzinsAlt; }
            set
            {
                _kreditEffektivzinsAlt = value;
                OnPropertyChanged("KreditEffektivzinsAlt");
            }
        }

        public double KreditBarwert
        {
            get { return _kreditBarwert; }
            set
            {
                _kreditBarwert = value;
                OnPropertyChanged("KreditBarwert");
            }
        }

        public double KreditGesamtzinsen
        {
            get { return _kreditGesamtzinsen; }
            set
            {
                _kreditGesamtzinsen = value;
                OnPropertyChanged("KreditGesamtzinsen");
            }
        }

        public double KreditSonderzahlungen
        {
            get { return _kreditSonderzahlungen; }
            set
            {
                _kreditSonderzahlungen = value;
                OnPropertyChanged("KreditSonderzahlungen");
            }
        }

        public double Gesamtbarwert
        {
            get { return _gesamtbarwert; }
            set
            {
                _gesamtbarwert = value;
                OnPropertyChanged("Gesamtbarwert");
            }
        }

        public double Gesamtgebuehren
        {
            get { return _gesamtgebuehren; }
            set
            {
                _gesamtgebuehren = value;
                OnPropertyChanged("Gesamtgebuehren");
            }
        }

        public double GesZahlungen
        {
            get { return _gesZahlungen; }
            set
            {
                _gesZahlungen = value;
                OnPropertyChanged("GesZahlungen");
            }
        }

        public string Bezeichnung
        {
            get { return _bezeichnung; }
            set
            {
                _bezeichnung = value;
                OnPropertyChanged("Bezeichnung");
            }
        }

        public DateTime Start
        {
            get { return _start; }
            set
            {
                _start = value;
                OnPropertyChanged("Start");
            }
        }


        public DateTime Ende
        {
            get { return _ende; }
            set
            {
                _ende = value;
                OnPropertyChanged("Ende");
            }
        }


        public bool ShowInfo
        {
            get { return _showInfo; }
            set
            {
                _showInfo = value;
                OnPropertyChanged("ShowInfo");
            }
        }

        public string Sparphase
        {
            get { return _sparphase; }
            set
            {
                _sparphase = value;
                OnPropertyChanged("Sparphase");
            }
        }


        public string Kreditphase
        {
            get { return _kreditphase; }
            set
            {
                _kreditphase = value;
                OnPropertyChanged("Kreditphase");
            }
        }

        /// <summary>
        /// Recomputes every overview figure in a fixed order. The ref locals are shared across the
        /// three GetSummary calls, so each value must be consumed before the next call overwrites
        /// it. For example, von and bis build the Sparphase label and the end-date parse before the
        /// credit summary replaces them.
        /// </summary>
        public void FillValues()
        {
            double barwert = 0;
            // Slots for GetSummary's ref parameters, where position decides meaning. Of these,
            // only zinsgewinn, hebegb, sawert, gebuehren, von and bis are read afterwards; the
            // others just fill positions.
            double a = 0, b = 0, c = 0, d = 0, e = 0, zinsgewinn = 0, h = 0, f = 0, hebegb = 0, g = 0, sawert = 0, gebuehren = 0;
            string von = "", bis = "";
            // alles neu holen...
            BausparObject.BuildHypos();

            Start = BausparObject.BauDarlehen.BausparVertragDate;
            Bezeichnung = BausparObject.Bezeichnung;
            // The same GlobalBarZins is passed to the credit-phase and whole-contract CalcBarwert
            // calls below, so all three present values are discounted at one rate.
            barwert = BausparObject.AnsparPhase.CalcBarwert(FinanzGlobals.GlobalBarZins);
            SparBarwert = barwert;

            BausparObject.AnsparPhase.GetSummary(ref a, ref b, ref c, ref d, ref e, ref zinsgewinn,
                ref h, ref f, ref hebegb, ref g, ref von, ref bis);

            // Built from the saving phase's von and bis, before the credit-phase summary
            // overwrites both strings.
            Sparphase = $"Sparphase von {von} bis {bis}";
            SparZuteilungsbetrag = Data.GuthabenBeiZuteilung;
            SparNominalzins = BausparObject.BauDarlehen.Sparzins;
            SparMtlStandardrate = BausparObject.BauDarlehen.MtlSparrate;
            // The sign from the summary is dropped, so a zinsgewinn of -1250.5 is shown as 1250.5.
            SparZinsgewinn = Math.Abs(zinsgewinn);
            // The first Effz variant (flags true, false) goes to the *Alt property. The second
            // passes GlobalAIBD365 instead and becomes the main effective rate. The credit phase
            // repeats the same pattern.
            barwert = BausparObject.AnsparPhase.Effz(true, false, FinanzGlobals.GlobalNoTeilAusz);
            SparEffektivzinsAlt = barwert;
            barwert = BausparObject.AnsparPhase.Effz(false, FinanzGlobals.GlobalAIBD365, FinanzGlobals.GlobalNoTeilAusz);
            SparEffektivzins = barwert;

            DateTime enddateSp;
            // If bis does not parse, TryParse leaves enddateSp at DateTime.MinValue, and the
            // special-payment sum below is computed with that date.
            DateTime.TryParse(bis, out enddateSp);

            // Special payments up to the saving phase's end plus the immediate payment. For
            // example, 3000 from CalcSonderzahlung and a Soforteinzahlung of 1000 give 4000.
            SparSonderzahlungen = Data.CalcSonderzahlung(BausparObject.BauDarlehen.Sondereinzahlung, enddateSp) + BausparObject.BauDarlehen.Soforteinzahlung;

            //kredit phase
            barwert = BausparObject.KreditPhase.CalcBarwert(FinanzGlobals.GlobalBarZins);
            KreditBarwert = barwert;

            // This call overwrites a, b, c, e, zinsgewinn, f, hebegb, g, von and bis, and fills
            // sawert and gebuehren. From here on, zinsgewinn holds the credit-phase value that
            // later becomes KreditGesamtzinsen.
            BausparObject.KreditPhase.GetSummary(ref a, ref b, ref c, ref sawert, ref e,
                ref zinsgewinn, ref gebuehren, ref f, ref hebegb, ref g, ref von, ref bis);

            Kreditphase = $"Kreditphase von {von} bis {bis}";

            // The credit-phase hebegb minus the balance at allocation; hebegb 12000 and
            // GuthabenBeiZuteilung 10000 give 2000.
            a = hebegb - Data.GuthabenBeiZuteilung;
            KreditSonderzahlungen = a;
            // Loan portion of the contract sum: a BausparSumme of 50000 with 20000 saved at
            // allocation leaves 30000.
            KreditDarlehensbetrag = BausparObject.BauDarlehen.BausparSumme - Data.GuthabenBeiZuteilung;
            KreditNominalzins = BausparObject.BauDarlehen.Nominalzins;
            // Ratenhoehe is read only after CalcRate has run, so it carries whatever that call
            // stores there.
            Data.CalcRate();
            KreditMtlStandardrate = Data.Ratenhoehe;
            barwert = BausparObject.KreditPhase.Effz(true, false, FinanzGlobals.GlobalNoTeilAusz);
            KreditEffektivzinsAlt = barwert;
            barwert = BausparObject.KreditPhase.Effz(false, FinanzGlobals.GlobalAIBD365, FinanzGlobals.GlobalNoTeilAusz);
            KreditEffektivzins = barwert;

            barwert = BausparObject.BausparJost.CalcBarwert(FinanzGlobals.GlobalBarZins);
            Gesamtbarwert = barwert;
            
            // This summary takes a shorter parameter list. Its second and fifth slots overwrite
            // sawert and gebuehren from the credit phase, so GesZahlungen and Gesamtgebuehren come
            // from the whole-contract object. zinsgewinn is not passed here and keeps its
            // credit-phase value.
            BausparObject.BausparJost.GetSummary(ref a, ref sawert, ref b, ref c, ref gebuehren, ref d, ref von, ref bis);

            KreditGesamtzinsen = zinsgewinn;
            GesZahlungen = sawert;
            Gesamtgebuehren = gebuehren;


        }

    }
}
