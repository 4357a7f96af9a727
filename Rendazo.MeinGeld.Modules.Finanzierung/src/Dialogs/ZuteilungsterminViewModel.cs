using System;
using System.Windows.Input;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Microsoft.Practices.Prism.Commands;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
    /// <summary>
    /// Rechnet einen gewünschten Zuteilungstermin des Bausparvertrags durch: entweder wird der
    /// Vertragsabschluss verschoben (die Sparrate bleibt, Result 1) oder die Sparrate so bestimmt,
    /// dass das Mindestguthaben zum gewünschten Termin erreicht ist (Result 2). Die Ansparphase des
    /// Vertrags liefert das Datum des Mindestguthabens und die passende Rate.
    /// </summary>
    public class ZuteilungsterminViewModel : DialogBaseViewModel
    {
        #region Fields

        private readonly IHypo _ansparphase;
        private readonly double _mindestguthaben;
        private DateTime _zuteilungNeu;
        private bool _vertragsabschlussVerschieben = true;
        private DateTime _vertragsabschlussNeu;
        private double _sparrateNeu;
        private int? _result;

        #endregion

        #region Constructors

        /// <param name="bsvStart">Vertragsabschluss</param>
        /// <param name="zuteilung">bisheriger Zuteilungstermin</param>
        /// <param name="mindestgh">Mindestguthaben</param>
        /// <param name="rate">monatliche Sparrate</param>
        /// <param name="ansparhase">berechnete Ansparphase des Vertrags</param>
        public ZuteilungsterminViewModel(DateTime bsvStart, DateTime zuteilung, double mindestgh, double rate, IHypo ansparhase)
        {
            _ansparphase = ansparhase;
            _mindestguthaben = mindestgh;
            Vertragsabschluss = bsvStart;
            Zuteilung = zuteilung;
            Sparrate = rate;

            _zuteilungNeu = zuteilung;
            _vertragsabschlussNeu = bsvStart;
            _sparrateNeu = rate;

            BerechnenCommand = new DelegateCommand<object>(Berechnen_Execute);
        }

        #endregion

        #region Commands

        public DelegateCommand<object> BerechnenCommand { get; set; }

        #endregion

        #region Properties

        public DateTime Vertragsabschluss { get; }

        public DateTime Zuteilung { get; }

        public double Sparrate { get; }

        /// <summary>
        /// Gewünschter Zuteilungstermin
        /// </summary>
        public DateTime ZuteilungNeu
        {
            get => _zuteilungNeu;
            set
            {
                _zuteilungNeu = value;
                OnPropertyChanged(nameof(ZuteilungNeu));
                Result = null;
            }
        }

        /// <summary>
        /// Vertragsabschluss verschieben, die Sparrate bleibt
        /// </summary>
        public bool VertragsabschlussVerschieben
        {
            get => _vertragsabschlussVerschieben;
            set
            {
                _vertragsabschlussVerschieben = value;
                OnPropertyChanged(nameof(VertragsabschlussVerschieben));
                OnPropertyChanged(nameof(SparrateAnpassen));
                Result = null;
            }
        }

        /// <summary>
        /// Sparrate anpassen, der Vertragsabschluss bleibt
        /// </summary>
        public bool SparrateAnpassen
        {
            get => !_vertragsabschlussVerschieben;
            set => VertragsabschlussVerschieben = !value;
        }

        public DateTime VertragsabschlussNeu
        {
            get => _vertragsabschlussNeu;
            private set
            {
                _vertragsabschlussNeu = value;
                OnPropertyChanged(nameof(VertragsabschlussNeu));
            }
        }

        public double SparrateNeu
        {
            get => _sparrateNeu;
            private set
            {
                _sparrateNeu = value;
                OnPropertyChanged(nameof(SparrateNeu));
            }
        }

        /// <summary>
        /// 1 = neuer Vertragsabschluss, 2 = neue Sparrate; null, solange nicht berechnet wurde
        /// </summary>
        public int? Result
        {
            get => _result;
            private set
            {
                _result = value;
                OnPropertyChanged(nameof(Result));
            }
        }

        #endregion

        #region Command behavior

        private void Berechnen_Execute(object obj)
        {
            Mouse.SetCursor(Cursors.Wait);
            if (VertragsabschlussVerschieben)
            {
                // Tag, an dem das Mindestguthaben mit der bisherigen Rate erreicht ist; der Vertrag
                // beginnt um den Abstand zum gewünschten Termin früher oder später (30/360).
                DateTime mindestguthabenAm = _ansparphase.GetMinSparDate(_mindestguthaben, 0);
                int verschiebung = FinanzUtils.DateToInt(ZuteilungNeu) - FinanzUtils.DateToInt(mindestguthabenAm);
                VertragsabschlussNeu = FinanzUtils.IntDateToDateTime(FinanzUtils.DateToInt(Vertragsabschluss) + verschiebung);
                SparrateNeu = Sparrate;
                Result = 1;
            }
            else
            {
                SparrateNeu = _ansparphase.GetBestRate(FinanzUtils.DateToInt(ZuteilungNeu), _mindestguthaben);
                VertragsabschlussNeu = Vertragsabschluss;
                Result = 2;
            }
            Mouse.SetCursor(Cursors.Arrow);
        }

        #endregion
    }
}
