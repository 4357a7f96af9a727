/*
 * Adds no behaviour of its own: the constructor passes the Konto, TransactionType and Ausgangskorb
 * unchanged to AuftragAendernLoeschenBase, which holds all the logic.
 */
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege.Terminauftrag
{
    public class TerminauftragAendernLoeschenBase : AuftragAendernLoeschenBase
    {
        /// <summary>
        /// The body is empty, so any argument checks happen in the base constructor.
        /// </summary>
        public TerminauftragAendernLoeschenBase(Konto konto, 
                                                TransactionType type,
                                                Ausgangskorb korb)
        : base (konto, type, korb)
        {
       
        }

      
    }
}
