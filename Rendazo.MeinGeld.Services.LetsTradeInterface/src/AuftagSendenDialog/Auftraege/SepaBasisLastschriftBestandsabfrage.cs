/*
 * Queries the bank for the account's SEPA basic direct debit orders. The constructor fixes the
 * labels. Execute runs only when the account offers this query. It takes the held connection and
 * dialog parameters from the base's get event, calls the transaction service resolved from the
 * container, and passes the returned dialog parameters to the save event before returning the
 * result.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using LT5Banking.Response;

using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
  public class SepaBasisLastschriftBestandsabfrage : AuftragBestandsabfrageBase
  {
    public SepaBasisLastschriftBestandsabfrage(PocoEntities.Konto konto, TransactionType type, PocoEntities.Ausgangskorb korb)
      : base(konto, type, korb)
    {
      TypeDescription = "SEPA Lastschrift";
      TypeDescriptionMulti = "SEPA Lastschriften";
      Bezeichnung = "Abfrage von SEPA " + "Lastschriften";
    }
    /// <summary>
    /// Hole SepaLastschrift
    /// </summary>
    /// <returns> Rueckgabewerte TransactionResult und Message</returns>
    protected override IOutstandingOrdersResponse Execute()
    {
      if (Konto.IsTransactionAvailable(TransactionType.SepaBasisLastschriftBestandsabfrage))
      {
        var eventHandler = InvokeGetHoldConnectionParametersEvent();
        var result = Container.Resolve<Interfaces.ITransactionServices>().HoleSepaBasislastschriftauftrag(Konto, true, eventHandler.HoldConnection, eventHandler.DialogParameters);
        InvokeSaveHoldConnectionParametersEvent(result.DialogParameters);
        return result;
      }
      // Null means the account does not offer this query, so callers must handle a null response.
      return null;
    }
  }
}
