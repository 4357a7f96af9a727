/*
 * Wraps a Konto as a checkable hierarchical item, with a flag for currency or security accounts
 * that starts false.
 */
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntities.HelperClasses;


namespace Rendazo.MeinGeld.Services.LetsTradeInterface.Dialogs
{
   public  class TempKonto : HierarchicalCheckableBaseItem
   {
      public Konto Konto { get; set; }
      public bool IsCurrencyOrSecurityAccount { get; set; }

      public TempKonto()
      {
         IsCurrencyOrSecurityAccount = false;
      }
   }
}
