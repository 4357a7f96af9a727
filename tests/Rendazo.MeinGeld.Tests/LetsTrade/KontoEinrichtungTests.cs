using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LT5Banking;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Model;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.ViewModel;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Tests.Entities;
using Xunit;

namespace Rendazo.MeinGeld.Tests.LetsTrade
{
    /// <summary>
    /// Die Kontoeinrichtung (J1) und das Ändern der Zugangsart (J1b) über <see cref="AccountSetupModel"/>, in den Schritten, die
    /// der Assistent und seine Seiten gehen (die Seiten selbst laden unter Mono nicht), gegen die Bank des Ersatzkerns.
    /// </summary>
    [Collection(TestStore.Collection)]
    public class KontoEinrichtungTests
    {
        /// <summary>
        /// Mit Benutzerkennung und PIN wird der Bankzugang eingerichtet; das Konto, das die Bank liefert, wird mit Kontonummer,
        /// Bankleitzahl, Saldo und Kontakt angelegt.
        /// </summary>
        [Fact]
        public void Einrichtung_LegtDasKontoDerBankAn()
        {
            using var store = new TestStore();
            using var bank = new TestBank();
            BankStore.Change(bank.Ordner, s => s.AddAccount(TestBank.Blz, "Testbank", "TESTDEFFXXX", TestBank.Kennung, TestBank.Pin,
                "1234567", null, "Max Muster", 1500m, "EUR", (int)AccountType.Girokonto));
            var model = Anmelden(AccountType.Girokonto);

            // Wie die Kontenauswahl (SelectAccountViewModel.InitPageIntern, HandleMoveNext).
            var account = Assert.Single(model.GetContactAccounts());
            account.ContactBLOB = model.CreatedContact.Blob;
            var saldo = model.DoBalanceRequest(account);
            model.Accounts = new List<AccountViewModel> { new AccountViewModel(account, account.ProgramAccountName, saldo, account.AccountNumber) };
            // Die Kette der Einrichtung (Konto, Umsätze, Bestandsabfrage, Regeln) läuft in Hintergrundarbeitern. Ihre Bestandsabfrage
            // lädt Ausgangskorb, dessen Feld einen WPF-Typ hat: unter Mono endet die Kette dort, ohne CreateAccountsCompleted.
            // Der Test wartet daher auf den Beginn der Bestandsabfrage; dann sind Konto und Umsatzabruf fertig.
            using var bestandsabfrage = new ManualResetEventSlim();
            model.ProgressInfosChanged += (s, e) =>
            {
                if (e.Details == "Bestandsabfrage wird durchgeführt")
                {
                    bestandsabfrage.Set();
                }
            };
            model.CreateAccounts();
            Assert.True(bestandsabfrage.Wait(TimeSpan.FromSeconds(60)));

            var konto = Assert.Single(model.NewAccounts);
            Assert.Contains(konto, model.GetAccounts());
            Assert.Equal("1234567", konto.Kontonummer);
            Assert.Equal(TestBank.Blz, konto.BLZ);
            Assert.Equal(1500m, konto.Bankkontostand);
            Assert.True(konto.IsOnlineKonto);
            Assert.Equal(model.CreatedContact.ContactId, konto.Contact.LtID);
        }

        /// <summary>
        /// Ein Offline-Konto wird beim Ändern der Zugangsart an das Konto gebunden, das die Bank unter seiner Nummer liefert.
        /// </summary>
        [Fact]
        public void ZugangsartAendern_BindetKontoAnDenBankzugang()
        {
            using var store = new TestStore();
            using var bank = new TestBank();
            var konto = EntityTestData.Konto(store.UnitOfWork, "Giro", EntityTestData.Euro(store.UnitOfWork));
            konto.BLZ = TestBank.Blz;
            konto.Kontonummer = "0001234567";
            store.UnitOfWork.Save();
            BankStore.Change(bank.Ordner, s => s.AddAccount(TestBank.Blz, "Testbank", "TESTDEFFXXX", TestBank.Kennung, TestBank.Pin,
                "1234567", null, "Max Muster", 0m, "EUR", (int)AccountType.Girokonto));

            // Wie AccountSetupWizardViewModel.StartChangeAccessType und DoMoveNext nach der letzten Runde.
            var model = Anmelden(AccountType.Girokonto, konto);
            Assert.True(model.TryFindAccountToChange());
            model.ChangeAccessType();
            store.UnitOfWork.Save();

            var gespeichert = store.NeueArbeitseinheit().GetRepository<Konto>().GetById(konto.KontoID);
            Assert.Equal("1234567", gespeichert.Kontonummer);
            Assert.True(gespeichert.IsOnlineKonto);
            Assert.Equal(model.CreatedContact.ContactId, gespeichert.Contact?.LtID);
        }

        /// <summary>
        /// Eine Offline-Geldkarte, deren Karte nicht gelesen wurde (der Ersatzkern hat keinen Kartenleser), wird angelegt, und die
        /// Einrichtung meldet ihr Ende (wie OwnerAndAccountNameViewModel und AccountSetupWizardViewModel.Ok_Execute).
        /// </summary>
        [Fact]
        public void OfflineGeldkarte_OhneKartendaten_WirdAngelegt()
        {
            using var store = new TestStore();
            var model = new AccountSetupModel { AccountType = AccountType.GeldkarteKarte };
            var inhaber = model.UnitOfWork.CreateObject<Adresse>();
            inhaber.SpeichernUnter = "Max Muster";
            model.UnitOfWork.GetRepository<Adresse>().Add(inhaber);
            model.AddOfflineAccount(inhaber, "Geldkarte");

            using var fertig = new ManualResetEventSlim();
            model.CreateAccountsCompleted += (s, e) => fertig.Set();
            model.CreateAccounts();
            Assert.True(fertig.Wait(TimeSpan.FromSeconds(60)));

            var konto = Assert.Single(model.NewAccounts);
            Assert.Equal((int)AccountType.GeldkarteKarte, konto.KontotypID);
        }

        /// <summary>
        /// Der Bankzugang in den Runden der Kontakteinrichtung (Assistent, DynamicViewModel): erst die Anmeldefelder, dann
        /// Benutzerkennung und PIN mit dem Stand der Runde.
        /// </summary>
        private static AccountSetupModel Anmelden(AccountType art, Konto zuAendern = null)
        {
            var model = new AccountSetupModel { AccountType = art, Bank = new BankAusHB3 { BLZ = TestBank.Blz }, AccountToChange = zuAendern };
            model.StartSetupProcess();
            Assert.True(model.HasFields());
            var felder = new Dictionary<string, string> { { "Benutzerkennung", TestBank.Kennung }, { "PIN", TestBank.Pin } };
            model.AssignFieldValues(felder, "OK", model.ContactSetupGuideResponse.ContactSetupData, false);
            Assert.False(model.ErrorOccured);
            Assert.True(model.ProcessCompleted);
            return model;
        }
    }
}
