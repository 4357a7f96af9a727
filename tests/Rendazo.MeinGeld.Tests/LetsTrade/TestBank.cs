/*
 * Provides the test core's bank, kept in a fresh temporary folder per instance and deleted on
 * dispose. The constructor points the shared adapter's log path at that folder and replaces its
 * callback, so PIN queries are answered with the test PIN. `KontoAnlegen` adds an account and its
 * data to the bank, runs the contact setup with the user id and PIN, and stores a matching contact
 * and online account in the program's database. An instance must exist before `BankStore.Change`
 * is called with its folder.
 */
using System;
using System.IO;
using LT5Banking;
using LT5Banking.Callback;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Tests.Entities;

namespace Rendazo.MeinGeld.Tests.LetsTrade
{
    /// <summary>
    /// Die Bank des Ersatzkerns in einem eigenen Ordner (der Arbeitsordner, den der Start über <see cref="TechDbService.InitTechDb"/>
    /// setzt); PIN-Abfragen beantwortet <see cref="TestRueckruf"/>.
    /// </summary>
    internal sealed class TestBank : IDisposable
    {
        /// <summary>
        /// Bank code, user id and PIN are used both in the bank data and in the login fields, and
        /// `QueryPin` answers with the same PIN, so they must stay consistent.
        /// </summary>
        internal const string Blz = "10020030";
        internal const string Kennung = "kunde1";
        internal const string Pin = "12345";

        internal TestBank()
        {
            // A GUID in "N" format gives 32 hex digits without hyphens, so each instance gets its
            // own folder.
            Ordner = Path.Combine(Path.GetTempPath(), "MeinGeldBank_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Ordner);
            var adapter = LetsTradeApp.Instance.GetAdapter();
            adapter.SetLogPath(Ordner);
            // The adapter is a shared instance, so the old callback is removed first and the
            // callback of the most recently created `TestBank` serves all calls.
            adapter.UnRegisterCallback();
            adapter.RegisterCallback(new TestRueckruf());
        }

        internal string Ordner { get; }

        /// <summary>
        /// Legt das Konto bei der Bank an, richtet den Bankzugang des Kunden ein (wie der Kontoassistent) und legt das Konto als
        /// Online-Konto des Programms an.
        /// </summary>
        internal Konto KontoAnlegen(IUnitOfWork unitOfWork, string kontonummer, AccountType art, Action<BankStore> bankdaten)
        {
            BankStore.Change(Ordner, s =>
            {
                s.AddAccount(Blz, "Testbank", "TESTDEFFXXX", Kennung, Pin, kontonummer, null, "Max Muster", 0m, "EUR", (int)art);
                // The caller's data is added in the same change, after the account exists.
                bankdaten(s);
                return 0;
            });

            var adapter = LetsTradeApp.Instance.GetAdapter();
            var anfrage = adapter.CreateContactSetupGuideRequest();
            anfrage.BankCode = Blz;
            var felder = adapter.CreateCustomDictionary();
            felder.Add("Benutzerkennung", Kennung);
            felder.Add("PIN", Pin);
            anfrage.FieldValues = felder;
            // The setup guide gets the same user id and PIN that the account was stored with; the
            // returned contact supplies its id and blob.
            var zugang = adapter.ContactSetupGuide(anfrage, out _).Contact;

            var kontakt = unitOfWork.CreateObject<Kontakt>();
            kontakt.LtID = zugang.ContactId;
            kontakt.Blob = zugang.Blob;
            unitOfWork.GetRepository<Kontakt>().Add(kontakt);

            // Sets the fields that tie the program's account to the bank: type, online access,
            // bank code, number and contact.
            var konto = EntityTestData.Konto(unitOfWork, "Testkonto", EntityTestData.Euro(unitOfWork));
            konto.KontotypID = (int)art;
            konto.OnlineZugang = 1;
            konto.BLZ = Blz;
            konto.Kontonummer = kontonummer;
            konto.Contact = kontakt;
            unitOfWork.Save();
            return konto;
        }

        public void Dispose()
        {
            // Deletes the folder recursively, removing everything the bank stored there.
            Directory.Delete(Ordner, true);
        }

        /// <summary>
        /// Beantwortet die PIN-Abfragen des Kerns mit der PIN des Kunden; andere Abfragen bricht er ab.
        /// </summary>
        private sealed class TestRueckruf : MarshalByRefObject, ILTCallback
        {
            /// <summary>
            /// Deriving from `MarshalByRefObject` lets the adapter call this object by reference
            /// across an application-domain boundary.
            /// </summary>
            public bool QueryPin(IQueryPinArgs e)
            {
                e.Pin = Pin;
                return true;
            }

            /// <summary>
            /// All queries other than the PIN query and `LoadTechDb` return false.
            /// </summary>
            public bool QueryTan(IQueryTanArgs args) => false;

            public bool QueryChipcard(IQueryChipcardArgs args) => false;

            public bool QueryKeyFile(IQueryKeyFileArgs args) => false;

            public bool LoadTechDb(out string techDb)
            {
                techDb = string.Empty;
                return true;
            }

            public bool QueryNewPin(IQueryPinArgs args) => false;

            public bool QueryAnswer(IQueryAnswerArgs args) => false;

            public bool NewTanList(IQueryNewTanListArgs args) => false;

            public bool ProxyAuthentification(IProxyAuthentification args) => false;

            public bool ChipcardContactSetup(IChipcardContactSetupArgs args) => false;
        }
    }
}
