/*
 * Summarises one account's outgoing-basket entries, taken from a grouping keyed by Konto, into
 * three totals: new debits (Soll), new credits (Haben) and debit-side edit or transfer bookings.
 * Each entry is routed by its VorgangEnum through one of three predicates; the predicate sets do
 * not overlap, so an entry adds to at most one total and entries of any other type are ignored.
 * Each total gets a visibility flag and a display string with the account's currency. Problems are
 * collected in a StringBuilder and passed to the business log in a finally block.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Interfaces;

namespace Rendazo.MeinGeld.Services.Dialogs
{
    public class ParentTransactions
    {
        /// <summary>
        /// On a null group the constructor returns early and leaves every property at its default:
        /// Account and the strings null, the sums 0 and the visibility flags false.
        /// </summary>
        public ParentTransactions(IGrouping<Konto, Ausgangskorb> group)
        {
            StringBuilder myErrorBuilder = new StringBuilder();

            try
            {
                if (group == null)
                {
                    myErrorBuilder.AppendLine("group ist null");

                    return;
                }

                Account = group.Key;
                Transactions = group.ToList();

                // The currency code comes from the account; with a null key it falls back to the
                // home currency from the IWaehrungsCache resolved through DataProviderContainer.
                var myCurrency = Account?.Waehrungskuerzel;
                if (Account == null)
                {
                    myErrorBuilder.AppendLine("Account ist null");
                    var myCache = DataProviderContainer.Resolve<IWaehrungsCache>();
                    myCurrency = myCache.Hauswaehrung.Kuerzel;
                }

                if (Transactions == null)
                {
                    myErrorBuilder.AppendLine("Transactions ist null");

                    return;
                }

                // Entries with a null AkBetrag count as zero, so amounts 10.00, null and 5.50 give
                // 15.50, formatted with N2 under the current culture plus the currency code, for
                // example "15.50 EUR". The total is flagged visible whenever it is not exactly
                // zero, negative totals included.
                SumSollNew = Transactions.Where(t => IsSumSollNew(t.VorgangEnum)).Sum(t => t.AkBetrag ?? 0.0m);
                SumSollNewVisible = SumSollNew == 0.0m ? false : true;
                SummeSollNewString = $"{SumSollNew:N2} {myCurrency}";
               
                // Same pattern for the credit side, using the types accepted by IsSumHabenNew.
                SumHabenNew = Transactions.Where(t => IsSumHabenNew(t.VorgangEnum)).Sum(t => t.AkBetrag ?? 0.0m);
                SumHabenNewVisivle = SumHabenNew == 0.0m ? false : true;
                SummeHabenNewString = $"{SumHabenNew:N2} {myCurrency}";

                // Same pattern for the transfer and booking-edit types accepted by IsSumSollEdit.
                SumSollEdit = Transactions.Where(t => IsSumSollEdit(t.VorgangEnum)).Sum(t => t.AkBetrag ?? 0.0m);
                SumSollEditVisible = SumSollEdit == 0.0m ? false : true;
                SumSollEditString = $"{SumSollEdit:N2} {myCurrency}";
            }
            finally
            {
                // Because it sits in finally, the log call runs after the early returns and when
                // an exception is thrown. It is also made on a normal run, when the message is an
                // empty string.
                LogBusiness(myErrorBuilder.ToString());
            }
        }
        private void LogBusiness(string message)
        {
            DefaultLogging.Log(RendazoLoggingCategory.Business, message);
        }

        public Konto Account { get; set; }
        public System.Collections.Generic.IList<Ausgangskorb> Transactions { get; set; }
        public decimal SumSollNew { get; set; }
        public decimal SumHabenNew { get; set; }
        public decimal SumSollEdit { get; set; }
        public bool SumSollNewVisible { get; set; }
        public bool SumHabenNewVisivle { get; set; }
        public bool SumSollEditVisible { get; set; }
        public string SummeSollNewString { get; set; }
        public string SummeHabenNewString { get; set; }
        public string SumSollEditString { get; set; }

        /// <summary>
        /// Debit-side types for new bookings; any other type returns false.
        /// </summary>
        private bool IsSumSollNew(TransactionType type)
        {
            switch (type)
            {
                case TransactionType.KontoLiquiditat:
                case TransactionType.KontoKapitalanlageVerkaufAufwendung:
                case TransactionType.KontoKapitalanlageKauf:
                case TransactionType.KontoKapitalanlagePapiereEinbuchen:
                case TransactionType.KontoKapitalanlagePapiereVerkaufAufwendung:
                case TransactionType.KontoKapitalanlagePapiereKauf:
                case TransactionType.KontoLiquiditatAufwendung:
                case TransactionType.KontoKreditTilgung:
                case TransactionType.KontoKilometergeldAblage:
                case TransactionType.KontoVerluste:
                case TransactionType.KontoKapitalanlageAufwendung:
                case TransactionType.KontoKreditAufwendung:
                case TransactionType.KontoKapitalanlagePapiereAufwendung:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Credit-side types for new bookings: the four Ertrag and Gewinne types; anything else
        /// returns false.
        /// </summary>
        private bool IsSumHabenNew(TransactionType type)
        {
            switch (type)
            {
                case TransactionType.KontoKapitalanlageErtrag:
                case TransactionType.KontoLiquiditatErtrag:
                case TransactionType.KontoKapitalanlagePapiereVerkaufErtrag:
                case TransactionType.KontoGewinne:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Matches the Umbuchung Soll types, the option in and out bookings and the two transfer
        /// bookings.
        /// </summary>
        private bool IsSumSollEdit(TransactionType type)
        {
            return type == TransactionType.KontoKapitalanlageUmbuchungSoll
                   || type == TransactionType.KontoKapitalanlagePapiereUmbuchungSoll
                   || type == TransactionType.KontoLiquiditatUmbuchungSoll
                   || type == TransactionType.KontoKreditUmbuchungSoll
                   || type == TransactionType.KontoKapitalanlagePapiereOptionEinbuchen
                   || type == TransactionType.KontoKapitalanlagePapiereOptionAusbuchen
                   || type == TransactionType.KontoKapitalanlagePapiereWertpapiertranferBuchung
                   ||type == TransactionType.KontoKapitalanlagePapiereTransferTeilVerkaufBuchung;
        }
    }
}
