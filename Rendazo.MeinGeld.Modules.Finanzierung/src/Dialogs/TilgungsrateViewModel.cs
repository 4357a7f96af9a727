/*
 * Links a nominal amount, a repayment percentage, a rate and a number of payments. Editing any of
 * the last three recomputes the other two. Each setter raises the guard flags of the values it
 * writes, so those setters store their value without writing back. The number of payments is the
 * amount divided by the rate, rounded up. LaufzeitCommand opens a term dialog through
 * DialogHelper; its result is assigned to Laufzeit, which then drives the rate and the percentage.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Windows;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
    public class TilgungsrateViewModel : DialogBaseViewModel
    {
        private readonly DialogHelper _dialogHelper;
        public TilgungsrateViewModel(DialogHelper dialogHelper, double NomBetrag, double TilgProz, DateTime StartDatum)
        {
            _dialogHelper = dialogHelper;
            LaufzeitCommand = new DelegateCommand<object>(Laufzeit_Execute);
            // All three guards are raised, so the assignments below do not trigger each other; the
            // derived values are computed explicitly.
            _tilgungssatzTag = true;
            _tilgungsrateTag = true;
            _laufzeitTag = true;
            Nominalbetrag = NomBetrag;

            Tilgungssatz = TilgProz;
            FaelligAm = StartDatum;
            // Example: an amount of 120000 with 2 gives 120000 / 1200 * 2 = 200.
            Tilgungsrate = Nominalbetrag / 1200 * TilgProz;
            Laufzeit = 0;

            // A rate of 0 or less leaves Laufzeit at 0.
            if (Tilgungsrate > 0)
            {
                // Convert.ToInt32 rounds to the nearest integer, and the check below adds one when
                // the rounding went down. Example: 100000 / 300 = 333.33 becomes 333, and 333 *
                // 300 < 100000 raises it to 334.
                Laufzeit = Convert.ToInt32(Nominalbetrag / Tilgungsrate);
                if (Laufzeit * Tilgungsrate < Nominalbetrag)
                {
                    Laufzeit++;
                }

            }

            _tilgungssatzTag = false;
            _tilgungsrateTag = false;
            _laufzeitTag = false;
        }
        public DelegateCommand<object> LaufzeitCommand { get; set; }

        #region Nominalbetrag

        private double _nominalbetrag;

        /// <summary>
        /// This setter has no sync logic, so changing the amount later does not recompute the other
        /// values.
        /// </summary>
        public double Nominalbetrag
        {
            get => _nominalbetrag;
            set
            {
                _nominalbetrag = value;
                OnPropertyChanged(nameof(Nominalbetrag));


            }
        }

        #endregion

        #region FaelligAm

        private DateTime _faelligAm;

        public DateTime FaelligAm
        {
            get => _faelligAm;
            set
            {
                _faelligAm = value;
                OnPropertyChanged(nameof(FaelligAm));
            }
        }

        #endregion

        #region Tilgungssatz

        private bool _tilgungssatzTag;
        private double _tilgungssatz;

        public double Tilgungssatz
        {
            get => _tilgungssatz;
            set
            {
                _tilgungssatz = value;
                OnPropertyChanged(nameof(Tilgungssatz));
                if (_tilgungssatzTag)
                {
                    return;
                }
                // Both guards are raised so the assignments below store their values without
                // feeding back into Tilgungssatz.
                _laufzeitTag = true;
                _tilgungsrateTag = true;
                Tilgungsrate = Nominalbetrag / 1200 * Tilgungssatz;
                if (Tilgungsrate > 0)
                {
                    Laufzeit = Convert.ToInt32(Nominalbetrag / Tilgungsrate);
                    if (Laufzeit * Tilgungsrate < Nominalbetrag)
                    {
                        Laufzeit++;
                    }

                }
                _laufzeitTag = false;
                _tilgungsrateTag = false;
            }
        }

        #endregion

        #region Tilgungsrate

        private bool _tilgungsrateTag;
        private double _tilgungsrate;

        public double Tilgungsrate
        {
            get => _tilgungsrate;
            set
            {
                _tilgungsrate = value;
                OnPropertyChanged(nameof(Tilgungsrate));
                if (_tilgungsrateTag)
                {
                    return;
                }

                _tilgungssatzTag = true;
                _laufzeitTag = true;
                // A zero or negative amount leaves Tilgungssatz unchanged, which avoids dividing
                // by it.
                if (Nominalbetrag > 0)
                {
                    Tilgungssatz = _tilgungsrate * 1200 / Nominalbetrag;
                }

                // The same rounding-up payment count is used as in the constructor; a rate of 0 or
                // less leaves Laufzeit unchanged.
                if (Tilgungsrate > 0)
                {
                    Laufzeit = Convert.ToInt32(Nominalbetrag / Tilgungsrate);
                    if (Laufzeit * Tilgungsrate < Nominalbetrag)
                    {
                        Laufzeit++;
                    }

                }

                _tilgungssatzTag = false;
                _laufzeitTag = false;
            }
        }

        #endregion

        #region Laufzeit

        private bool _laufzeitTag;
        private int _laufzeit;

        public int Laufzeit
        {
            get => _laufzeit;
            set
            {
                _laufzeit = value;
                OnPropertyChanged(nameof(Laufzeit));
                if (_laufzeitTag)
                {
                    return;
                }

                _tilgungsrateTag = true;
                _tilgungssatzTag = true;
                // A term of 0 or less leaves the rate and the percentage unchanged.
                if (_laufzeit > 0)
                {
                    // Example: 120000 over 600 payments gives a rate of 200, and then 200 * 1200 /
                    // 120000 = 2 for Tilgungssatz.
                    Tilgungsrate = Nominalbetrag / _laufzeit;
                    if (Nominalbetrag > 0)
                    {
                        Tilgungssatz = _tilgungsrate * 1200 / Nominalbetrag;
                    }

                }

                _tilgungsrateTag = false;
                _tilgungssatzTag = false;
            }
        }

        #endregion
        private void Laufzeit_Execute(object obj)
        {
            // The dialog's start date is the integer form of FaelligAm plus Laufzeit * 30,
            // converted back; for example, 12 payments add 360.
            DateTime date = (this.Laufzeit * 30 + FaelligAm.DateToInt()).IntDateToDateTime();
            // A null result means no new term, so Laufzeit is left unchanged.
            int? res = _dialogHelper.ShowJahrInMonateDialog(this.Laufzeit, FaelligAm, ref date);
            if (res != null)
            {
                // No guard is raised here, so the Laufzeit setter recomputes Tilgungsrate and
                // Tilgungssatz.
                Laufzeit = (int)res;
            }
        }
    }
}
