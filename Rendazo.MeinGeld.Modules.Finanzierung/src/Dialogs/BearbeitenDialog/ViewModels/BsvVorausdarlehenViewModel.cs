/*
 * Fills the "Vorausdarlehen" page of a Bausparvertrag from the contract's advance-loan calculation
 * object and keeps it current. The constructor subscribes to the contract view model's
 * PropertyChanged and runs FillValues once. Afterwards, changes to five named contract properties
 * trigger a refresh, but only while the advance loan is enabled and Data._calc is true. FillValues
 * calls SetValues and BuildHypos, then copies present value, summary totals, run time, rates,
 * payoff amount, day-count text and two effective-rate variants into bindable properties.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.Services;
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using DevExpress.Xpf.Core;
using static Rendazo.Utils.Classes.Extensions.DoubleExtensions;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels
{
    public class BsvVorausdarlehenViewModel : BearbeitenBaseViewModel
    {
        private double _darlehensbetragInklGeb;
        private double _nomBetrag;
        private string _anfangsrateLabel;
        private double _anfangsrate;
        private double _abloesebetrag;
        private string _kontofuehrung;
        private double _nominalzins;
        private double _gesZinsen;
        private double _bereitstellungszinsen;
        private double _gesGebuehren;
        private double _gesSonderzahlung;
        private double _gesAuszahlung;
        private double _gesAufwand;
        private double _barwert;
        private string _laufzeitInMonaten;
        private double _effektivzinsAlt;
        private double _effektivzins;
        private bool _showInfo;

        public BsvVorausdarlehenViewModel(BausparvertragViewModel data, bool showInfo = true)
            : base("Vorausdarlehen")
        {
            // ShowInfo, Data and the event subscription are set before BausparObject and
            // FillValues; FillValues needs both Data and BausparObject in place.
            ShowInfo = showInfo;
            Data = data;
            // The subscription lets this page refresh whenever the contract view model raises
            // PropertyChanged for one of the names checked in OnData_PropertyChanged.
            Data.PropertyChanged += OnData_PropertyChanged;
            BausparObject = Data.KreditBauObject;

            // This first fill does not check Data._calc; only the refreshes triggered by the event
            // do.
            FillValues();

        }

        /// <summary>
        /// Filters change notifications. For example, a change to NominalzinsVod refreshes the page
        /// only when VorausdarlehenVerwenden and _calc are both true. Any other property name, or
        /// either flag being false, leaves the shown values as they were.
        /// </summary>
        private void OnData_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "VorausdarlehenVerwenden" || e.PropertyName == "NominalBetragVod" || e.PropertyName == "VertragAbDateVoD" || e.PropertyName == "NominalzinsVod" || e.PropertyName == "LaufzeitBis")
                if (Data.VorausdarlehenVerwenden && Data._calc)
                    FillValues();
        }

        public BausparvertragViewModel Data { get; set; }
        public IKreditBauObject BausparObject { get; set; }

        /// <summary>
        /// Setters in this class raise PropertyChanged on every assignment, without comparing
        /// against the old value.
        /// </summary>
        public double DarlehensbetragInklGeb
        {
            get { return _darlehensbetragInklGeb; }
            set
            {
                _darlehensbetragInklGeb = value;
                OnPropertyChanged("DarlehensbetragInklGeb");
            }
        }

        public double NomBetrag
        {
            get { return _nomBetrag; }
            set
            {
                _nomBetrag = value;
                OnPropertyChanged("NomBetrag");
            }
        }


        public string AnfangsrateLabel
        {
            get { return _anfangsrateLabel; }
            set
            {
                _anfangsrateLabel = value;
                OnPropertyChanged("AnfangsrateLabel");
            }
        }

        public double Anfangsrate
        {
            get { return _anfangsrate; }
            set
            {
                _anfangsrate = value;
                OnPropertyChanged("Anfangsrate");
            }
        }

        public double Abloesebetrag
        {
            get { return _abloesebetrag; }
            set
            {
                _abloesebetrag = value;
                OnPropertyChanged("Abloesebetrag");
            }
        }

        public string Kontofuehrung
        {
            get { return _kontofuehrung; }
            set
            {
                _kontofuehrung = value;
                OnPropertyChanged("Kontofuehrung");
            }
        }

        public double Nominalzins
        {
            get { return _nominalzins; }
            set
            {
                _nominalzins = value;
                OnPropertyChanged("Nominalzins");
            }
        }

        public double GesZinsen
        {
            get { return _gesZinsen; }
            set
            {
                _gesZinsen = value;
                OnPropertyChanged("GesZinsen");
            }
        }

        public double Bereitstellungszinsen
        {
            get { return _bereitstellungszinsen; }
            set
            {
                _bereitstellungszinsen = value;
                OnPropertyChanged("Bereitstellungszinsen");
            }
        }

        public double GesGebuehren
        {
            get { return _gesGebuehren; }
            set
            {
                _gesGebuehren = value;
                OnPropertyChanged("GesGebuehren");
            }
        }

        public double GesSonderzahlung
        {
            get { return _gesSonderzahlung; }
            set
            {
                _gesSonderzahlung = value;
                OnPropertyChanged("GesSonderzahlung");
            }
        }

        public double GesAuszahlung
        {
            get { return _gesAuszahlung; }
            set
            {
                _gesAuszahlung = value;
                OnPropertyChanged("GesAuszahlung");
            }
        }

        public double GesAufwand
        {
            get { return _gesAufwand; }
            set
            {
                _gesAufwand = value;
                OnPropertyChanged("GesAufwand");
            }
        }

        public double Barwert
        {
            get { return _barwert; }
            set
            {
                _barwert = value;
                OnPropertyChanged("Barwert");
            }
        }

        public string LaufzeitInMonaten
        {
            get { return _laufzeitInMonaten; }
            set
            {
                _laufzeitInMonaten = value;
                OnPropertyChanged("LaufzeitInMonaten");
            }
        }

        public double EffektivzinsAlt
        {
            get { return _effektivzinsAlt; }
            set
            {
                _effektivzinsAlt = value;
                OnPropertyChanged("EffektivzinsAlt");
            }
        }

        public double Effektivzins
        {
            get { return _effektivzins; }
            set
            {
                _effektivzins = value;
                OnPropertyChanged("Effektivzins");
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

        /// <summary>
        /// Returns before touching anything when the advance loan is not used, so the properties
        /// keep their previous values. Otherwise SetValues and BuildHypos run before anything is
        /// read from VorausDarlehen.
        /// </summary>
        public void FillValues()
        {
            if (Data.VorausdarlehenVerwenden == false)
                return;

            Data.SetValues();

            double barwert = 0;
            // Slots for GetSummary's ref parameters. Their position, not their name, decides
            // meaning; a, b, d, e, f, h and j are copied out below.
            double a = 0, b = 0, c1 = 0, c2 = 0, d = 0, e = 0, f = 0, g = 0, h = 0, j = 0;
            int i = 0;
            string dat = "", datTo = "";

            BausparObject.BuildHypos();
            
            barwert = BausparObject.VorausDarlehen.HypoKredit.CalcBarwert(FinanzGlobals.GlobalBarZins);
            Barwert = barwert;

            // Slot mapping used below: the 1st slot gives NomBetrag, the 2nd GesAuszahlung, the
            // 4th GesAufwand, the 6th GesZinsen, the 7th GesGebuehren, the 9th GesSonderzahlung
            // and the 10th Bereitstellungszinsen.
            BausparObject.VorausDarlehen.HypoKredit.GetSummary(ref a, ref b, ref c1, ref d, ref c2, ref e, ref f, ref g, ref h, ref j, ref dat, ref datTo);

            NomBetrag = a;
            // Unlike NomBetrag, this figure comes from GetAZSum and not from the summary.
            DarlehensbetragInklGeb = BausparObject.VorausDarlehen.HypoKredit.GetAZSum();
            Nominalzins = BausparObject.VorausDarlehen.HypoDarlehen.NominalZins;
            GesAuszahlung = b;
            GesGebuehren = f;
            GesSonderzahlung = h;
            Bereitstellungszinsen = j;
            GesAufwand = d;
            GesZinsen = e;
            LaufzeitInMonaten = BausparObject.VorausDarlehen.HypoKredit.GetLaufzeitTxt();
            // The label is the text of HypoDarlehen.Termin, not a fixed caption.
            AnfangsrateLabel = BausparObject.VorausDarlehen.HypoDarlehen.Termin.ToString();
            // Both ref arguments refer to the same local barwert, so Anfangsrate takes whatever
            // value the call leaves there last.
            BausparObject.VorausDarlehen.HypoKredit.ZinsRateVor_NachBindung(ref barwert, ref barwert);
            Anfangsrate = barwert;
            Abloesebetrag = BausparObject.VorausDarlehen.HypoKredit.GetAbloeseRate(ref i);

            // Maps the day-count code to display text. For example, UseUsance 3 shows "aktuell /
            // 365,25 (DK)", and any code outside 0 to 4 shows an empty string.
            switch (BausparObject.VorausDarlehen.HypoKredit.UseUsance)
            {
                case 0:
                    Kontofuehrung = "360 / 360 (GE)";
                    break;
                case 1:
                    Kontofuehrung = "aktuell / 365 (UK)";
                    break;
                case 2:
                    Kontofuehrung = "aktuell / 360 (FR)";
                    break;
                case 3:
                    Kontofuehrung = "aktuell / 365,25 (DK)";
                    break;
                case 4:
                    Kontofuehrung = "aktuell / aktuell (US)";
                    break;
                default:
                    Kontofuehrung = "";
                    break;
            }

            // The first Effz variant (true, false) is stored as EffektivzinsAlt. The second passes
            // GlobalAIBD365 and goes to Effektivzins.
            barwert = BausparObject.VorausDarlehen.HypoKredit.Effz(true, false, FinanzGlobals.GlobalNoTeilAusz);
            EffektivzinsAlt = barwert;
            barwert = BausparObject.VorausDarlehen.HypoKredit.Effz(false, FinanzGlobals.GlobalAIBD365, FinanzGlobals.GlobalNoTeilAusz);
            Effektivzins = barwert;

        }
    }
}
