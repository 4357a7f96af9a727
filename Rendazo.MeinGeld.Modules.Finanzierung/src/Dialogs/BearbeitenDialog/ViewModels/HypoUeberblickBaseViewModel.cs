/*
 * Base page model for loan overview pages. It holds bindable loan figures and two commands that
 * let the user rework the loan in a dialog. Both commands prepare the object returned by
 * HypoHelper.CopyKredit and show a dialog through a DialogHelper built from the Unity container.
 * Only if the dialog returns a value do they write the result into Data, call Data.SetValues and
 * then the virtual FillValuesIntern so a derived page can refresh. The constructor does not set
 * Data or HypoObject, so both must be assigned before either command runs.
 */
using System;
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Modules.Finanzierung.Services;
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using Rendazo.Utils.Classes.Extensions;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels
{
    public class HypoUeberblickBaseViewModel : UeberblickBaseViewModel
    {
        /// <summary>
        /// Created per instance from the container passed to the constructor; both commands open
        /// their dialogs through it.
        /// </summary>
        private readonly DialogHelper _dialogHelper;
        private double _darlehensbetragInklGeb;
        private double _nomBetrag;
        private string _anfangsrateLabel;
        private double _anfangsrate;
        private string _label;
        private double _rateNZinsbindung;
        private string _kontofuehrung;
        private double _nominalzins;
        private string _festFuer;
        private bool _festFuervisible;
        private double _gesZinsen;
        private double _bereitstellungszinsen;
        private double _gesGebuehren;
        private double _gesSonderzahlung;
        private double _gesAuszahlung;
        private double _gesAufwand;
        private double _barwert;
        private string _laufzeit;
        private double _effektivzinsAlt;
        private double _effektivzins;
        private double _restschuld;

        public HypoViewModel Data { get; set; }

        public HypoUeberblickBaseViewModel(string header, IUnityContainer container)
            : base(header)
        {
            _dialogHelper = new DialogHelper(container);
            // Prism DelegateCommands built without a can-execute delegate, so both report
            // themselves as always executable.
            LaufzeitCommand = new DelegateCommand<object>(Laufzeit_Execute);
            ZinsTilgungCommand = new DelegateCommand<object>(ZinsTilgung_Execute);
        }

        public IKreditHypoObject HypoObject { get; set; }

        public double DarlehensbetragInklGeb
        {
            get { return _darlehensbetragInklGeb; }
            set
            {
                _darlehensbetragInklGeb = value;
                OnPropertyChanged(null, "DarlehensbetragInklGeb");
            }
        }

        public double NomBetrag
        {
            get { return _nomBetrag; }
            set
            {
                _nomBetrag = value;
                OnPropertyChanged(null, "NomBetrag");
            }
        }

       

        /// <summary>
        /// Only AnfangsrateLabel and Label compare before notifying, so assigning an equal string
        /// does nothing. The other setters notify on every assignment.
        /// </summary>
        public string AnfangsrateLabel
        {
            get { return _anfangsrateLabel; }
            set
            {
                if (value == _anfangsrateLabel)
                    return;
                _anfangsrateLabel = value;
                OnPropertyChanged(null, "AnfangsrateLabel");
            }
        }

        public double Anfangsrate
        {
            get { return _anfangsrate; }
            set
            {
                _anfangsrate = value;
                OnPropertyChanged(null, "Anfangsrate");
            }
        }

        public string Label
        {
            get { return _label; }
            set
            {
                if (value == _label)
                    return;
                _label = value;
                OnPropertyChanged(null, "Label");
            }
        }

        public double RateNZinsbindung
        {
            get { return _rateNZinsbindung; }
            set
            {
                _rateNZinsbindung = value;
                OnPropertyChanged(null, "RateNZinsbindung");
            }
        }


        public string Kontofuehrung
        {
            get { return _kontofuehrung; }
            set
            {
                _kontofuehrung = value;
                OnPropertyChanged((string) null, "Kontofuehrung");
            }
        }

        public double Nominalzins
        {
            get { return _nominalzins; }
            set
            {
                _nominalzins = value;
                OnPropertyChanged((string)null, "Nominalzins");
            }
        }


        public string FestFuer
        {
            get { return _festFuer; }
            set
            {
                _festFuer = value;
                OnPropertyChanged((string)null, "FestFuer");
            }
        }

        public bool FestFuerVisible
        {
            get { return _festFuervisible; }
            set
            {
                _festFuervisible = value;
                OnPropertyChanged((string)null, "FestFuerVisible");
            }
        }

        public double GesZinsen
        {
            get { return _gesZinsen; }
            set
            {
                _gesZinsen = value;
                OnPropertyChanged(null, "GesZinsen");
            }
        }

        public double Bereitstellungszinsen
        {
            get { return _bereitstellungszinsen; }
            set
            {
                _bereitstellungszinsen = value;
                OnPropertyChanged(null, "Bereitstellungszinsen");
            }
        }

        public double GesGebuehren
        {
            get { return _gesGebuehren; }
            set
            {
                _gesGebuehren = value;
                OnPropertyChanged(null, "GesGebuehren");
            }
        }

        public double GesSonderzahlung
        {
            get { return _gesSonderzahlung; }
            set
            {
                _gesSonderzahlung = value;
                OnPropertyChanged(null, "GesSonderzahlung");
            }
        }

        public double GesAuszahlung
        {
            get { return _gesAuszahlung; }
            set
            {
                _gesAuszahlung = value;
                OnPropertyChanged(null, "GesAuszahlung");
            }
        }

        public double GesAufwand
        {
            get { return _gesAufwand; }
            set
            {
                _gesAufwand = value;
                OnPropertyChanged(null, "GesAufwand");
            }
        }

        public double Barwert
        {
            get { return _barwert; }
            set
            {
                _barwert = value;
                OnPropertyChanged(null, "Barwert");
            }
        }

        public string Laufzeit
        {
            get { return _laufzeit; }
            set
            {
                _laufzeit = value;
                OnPropertyChanged(null, "Laufzeit");
            }
        }

        public double EffektivzinsAlt
        {
            get { return _effektivzinsAlt; }
            set
            {
                _effektivzinsAlt = value;
                OnPropertyChanged(null, "EffektivzinsAlt");
            }
        }

        public double Effektivzins
        {
            get { return _effektivzins; }
            set
            {
                _effektivzins = value;
                OnPropertyChanged(null, "Effektivzins");
            }
        }

        public double Restschuld
        {
            get { return _restschuld; }
            set
            {
                _restschuld = value;
                OnPropertyChanged(null, "Restschuld");
            }
        }

        /// <summary>
        /// Lets the user pick a new initial repayment through the rate/run-time dialog. The dialog
        /// receives the object returned by CopyKredit, not HypoObject.HypoKredit itself; before the
        /// dialog opens, that object gets Abloesung switched off and KillVE applied.
        /// </summary>
        private void Laufzeit_Execute(object obj)
        {
            // zur Sicherheit Kopie machen
            var hypokopie = HypoHelper.CopyKredit(HypoObject.HypoKredit);
            hypokopie.Abloesung = false;
            hypokopie.KillVE();
            // A Tilgen booking is written into the dialog object only when AnfangstilgungProz
            // equals zero within EqualsWithDelta's tolerance. The booking uses the loan's rate
            // terms, a -1 argument and the first rate date.
            if (HypoObject.HypoDarlehen.AnfangstilgungProz.EqualsWithDelta(0))
            {
                hypokopie.SchreibeBuchung(TBuchungstyp.Tilgen, HypoObject.HypoDarlehen.RatenTermin,
                    HypoObject.HypoDarlehen.VMNRatenTermin, -1, HypoObject.HypoDarlehen.ErsteRateDate,
                    HypoObject.HypoDarlehen.AnfangstilgungProz);
            }

            // Tilgung holen....
            var ret = _dialogHelper.ShowRateLaufzeitDialog(hypokopie);

            // A null result leaves Data untouched. Otherwise the order matters: Anfangstilgung is
            // set, SetValues runs, and only then does FillValuesIntern let the derived page
            // re-read.
            if (ret.HasValue)
            {
                Data.Anfangstilgung = ret.Value;
                Data.SetValues();
                FillValuesIntern();
            }
        }

        /// <summary>
        /// Same preparation as Laufzeit_Execute, but this dialog edits both the interest rate and
        /// the initial repayment.
        /// </summary>
        private void ZinsTilgung_Execute(object obj)
        {
            // zur Sicherheit Kopie machen
            var hypokopie = HypoHelper.CopyKredit(HypoObject.HypoKredit);
            hypokopie.Abloesung = false;
            hypokopie.KillVE();
            if (HypoObject.HypoDarlehen.AnfangstilgungProz.EqualsWithDelta(0))
            {
                hypokopie.SchreibeBuchung(TBuchungstyp.Tilgen, HypoObject.HypoDarlehen.RatenTermin,
                    HypoObject.HypoDarlehen.VMNRatenTermin, -1, HypoObject.HypoDarlehen.ErsteRateDate,
                    HypoObject.HypoDarlehen.AnfangstilgungProz);
            }

            // Start date, repayment and rate are read from Data before the dialog opens. tilgung
            // and zins are passed by ref and are written back to Data only when ret has a value.
            DateTime von = Data.Vertragsabschluss;
            double tilgung = Data.Anfangstilgung;
            double zins = Data.Nominalzins;
            // The dialog gets a yearly amount: a RateProMonat of 850 becomes 10200.
            double rate = Data.RateProMonat * 12;

            // Zins Tilgung holen....
            var ret = _dialogHelper.ShowZinsTilgungDialog(hypokopie, rate, von, ref tilgung, ref zins);

            if (ret.HasValue)
            {
                // Nominalzins and Anfangstilgung are both assigned before SetValues runs, and
                // FillValuesIntern follows last.
                Data.Nominalzins = zins;
                Data.Anfangstilgung = tilgung;
                Data.SetValues();
                FillValuesIntern();
            }
        }

        /// <summary>
        /// Empty hook called after each successful dialog. Derived pages override it to refresh
        /// their figures; without an override, the commands update Data only.
        /// </summary>
        protected virtual void FillValuesIntern()
        {

        }
    }
}
