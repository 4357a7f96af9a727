/*
 * Base for the collective delete orders: it passes account, transaction type and outbox entry to
 * its base class and sets the label "Löschauftrag".
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
  public class SammlerLoeschenBase : AuftragAendernLoeschenBase
  {
    public SammlerLoeschenBase(PocoEntities.Konto konto, TransactionType type, PocoEntities.Ausgangskorb korb)
      : base(konto, type, korb)
    {
      TypeDescription = "Löschauftrag";
    }
  }
}
