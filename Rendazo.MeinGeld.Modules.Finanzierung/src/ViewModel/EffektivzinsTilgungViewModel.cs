/*
 * Shows the effective-interest cash flow of one selected loan component. SetCollection computes
 * the effective rate through Effz, using the global day-count and partial-payout settings. It then
 * turns each EffLst payment into a display row and puts the rate itself into the first row's
 * movement cell. As in the other component views, a change of interval or detail setting rebuilds
 * the rows only after construction has finished.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;

namespace Rendazo.MeinGeld.Modules.Finanzierung.ViewModel
{
    public class EffektivzinsTilgungViewModel : TilgungsplanBaseViewModel
    {
        /// <summary>
        /// Set at the end of the constructor; until then OnPropertyChanged ignores notifications
        /// and does not forward them.
        /// </summary>
        private bool _init;

        public EffektivzinsTilgungViewModel(IHypo baustein, IFPlan finanzplan, DialogHelper dialogHelper) : base(finanzplan, baustein,dialogHelper)
        {
            IsAnsichtEnable = true;
            IsIntervallEnable = false;
            IsZinstage = false;
            _init = true;
        }

        protected override void SetHeaderText()
        {
            AuswertungsText = "Effektivzins: " + GetBausteinDescription(SelectedAnsicht) + " - " + SelectedAnsicht.KreditBez;
        }

        protected override void SetCollection()
        {
            // For the Alle entry the method returns before Clear, so the previous rows stay
            // visible.
            if (SelectedAnsicht.KreditBez == Alle) return;
            Collection.Clear();
            // x is the rate that is later written into the first row; Effz runs before EffLst is
            // read.
            double x = SelectedAnsicht.Effz(false, FinanzGlobals.GlobalAIBD365, FinanzGlobals.GlobalNoTeilAusz);

            foreach (TZahlung zahlung in SelectedAnsicht.EffLst)
            {
                var item = new TilgungsplanItem();
                // With GlobalAIBD365 set, the row shows the real start date; otherwise it converts
                // the 360-day integer date. This matches the flag passed to Effz above.
                if (FinanzGlobals.GlobalAIBD365)
                {
                    item.Datum = zahlung.rZahlung.dStart;
                }
                else
                {
                    item.Datum = FinanzUtils.IntDateToDateTime(zahlung.rZahlung.lStart360);
                }
                item.Text = zahlung.rZahlung.sComment;
                // Rows of type -1000 get the fixed label Effektivzins instead of their comment.
                if (zahlung.rZahlung.iTyp == -1000)
                {
                    item.Text = "Effektivzins";
                }

                item.Bewegung = zahlung.rZahlung.rBewegung.ToString("N2",System.Globalization.CultureInfo.CurrentCulture);
                item.Saldo = -zahlung.rZahlung.rSaldo;
                item.Kapitalrest = -zahlung.rZahlung.rKapitalRest;
                item.Zins = -zahlung.rZahlung.rZins;
                item.Tilgung = -zahlung.rZahlung.rTilg;
                Collection.Add(item);
            }

            // Overwrites the first row's formatted amount with the rate to five decimals, so
            // 5.123456 becomes 5,12346% under German culture. This needs EffLst to yield at least
            // one row.
            Collection[0].Bewegung = x.ToString("#,##0.00000",System.Globalization.CultureInfo.CurrentCulture) + "%";
        }

        public override void OnPropertyChanged(string name)
        {
            if (!_init) return;
            if (name == "SelectedIntervall" || name == "Details") SetCollection();
            base.OnPropertyChanged(name);
        }
    }
}
