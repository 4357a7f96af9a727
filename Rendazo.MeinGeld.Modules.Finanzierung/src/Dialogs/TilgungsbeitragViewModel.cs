/*
 * Keeps a repayment contribution in step as a per-mille share of a fixed sum and as an amount, and
 * keeps the amount from falling below Mindestbeitrag. Each of the two setters updates the other
 * one, with the partner's guard flag raised. It then checks the amount against the minimum. An
 * amount below the minimum is set again without a guard, so the per-mille value is recomputed from
 * the minimum.
 */
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using System.Windows;


namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
    public class TilgungsbeitragViewModel : DialogBaseViewModel
    {
        /// <summary>
        /// Base sum for both conversions; it is fixed for the dialog's lifetime.
        /// </summary>
        private double bsvsum;

        public TilgungsbeitragViewModel(double bsvsumme, double tilgung, double mintilgung)
        {
            bsvsum = bsvsumme;
            TilgungsbeitragPromille = tilgung;
            Mindestbeitrag = mintilgung;

        }

        #region TilgungsbeitragPromille
        private bool _tilgungsbeitragPromilleTag;
        private double _tilgungsbeitragPromille;
        public double TilgungsbeitragPromille
        {
            get => _tilgungsbeitragPromille;
            set
            {
                _tilgungsbeitragPromille = value;
                OnPropertyChanged(nameof(TilgungsbeitragPromille));
                if (_tilgungsbeitragPromilleTag)
                {
                    return;
                }
                _tilgungsbeitragBetragTag = true;
                // Example: a sum of 50000 with 3 per mille gives 50000 / 1000 * 3 = 150.
                TilgungsbeitragBetrag = (bsvsum / 1000) * _tilgungsbeitragPromille;
                _tilgungsbeitragBetragTag = false;
                // Example: with a minimum of 100, 1 per mille of 50000 gives 50, which is raised
                // to 100, and the per-mille value becomes 2.
                if (_tilgungsbeitragBetrag < Mindestbeitrag)
                {
                    TilgungsbeitragBetrag = Mindestbeitrag;
                }
            }
        }

        #endregion

        #region TilgungsbeitragBetrag

        private bool _tilgungsbeitragBetragTag;
        private double _tilgungsbeitragBetrag;

        public double TilgungsbeitragBetrag
        {
            get => _tilgungsbeitragBetrag;
            set
            {
                _tilgungsbeitragBetrag = value;
                OnPropertyChanged(nameof(TilgungsbeitragBetrag));
                if (_tilgungsbeitragBetragTag)
                {
                    return;
                }
                _tilgungsbeitragPromilleTag = true;
                // Example: an amount of 200 on a sum of 50000 gives 200 * 1000 / 50000 = 4 per
                // mille.
                TilgungsbeitragPromille = _tilgungsbeitragBetrag * 1000 / bsvsum;
                _tilgungsbeitragPromilleTag = false;
                // The nested assignment passes the minimum itself, which is not below the minimum,
                // so the recursion stops after one level.
                if (_tilgungsbeitragBetrag < Mindestbeitrag)
                {
                    TilgungsbeitragBetrag = Mindestbeitrag;

                }
            }
        }

        #endregion

        #region Mindestbeitrag

        private double _mindestbeitrag;
        public double Mindestbeitrag
        {
            get => _mindestbeitrag;
            set
            {
                _mindestbeitrag = value;
                OnPropertyChanged(nameof(Mindestbeitrag));
            }
        }

        #endregion

        public override void Ok_Execute(Window obj)
        {
            base.Ok_Execute(obj);
        }
    }
}
