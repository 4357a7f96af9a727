/*
 * Queries the bank for the account's SEPA company collective direct debits. Execute runs only when
 * the account offers this query. It calls the transaction service with the held connection and
 * dialog parameters from the base event, and saves the returned dialog parameters before returning
 * the result.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using LT5Banking.Response;

using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
  public class SepaFirmenSammellastschriftBestandsabfrage : AuftragBestandsabfrageBase
  {
    public SepaFirmenSammellastschriftBestandsabfrage(PocoEntities.Konto konto, TransactionType type, PocoEntities.Ausgangskorb korb)
      : base(konto, type, korb)
    {
      TypeDescription = "SEPA Firmensammellastschrift";
      TypeDescriptionMulti = "SEPA Firmensammellastschriften";
      // Gives "Abfrage von SEPA Firmensammellastschriften".
      Bezeichnung = "Abfrage von SEPA " + TypeDescriptionMulti;
    }
    /// <summary>
    /// Hole SepaFirmenSammellastschrift
    /// </summary>
    /// <returns> Rueckgabewerte TransactionResult und Message</returns>
    protected override IOutstandingOrdersResponse Execute()
    {
      if (Konto.IsTransactionAvailable(TransactionType.SepaFirmenSammellastschriftBestandsabfrage))
      {
        var eventHandler = InvokeGetHoldConnectionParametersEvent();
        var result = Container.Resolve<Interfaces.ITransactionServices>().HoleSepaFirmenSammellastschriftauftrag(Konto, eventHandler.HoldConnection, eventHandler.DialogParameters);
        InvokeSaveHoldConnectionParametersEvent(result.DialogParameters);
        return result;
      }
      // Null means the query is not available for this account.
      return null;
    }
  }
}
