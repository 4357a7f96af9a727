/*
 * Queries the bank for the account's SEPA basic collective direct debits. Execute runs only when
 * the account offers this query. It takes the held connection and dialog parameters from the base
 * event, calls the transaction service, and saves the returned dialog parameters before returning
 * the result.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using LT5Banking.Response;

using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
  public class SepaBasisSammelLastschriftBestandsabfrage : AuftragBestandsabfrageBase
  {
    public SepaBasisSammelLastschriftBestandsabfrage(PocoEntities.Konto konto, TransactionType type, PocoEntities.Ausgangskorb korb)
      : base(konto, type, korb)
    {
      TypeDescription = "SEPA Sammellastschrift";
      TypeDescriptionMulti = "SEPA Sammellastschriften";
      // Built from TypeDescriptionMulti, giving "Abfrage von SEPA Sammellastschriften".
      Bezeichnung = "Abfrage von SEPA " + TypeDescriptionMulti;
    }
    /// <summary>
    /// Hole SepaBasisSammelLastschrift
    /// </summary>
    /// <returns> Rueckgabewerte TransactionResult und Message</returns>
    protected override IOutstandingOrdersResponse Execute()
    {
      if (Konto.IsTransactionAvailable(TransactionType.SepaBasisSammellastschriftBestandsabfrage))
      {
        var eventHandler = InvokeGetHoldConnectionParametersEvent();
        var result = Container.Resolve<Interfaces.ITransactionServices>().HoleSepaBasisSammellastschriftauftrag(Konto, eventHandler.HoldConnection, eventHandler.DialogParameters);
        InvokeSaveHoldConnectionParametersEvent(result.DialogParameters);
        return result;
      }
      // Null means the query is not available for this account.
      return null;
    }
  }
}
