/*
 * Provides base classes for standing orders. The class for setting one up supplies its own Termin.
 * The class for changing or deleting one passes its constructor arguments to its base unchanged.
 */
namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege.Dauerauftrag
{
    using Base.Enums;
    using LetsTrade.Constanten;
    using PocoEntities;

    // Dauerauftrag einrichten
    public class DauerauftragEinrichtenBase : AuftragEinrichtenBase
    {
        public DauerauftragEinrichtenBase(Konto konto, TransactionType type, Ausgangskorb korb) : base(konto, type, korb)
        {
        }

        /// <summary>
        /// Supplies the Termin for this order, marked with OrderType.Einrichten and
        /// Buchungsstandort.None for the current Korb.
        /// </summary>
        protected override Termin CreateTermin()
        {
            return Termin.CreateTermin(OrderType.Einrichten, Buchungsstandort.None, Korb, true);
        }
    }

    // Dauerauftrag aendern oder loeschen
    public class DauerauftragLoeschenAendernBase : AuftragAendernLoeschenBase
    {
        public DauerauftragLoeschenAendernBase(Konto konto, TransactionType type, Ausgangskorb korb) : base(konto, type,
            korb)
        {
        }
    }
}
