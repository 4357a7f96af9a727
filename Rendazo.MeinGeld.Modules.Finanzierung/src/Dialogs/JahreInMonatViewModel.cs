/*
 * Keeps three linked views of a repayment term in step: years plus months, the total month count
 * in Result, and an end date counted from a fixed start date. Changing any one of Jahre, Monate or
 * Datum recomputes the other two. The tag fields act as re-entrancy guards: while a tag is raised,
 * the matching setter only stores and notifies, so a value pushed by another setter does not start
 * a second recompute. Dates are turned into FinanzUtils integer form, and each month counts as 30
 * units.
 */
using System;
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
    public class JahreInMonatViewModel : DialogBaseViewModel
    {
        #region Fields

        private int _monateGes;
        private readonly DateTime _anfangsDatum;
        private int _result;

        private bool _jahreTag, _monateTag, _datumTag;
        private int _jahre, _monate;
        private DateTime _datum, _datumMin;

        #endregion

        #region Private methodes

        private void Initshow()
        {
            _monateTag = true;
            _jahreTag = true;
            Result = _monateGes;
            _monateTag = false;
            _jahreTag = false;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// for use in DialogHelper (MainViewModel)
        /// </summary>
        public JahreInMonatViewModel(int value, DateTime minDate)
        {
            Monate = value;
            // Raising the date tag first means the Datum and DatumMin assignments below only clamp
            // and notify, without turning the date back into months.
            _datumTag = true;
            DatumMin = minDate;
            _anfangsDatum = minDate;
            _monateGes = value;
            Datum = FinanzUtils.IntDateToDateTime((value * 30) + FinanzUtils.DateToInt(minDate));
            // Pushes the total month count into Result with the year and month tags raised, so no
            // setter recomputes during the push.
            Initshow();
            _datumTag = false;
        }

        #endregion

        #region Properties

        public int Result
        {
            get { return _result; }
            set 
            { _result = value; 
              OnPropertyChanged(); }
        }
        
        #endregion

        #region Command behavior

        private void Updatedata()
        {   
            _monateGes = (Jahre * 12) + Monate;
            Result = _monateGes;
            // fj is the distance up to the next multiple of 30 from the start date, for example a
            // start value of 65 gives 65 % 30 = 5 and fj = 25; a start that is already a multiple
            // of 30 gives 0.
            var fj = (30 - FinanzUtils.DateToInt(_anfangsDatum) % 30);
            if (fj == 30)
            {
                fj = 0;
            }
            // Example: start value 65 and 14 months give 420 + 65 + 25 = 510, so the end date
            // always falls on a multiple of 30.
            Datum = FinanzUtils.IntDateToDateTime((_monateGes * 30) + FinanzUtils.DateToInt(_anfangsDatum) + fj);
            // Normalises the split, so an entry of 0 years and 14 months is written back as 1 year
            // and 2 months.
            var jahre = _monateGes / 12;
            var monate = _monateGes % 12;
            _monateTag = true;
            _jahreTag = true;
            Jahre = jahre;
            Monate = monate;
            _monateTag = false;
            _jahreTag = false;
        }

        #endregion

        #region Commands

        /// <summary>
        /// Jahre in der Rückzahlung
        /// </summary>
        public int Jahre
        {
            get { return _jahre; }
            set
            {
                _jahre = value;
                OnPropertyChanged();
                // A raised year tag means this value came from another recompute, so only the
                // notification is sent.
                if (_jahreTag) return;
                _monateTag = true;
                _datumTag = true;
                Updatedata();
                _datumTag = false;
                _monateTag = false;
            }
        }

        /// <summary>
        /// MOnate in der Rückzahlung
        /// </summary>
        public int Monate
        {
            get { return _monate; }
            set
            {
                _monate = value;
                OnPropertyChanged();
                if (_monateTag) return;
                _jahreTag = true;
                _datumTag = true;
                Updatedata();
                _datumTag = false;
                _jahreTag = false;
            }
        }

        /// <summary>
        /// Datum der Hypo
        /// </summary>
        public DateTime Datum
        {
            get { return _datum; } 
            set
            {
                _datum = value;
                // The end date can never be earlier than DatumMin; the clamped value is the one
                // that gets notified.
                if (_datum < _datumMin) _datum = _datumMin;
                OnPropertyChanged();
                if (_datumTag) return;
                _jahreTag = true;
                _monateTag = true;
                // Integer division drops partial months, for example a difference of 95 gives 3
                // months.
                _monateGes = (FinanzUtils.DateToInt(_datum) - FinanzUtils.DateToInt(_anfangsDatum)) / 30;
                Result = _monateGes;
                var monate = _monateGes % 12;
                var jahre = _monateGes / 12;
                Jahre = jahre;
                Monate = monate;
                _jahreTag = false;
                _monateTag = false;
            }
        }

        /// <summary>
        /// anfangsdatum
        /// </summary>
        public DateTime DatumMin
        {
            get { return _datumMin; }
            set
            {
                _datumMin = value;
                // Raising the minimum pulls an earlier Datum up through its setter, which also
                // recomputes the months unless the date tag is raised.
                if (_datum < _datumMin) Datum = _datumMin;
            }
        }

        #endregion
    }
}
