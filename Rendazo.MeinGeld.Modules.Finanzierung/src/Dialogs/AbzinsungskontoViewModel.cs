/*
 * Builds the rows of a table for a dialog from a payment list, one row per payment plus a closing
 * "Summe" row, and keeps the cost figures the caller passes in. All the work happens once, in the
 * constructor. The print command passes the whole view model to a report.
 */
using System.Collections.ObjectModel;
using Rendazo.MeinGeld.Modules.Finanzierung.Reports;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Microsoft.Practices.Prism.Commands;
namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs {
  public class AbzinsungskontoViewModel : DialogBaseViewModel {
    #region Properties

    public ObservableCollection<AbzinsItem> Collection { get; set; }
    #endregion

    // Constructor
    public AbzinsungskontoViewModel(TZahlungsList zLst, double zahllast, double verwK, double rskK, double ve, double abl, double restschuld, double bGeb) {
      Collection = new ObservableCollection<AbzinsItem>();

      // Drucken-Button
      DruckenCommand = new DelegateCommand<object>(Drucken_Execute);

      Restschuld = restschuld;
      Zahllast = zahllast;
      Risikokosten = rskK;
      Verwaltungskosten = verwK;
      Vorfaelligkeit = ve;
      Bearbeitungsgebuehr = bGeb;
      Abloesebetrag = abl;

      double sum = 0;
      double sum2 = 0;
      double utrate = 0;
      Collection.Clear();
      AbzinsItem I;
      // Walks the payments in list order, so each row's Zahllast is the running total up to and
      // including that payment.
      for (int i = 0; i < zLst.Count; i++) {
        I = new AbzinsItem();
        TZahlung z = (TZahlung)zLst[i];
        sum2 += z.rZahlung.rSaldo;
        I.Datum = HypoHelper.ConvertDateInt(i, zLst);
        I.Zinstage = z.rZahlung.iTage;
        I.Typ = z.rZahlung.sComment;
        I.Bewegung = z.rZahlung.rBewegung;
        I.Kapitalrest = -z.rZahlung.rKapitalRest;
        I.Zinssatz = z.rZahlung.rZins * 100;
        I.Diskontfaktor = z.rZahlung.rTilg;
        I.Rate = z.rZahlung.rZinsVor;
        I.Rsp = z.rZahlung.rSaldo;

        // Payments whose iTyp is 49 add to their own running total, utrate, and not to sum. For
        // example, rZinsVor values of 100, 50 (type 49) and 100 give Zahllast values of 100, 50
        // and 200.
        if (z.rZahlung.iTyp != 49)
        {
          sum += z.rZahlung.rZinsVor;
          I.Zahllast = sum;
        }
        else
        {
          utrate += z.rZahlung.rZinsVor;
          I.Zahllast = utrate;
        }

        Collection.Add(I);
      }
      // With the example above, the summary row gets a Rate of 250 (both totals) and a Zahllast of
      // 200 (only sum). Its Rsp is the total of every rSaldo.
      I = new AbzinsItem();
      I.Typ = "Summe";
      I.Rate = sum + utrate;
      I.Rsp = sum2;
      I.Zahllast = sum;
      Collection.Add(I);
    }

    #region Commands

    /// <summary>
    /// Druckt eine Tabelle über den Abzinsungskontoverlauf
    /// </summary>
    public DelegateCommand<object> DruckenCommand { get; set; }
    #endregion

    public double Restschuld { get; set; }

    public double Zahllast { get; set; }

    public double Risikokosten { get; set; }

    public double Verwaltungskosten { get; set; }

    public double Vorfaelligkeit { get; set; }

    public double Bearbeitungsgebuehr { get; set; }

    public double Abloesebetrag { get; set; }

    #region Methods

    /// <summary>
    /// The using block disposes the report once ShowReport returns.
    /// </summary>
    private void Drucken_Execute(object obj) {
      using (var t = new AbzinsungskontoReport(this)) {
        t.ShowReport();
      }
    }
    #endregion
  }
}
