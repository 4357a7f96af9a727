/*
 * Seeds a test-bank account with one debit whose counterparty carries an IBAN and a BIC. It then
 * queries the bank-side payees twice and stores each answer. Afterwards exactly one payee must
 * exist for the account, holding that IBAN, the counterparty's name and a bank code.
 */
using System;
using System.Linq;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.LetsTradeInterface;
using Rendazo.MeinGeld.Services.PocoEntities;
using Unity;
using Xunit;

namespace Rendazo.MeinGeld.Tests.LetsTrade
{
    /// <summary>
    /// Die Abfrage der bankseitig gespeicherten Empfänger (J4.11) über <see cref="TransactionServices"/> gegen die Bank des Ersatzkerns.
    /// </summary>
    [Collection(TestStore.Collection)]
    public class BankseitigeEmpfaengerTests
    {
        private const string EmpfaengerIban = "DE89370400440532013000";

        /// <summary>
        /// Die Empfänger der Bank werden für das Konto gespeichert; eine zweite Abfrage legt keinen doppelt an.
        /// </summary>
        [Fact]
        public void Empfaengerabfrage_SpeichertEmpfaenger_OhneDoppelte()
        {
            using var store = new TestStore();
            using var bank = new TestBank();
            var konto = bank.KontoAnlegen(store.UnitOfWork, "1234567", AccountType.Girokonto, s =>
            {
                s.AddPosting(TestBank.Blz, "1234567", DateTime.Today.AddDays(-2), -80m, "Stadtwerke", "Abschlag");
                var umsatz = s.FindAccount(TestBank.Blz, "1234567", null).Umsaetze.Last();
                umsatz.GegenKontonummer = EmpfaengerIban;
                umsatz.GegenBankleitzahl = "COBADEFFXXX";
            });
            var services = new TransactionServices(new UnityContainer());

            // In the second round the bank returns the same payee again, so storing that answer
            // must not add a second entry.
            for (var i = 0; i < 2; i++)
            {
                var antwort = services.GetSepaBankseitigeEmpfaenger(konto, false);
                // Each answer must carry result code 0 before it is stored.
                Assert.Equal(0, antwort.TransactionResult);
                services.MakeSepaBankseitigeEmpfaenger(konto, antwort);
            }

            var empfaenger = Assert.Single(store.UnitOfWork.GetRepository<SepaBankseitigeEmpfaenger>().GetAll(), e => e.KontoID == konto.KontoID);
            Assert.Equal(EmpfaengerIban, empfaenger.IBAN);
            Assert.Equal("Stadtwerke", empfaenger.Name);
            // 37040044 is the bank code inside the IBAN (characters 5 to 12), not the BIC set on
            // the posting.
            Assert.Equal("37040044", empfaenger.BLZ);
        }
    }
}
