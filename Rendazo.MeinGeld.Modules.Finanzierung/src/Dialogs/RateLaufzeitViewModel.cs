/*
 * Collects a term in months or years and, on the compute command, asks the loan object for the
 * matching initial repayment value and rate. A term given in years is turned into months first,
 * and terms under two months are ignored. The result of FindTilgProz is shown as Anfangstilgung,
 * and the rate it writes back by ref is shown as Anfangsrate. OkEnabel is cleared at the start of
 * every computation and set again only when the result is positive.
 */
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Input;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
    public class RateLaufzeitViewModel : DialogBaseViewModel
    {
        /// <summary>
        /// Loan object supplied by the caller; it is used only in Berechnen_Execute.
        /// </summary>
        private IHypo aHypo;
        public RateLaufzeitViewModel(IHypo value)
        {
            aHypo = value;

            BerechnenCommand = new DelegateCommand<object>(Berechnen_Execute);
            // The unit defaults to years, so an entered Laufzeit is multiplied by 12 unless the
            // user switches to months.
            MonatJahrType = MonatJahr.Jahr;
        }
        public DelegateCommand<object> BerechnenCommand { get; set; }

        #region Laufzeit

        private int _laufzeit;
        public int Laufzeit
        {
            get => _laufzeit;
            set
            {
                _laufzeit = value;
                OnPropertyChanged(nameof(Laufzeit));

            }
        }

        #endregion

        #region MonatJahrType

        private MonatJahr _monatJahrType;
        public MonatJahr MonatJahrType
        {
            get => _monatJahrType;
            set
            {
                _monatJahrType = value;
                OnPropertyChanged(nameof(MonatJahrType));
            }
        }
        #endregion

        #region Anfangstilgung

        private double? _anfangstilgung;
        public double? Anfangstilgung
        {
            get => _anfangstilgung;
            set
            {
                _anfangstilgung = value;
                OnPropertyChanged(nameof(Anfangstilgung));
            }
        }

        #endregion

        #region Anfangsrate

        private double? _anfangsrate;
        public double? Anfangsrate
        {
            get => _anfangsrate;
            set
            {
                _anfangsrate = value;
                OnPropertyChanged(nameof(Anfangsrate));
            }
        }
        #endregion

        #region OkEnabel

        private bool _okenabel;

        public bool OkEnabel
        {
            get => _okenabel;
            set
            {
                _okenabel = value;
                OnPropertyChanged(nameof(OkEnabel));
            }
        }
        #endregion


        private void Berechnen_Execute(object obj)
        {
            // Disabling OK first means an early return below leaves OK off.
            OkEnabel = false;
            double rate = 0;
            // Example: Laufzeit 25 in years gives 300 payments; the same 25 in months stays 25.
            int anztilg = Laufzeit;
            if (MonatJahrType == MonatJahr.Jahr)
            {
                anztilg *= 12;
            }

            // With 0 or 1 payments, the method returns here and Anfangstilgung and Anfangsrate
            // keep their previous values.
            if (anztilg < 2)
            {
                return;
            }
            Mouse.SetCursor(Cursors.Wait);
            // FindTilgProz returns the initial repayment value and writes the matching rate into
            // rate, which starts at 0.
            Anfangstilgung = aHypo.FindTilgProz(anztilg, ref rate);
            Mouse.SetCursor(Cursors.Arrow);
            Anfangsrate = rate;
            // A null Anfangstilgung compares as false, so OK stays disabled.
            OkEnabel = Anfangstilgung > 0;
        }
    }
}
