/*
 * Lists the combined present-value schedule of a whole financing plan. CalcMischEffz runs first,
 * and FinanzPlanBarwertLst is then read row by row into TilgungsplanItem entries. The header text
 * is set once in the constructor from the plan name.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Modules.Finanzierung.Reports;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;

namespace Rendazo.MeinGeld.Modules.Finanzierung.ViewModel
{
    public class EffektivzinsFinanzierungViewModel : FinanzierungsplanBaseViewModel
    {
        public EffektivzinsFinanzierungViewModel(IFPlan finanzplan,DialogHelper dialogHelper) : base(finanzplan, dialogHelper)
        {
            IsAnsichtEnable = true;
            IsIntervallEnable = false;
            IsZinstage = false;
            
            AuswertungsText = "Mischeffektivzins: - " + finanzplan.FPlanBez;
        }
        
        protected override void SetCollection()
        {
            Collection.Clear();
            // Called on every rebuild, before FinanzPlanBarwertLst is read.
            Finanzplan.CalcMischEffz();

            // Zero-based row counter that is passed with the list to ConvertDateInt to derive each
            // row's date, so the third row uses index 2.
            int year = 0;
            foreach (TZahlung zahlung in Finanzplan.FinanzPlanBarwertLst)
            {
                var item = new TilgungsplanItem();
                item.Name = zahlung.rZahlung.KreditName;
                item.Datum = HypoHelper.ConvertDateInt(year, Finanzplan.FinanzPlanBarwertLst);
                item.Text = zahlung.rZahlung.sComment;
                item.Bewegung = zahlung.rZahlung.rBewegung.ToString("N2",System.Globalization.CultureInfo.CurrentCulture);
                // Unlike the single-component views, these amounts are copied without a sign
                // change.
                item.Saldo = zahlung.rZahlung.rSaldo;
                item.Kapitalrest = zahlung.rZahlung.rKapitalRest;
                item.Zins = zahlung.rZahlung.rZins;

                Collection.Add(item);
                year++;
            }
        }
    }
}
