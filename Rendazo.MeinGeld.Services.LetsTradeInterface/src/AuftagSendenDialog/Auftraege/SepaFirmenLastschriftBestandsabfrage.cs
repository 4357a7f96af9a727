/*
 * Queries the bank for the account's SEPA company direct debit orders. Execute first checks that
 * the account offers this query. It then calls the transaction service with the held connection
 * and dialog parameters from the base event, and saves the returned dialog parameters through the
 * save event.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using LT5Banking.Response;

using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
  public class SepaFirmenLastschriftBestandsabfrage : AuftragBestandsabfrageBase
  {
    public SepaFirmenLastschriftBestandsabfrage(PocoEntities.Konto konto, TransactionType type, PocoEntities.Ausgangskorb korb)
      : base(konto, type, korb)
    {
      TypeDescription = "SEPA Firmenlastschrift";
      TypeDescriptionMulti = "SEPA Firmenlastschriften";
      // Gives "Abfrage von SEPA Firmenlastschriften".
      Bezeichnung = "Abfrage von SEPA " + TypeDescriptionMulti;
    }
    /// <summary>
    /// Hole SepaFirmenLastschrift
    /// </summary>
    /// <returns> Rueckgabewerte TransactionResult und Message</returns>
    protected override IOutstandingOrdersResponse Execute()
    {
      if (Konto.IsTransactionAvailable(TransactionType.SepaFirmenLastschriftBestandsabfrage))
      {
        var eventHandler = InvokeGetHoldConnectionParametersEvent();
        var result = Container.Resolve<Interfaces.ITransactionServices>().HoleSepaFirmenlastschriftauftrag(Konto, eventHandler.HoldConnection, eventHandler.DialogParameters);
        InvokeSaveHoldConnectionParametersEvent(result.DialogParameters);
        return result;
      }
      // Null means the account does not offer this query, so callers must handle a null response.
      return null;
    }
  }
}
