using System;
using System.Linq;
using LT5Banking.Callback;
using Rendazo.Banking.Adapter.Interfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.LetsTradeInterface;
using Rendazo.MeinGeld.Tests.LetsTrade;
using Xunit;

namespace Rendazo.MeinGeld.Tests.Banking
{
    /// <summary>
    /// Online banking: the turnover query of the online-banking services (Rendazo.MeinGeld.Services.LetsTradeInterface, <see cref="TransactionServicesHelper"/>) through the
    /// banking adapter and the stand-in bank, on the SQLite store. (The order classes derive from AuftragBase, which holds
    /// an Ausgangskorb; that class does not load under Mono, so transfers, standing orders and TAN queries are not
    /// reached here.)
    /// </summary>
    [Collection(TestStore.Collection)]
    public class OnlineBankingTests
    {
        /// <summary>
        /// When the user aborts the PIN query, the query reports the cancel and nothing of the bank's data is taken over.
        /// </summary>
        [Fact]
        public void Umsatzabfrage_OhnePin_UebernimmtNichts()
        {
            using var store = new TestStore();
            using var bank = new TestBank();
            var konto = bank.KontoAnlegen(store.UnitOfWork, "1234567890", AccountType.Girokonto,
                s => s.AddPosting(TestBank.Blz, "1234567890", DateTime.Today, 100m, "Erika Muster", "Miete"));
            LetsTradeApp.Instance.GetAdapter().RegisterCallback(new PinAbbruch());
            var helper = new TransactionServicesHelper(store.UnitOfWork);

            var umsaetze = helper.GetTransactionAsync(konto, false).Result;
            helper.HandleTransactions(null, umsaetze, konto, null, null, true);

            Assert.Equal(BankingResponseResult.Canceled, umsaetze.Status);
            Assert.Empty(konto.BuchungKontoIDSet);
            Assert.Null(konto.Blob);
        }

        /// <summary>
        /// The user aborts every query of the kernel.
        /// </summary>
        private sealed class PinAbbruch : ILTCallback
        {
            public bool QueryPin(IQueryPinArgs e)
            {
                e.Aborted = true;
                return false;
            }

            public bool QueryTan(IQueryTanArgs args) => false;

            public bool QueryChipcard(IQueryChipcardArgs args) => false;

            public bool QueryKeyFile(IQueryKeyFileArgs args) => false;

            public bool LoadTechDb(out string techDb)
            {
                techDb = string.Empty;
                return false;
            }

            public bool QueryNewPin(IQueryPinArgs args) => false;

            public bool QueryAnswer(IQueryAnswerArgs args) => false;

            public bool NewTanList(IQueryNewTanListArgs args) => false;

            public bool ProxyAuthentification(IProxyAuthentification args) => false;

            public bool ChipcardContactSetup(IChipcardContactSetupArgs args) => false;
        }
    }
}
