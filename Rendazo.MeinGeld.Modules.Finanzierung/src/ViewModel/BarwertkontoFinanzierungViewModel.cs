/*
 * Shows a financing plan's present-value account as a list of TilgungsplanItem rows, titled with
 * the plan name. SetCollection rebuilds the rows from the plan's Barwert payment list after
 * calling CalcBarwert with the global rate.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using System.Collections;
using System.Globalization;

namespace Rendazo.MeinGeld.Modules.Finanzierung.ViewModel
{
    public class BarwertkontoFinanzierungViewModel : FinanzierungsplanBaseViewModel
    {
        public BarwertkontoFinanzierungViewModel(IFPlan finanzplan,DialogHelper dialogHelper) : base(finanzplan,dialogHelper)
        {
            IsAnsichtEnable = true;
            IsIntervallEnable = false; 
            IsZinstage = false;
            AuswertungsText = $"Gesamtbarwertkonto: - {finanzplan.FPlanBez}";
        }

        protected override void SetCollection()
        {
            // Cleared first so that a repeated call replaces the rows rather than appending to
            // them.
            this.Collection.Clear();
           
            this.Finanzplan.CalcBarwert(FinanzGlobals.GlobalBarZins);
            // The list is cast to ArrayList and each element to TZahlung, so a different list type
            // or element throws InvalidCastException.
            foreach (TZahlung zahlung in (ArrayList)this.Finanzplan.FinanzPlanBarwertLst)
            {
                TilgungsplanItem item = new TilgungsplanItem();
                item.Name = zahlung.rZahlung.KreditName;
                item.Datum = FinanzUtils.IntDateToDateTime(zahlung.rZahlung.lStart360);
                item.Text = zahlung.rZahlung.sComment;
                // Formatted with group separators and two decimals, independent of the user's
                // culture: 1234.5 becomes "1,234.50" and 0 becomes "0.00".
                item.Bewegung = zahlung.rZahlung.rBewegung.ToString("#,#0.00", CultureInfo.InvariantCulture);
                item.Saldo = zahlung.rZahlung.rSaldo;
                item.Kapitalrest = zahlung.rZahlung.rKapitalRest;
                item.Zins = zahlung.rZahlung.rZins;
                this.Collection.Add(item);
            }
        }
    }
}
