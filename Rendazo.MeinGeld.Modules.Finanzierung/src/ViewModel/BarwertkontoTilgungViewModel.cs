/*
 * Shows the present-value account of one selected loan component as table rows: SetCollection
 * recalculates the present value at the global discount rate and then copies each payment of the
 * component's EffLst into a TilgungsplanItem. A change of interval or of the detail setting
 * rebuilds the rows, but only after construction has finished.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;

namespace Rendazo.MeinGeld.Modules.Finanzierung.ViewModel
{
    public class BarwertkontoTilgungViewModel : TilgungsplanBaseViewModel
    {
        /// <summary>
        /// Stays false until the constructor body ends, so OnPropertyChanged neither rebuilds nor
        /// forwards any notification raised before then.
        /// </summary>
        private bool _init;

        public BarwertkontoTilgungViewModel(IFPlan finanzplan, IHypo baustein, DialogHelper dialogHelper) : base(finanzplan, baustein, dialogHelper)
        {
            IsAnsichtEnable = true;
            IsIntervallEnable = false;
            IsZinstage = false;
            _init = true;
        }

        protected override void SetHeaderText()
        {
            AuswertungsText = "Barwertkonto: " + GetBausteinDescription(SelectedAnsicht) + " - " + SelectedAnsicht.KreditBez;
        }

        protected override void SetCollection()
        {
            // For the Alle entry the method returns before Clear, so the rows shown earlier stay
            // in place.
            if (SelectedAnsicht.KreditBez == Alle) return;
            Collection.Clear();
            SelectedAnsicht.CalcBarwert(FinanzGlobals.GlobalBarZins);

            foreach (TZahlung zahlung in SelectedAnsicht.EffLst)
            {
                var item = new TilgungsplanItem();

                item.Datum = FinanzUtils.IntDateToDateTime(zahlung.rZahlung.lStart360);
                item.Text = zahlung.rZahlung.sComment;
                item.Bewegung = zahlung.rZahlung.rBewegung.ToString("N2",System.Globalization.CultureInfo.CurrentCulture);
                // Saldo, Kapitalrest and Zins are negated for display, so a record with rSaldo
                // -1000 shows 1000.
                item.Saldo = -zahlung.rZahlung.rSaldo;
                item.Kapitalrest = -zahlung.rZahlung.rKapitalRest;
                item.Zins = -zahlung.rZahlung.rZins;

                Collection.Add(item);
            }
        }

        public override void OnPropertyChanged(string name)
        {
            if (!_init) return;
            if (name == "SelectedIntervall" || name == "Details") SetCollection();
            base.OnPropertyChanged(name);
        }
    }
}
