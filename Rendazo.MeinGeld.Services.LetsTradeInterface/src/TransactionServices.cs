/*
 * Single-account queries each create a fresh TransactionServicesHelper over
 * DataProviderContainer.DefaultUnitOfWork, forward its ReportProgress to this service's event and
 * return the bank response, saving or matching bookings along the way where needed. Multi-account
 * requests may first show an account chooser, whose result can file the queries into the outgoing
 * basket instead of sending them. Otherwise they build an ordered list of orders per account and
 * run it in the send dialog while exclusive access to the banking component is held, releasing
 * that access afterwards. History entries turn a response into a status text and write it to the
 * default unit of work.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using LT5Banking.Interface;
using LT5Banking.Response;
using Microsoft.Practices.Unity;
using Rendazo.ApplicationModel.Services;
using Rendazo.Banking.Adapter.Interfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Configurations.Einstellungen;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege;
using Rendazo.MeinGeld.Services.LetsTradeInterface.Dialogs;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
    /// <summary>
    /// Die Abfragen des Onlinebankings: leitet die Abfragen eines Kontos an den <see cref="TransactionServicesHelper"/> weiter
    /// und sendet Abfragen für mehrere Konten über den <see cref="AuftragSendenDialog"/>.
    /// </summary>
    public class TransactionServices : ITransactionServices
    {
        #region Konstanten

        /// <summary>
        /// Name des Auftrag-senden-Dialogs beim PopupService
        /// </summary>
        public const string AuftragSendenDialogName = "AuftragSendenDialog";

        /// <summary>
        /// Name der Kontenauswahl der Umsatzabfrage beim PopupService
        /// </summary>
        public const string UmsatzabfrageDialogName = "UmsatzabfrageDialogView";

        #endregion

        #region private fields

        /// <summary>
        /// Resolves the popup services by their registered names and the data safe service; it is
        /// the only state this service keeps between calls.
        /// </summary>
        private readonly IUnityContainer _container;

        #endregion

        #region ctor

        public TransactionServices(IUnityContainer container)
        {
            _container = container;
        }

        #endregion

        #region ITransactionServices

        /// <inheritdoc />
        public event EventHandler<ReportProgressEventArgs> ReportProgress;

        /// <inheritdoc />
        public async Task<IMovementResponse> FetchBuchungenByIdAsync(Konto konto, bool holdConnection)
        {
            // The helper's unit of work also collects the entities that the response produces,
            // which the matching step below reads back.
            var helper = CreateHelper();
            var response = await helper.GetTransactionAsync(konto, holdConnection).ConfigureAwait(true);
            // Processes the response into the helper's unit of work; the Buchung entities added
            // there are what the next step picks up, filtered to this account.
            helper.HandleTransactions(null, response, konto, null, null, true);

            // Die neuen Bankbuchungen werden mit den erwarteten Buchungen des Kontos abgeglichen.
            var neueBuchungen = helper.UnitOfWork.GetAddedEntities<Buchung>().Where(b => b.KontoID == konto.KontoID).ToList();
            // Matching runs only when at least one new booking for this account exists; no
            // progress helper is passed, so no progress events are raised from matching here.
            if (neueBuchungen.Any())
            {
                CallRulesAndStartMatching(helper.UnitOfWork, konto, neueBuchungen, null);
            }

            // The response is returned whatever its result, so the caller must check it for
            // failure or cancellation.
            return response;
        }

        /// <inheritdoc />
        public IPortfListResponse FetchPortfolioById(Konto konto, bool holdConnection, IDialogParameters dialogParameters)
        {
            var helper = CreateHelper();
            var response = helper.GetPortfolio(konto, holdConnection, dialogParameters);
            // Only an Ok result is processed and saved; a null response or any other result is
            // returned unchanged and nothing is written.
            if (response != null && response.TransactionResult == (int)LT5Banking.Response.TransactionResult.Ok)
            {
                helper.HandlePortfolio(null, response, konto);
                helper.UnitOfWork.Save();
            }

            return response;
        }

        /// <inheritdoc />
        public IOutstandingOrdersResponse HoleDauerauftrag(Konto konto, bool showStatusbarMessage, bool holdConnection, IDialogParameters dialogParameters)
        {
            // SEPA-Daueraufträge werden über die SEPA-Abfrage geholt, wenn das Konto sie unterstützt.
            var helper = CreateHelper();
            // Uses the SEPA standing-order query when the account offers SEPAStandingOrdersAll,
            // otherwise the older standing-order query with the same arguments.
            return konto.IsTransactionAvailable(TransactionType.SEPAStandingOrdersAll)
                ? helper.HoleSepaDauerauftrag(konto, showStatusbarMessage, holdConnection, dialogParameters)
                : helper.HoleDauerauftrag(konto, showStatusbarMessage, holdConnection, dialogParameters);
        }

        /// <inheritdoc />
        public IOutstandingOrdersResponse HoleTerminauftrag(Konto konto, bool showStatusbarMessage, bool holdConnection, IDialogParameters dialogParameters)
        {
            var helper = CreateHelper();
            // Same choice as for standing orders, keyed on SEPAPostdatedSingRemitt.
            return konto.IsTransactionAvailable(TransactionType.SEPAPostdatedSingRemitt)
                ? helper.HoleSepaTerminauftrag(konto, showStatusbarMessage, holdConnection, dialogParameters)
                : helper.HoleTerminauftrag(konto, showStatusbarMessage, holdConnection, dialogParameters);
        }

        /// <inheritdoc />
        public IOutstandingOrdersResponse HoleSepaBasislastschriftauftrag(Konto konto, bool showStatusbarMessage, bool holdConnection, IDialogParameters dialogParameters)
        {
            return CreateHelper().HoleSepaBasislastschrift(konto, showStatusbarMessage, holdConnection, dialogParameters);
        }

        /// <inheritdoc />
        public IOutstandingOrdersResponse HoleSepaFirmenlastschriftauftrag(Konto konto, bool holdConnection, IDialogParameters dialogParameters)
        {
            // Passes true where HoleSepaBasislastschriftauftrag passes the caller's
            // showStatusbarMessage; the three collective-order queries below do the same.
            return CreateHelper().HoleSepaFirmenlastschrift(konto, true, holdConnection, dialogParameters);
        }

        /// <inheritdoc />
        public IOutstandingOrdersResponse HoleSepaBasisSammellastschriftauftrag(Konto konto, bool holdConnection, IDialogParameters dialogParameters)
        {
            return CreateHelper().HoleSepaBasisSammellastschrift(konto, true, holdConnection, dialogParameters);
        }

        /// <inheritdoc />
        public IOutstandingOrdersResponse HoleSepaFirmenSammellastschriftauftrag(Konto konto, bool holdConnection, IDialogParameters dialogParameters)
        {
            return CreateHelper().HoleSepaFirmenSammellastschrift(konto, true, holdConnection, dialogParameters);
        }

        /// <inheritdoc />
        public IOutstandingOrdersResponse HoleSepaSammelueberweisungauftrag(Konto konto, bool holdConnection, IDialogParameters dialogParameters)
        {
            return CreateHelper().HoleSepaSammelueberweisung(konto, true, holdConnection, dialogParameters);
        }

        /// <inheritdoc />
        public void AddBankInfo(IEnumerable<IBankNote> bankNotes, Konto konto)
        {
            CreateHelper().AddBankInfo(bankNotes, konto);
        }

        /// <inheritdoc />
        public void AddToHistory(HistoryType type, IBankingBaseResponse response, Konto konto, decimal? kontostandAlt)
        {
            // Null or Error gives "Fehler", Canceled gives "Abgebrochen", and every other status
            // gives "OK".
            var status = response == null || response.Status == BankingResponseResult.Error
                ? "Fehler"
                : response.Status == BankingResponseResult.Canceled ? "Abgebrochen" : "OK";
            WriteHistory(type, konto, status, kontostandAlt, response?.Message);
        }

        /// <inheritdoc />
        public void AddToHistory(HistoryType type, IBaseResponse response, Konto konto, decimal? kontostandAlt)
        {
            // Only TechnicalError and a null response count as "Fehler"; Canceled gives
            // "Abgebrochen", and every other TransactionResult, not just Ok, is written as "OK".
            var status = response == null || response.TransactionResult == (int)LT5Banking.Response.TransactionResult.TechnicalError
                ? "Fehler"
                : response.TransactionResult == (int)LT5Banking.Response.TransactionResult.Canceled ? "Abgebrochen" : "OK";
            WriteHistory(type, konto, status, kontostandAlt, response?.Message);
        }

        /// <inheritdoc />
        public IExistentPayeeAcctResponse GetSepaBankseitigeEmpfaenger(Konto konto, bool holdConnection)
        {
            // The contact's dialog parameters are passed through an as-cast, so a missing contact
            // or a value of another type passes null.
            return CreateHelper().GetSepaBankseitigeEmpfaenger(konto, holdConnection, konto.Contact?.DialogParameters as IDialogParameters);
        }

        /// <inheritdoc />
        public void MakeSepaBankseitigeEmpfaenger(Konto konto, IExistentPayeeAcctResponse response)
        {
            var helper = CreateHelper();
            helper.MakeSepaBankseitigeEmpfaenger(konto, response);
            // Save is needed here because the helper only builds the payee entities in its unit of
            // work.
            helper.UnitOfWork.Save();
        }

        /// <inheritdoc />
        public void MakeMultiKontoRequest(MakeMultiKontoRequestParameter parameter)
        {
            IList<Konto> konten = parameter.SelectedKonten;
            // The chooser is shown when the caller asks for it or supplies no accounts; a given
            // list with ShowAccountChooser false skips it.
            if (parameter.ShowAccountChooser || konten == null)
            {
                var auswahl = new UmsatzabfrageDialogViewModel(parameter);
                _container.Resolve<IPopupService>(UmsatzabfrageDialogName).ShowViewModelInDialog(auswahl, new PopupArgs(auswahl.DialogCaption));
                // Cancel or an empty selection ends the request before any order is built or any
                // access is taken.
                if (auswahl.Result == AuftragsStandort.Cancel || auswahl.SelectedKontos == null)
                {
                    return;
                }

                konten = auswahl.SelectedKontos.Select(k => k.Konto).ToList();
                // Onlinecenter stores the queries in the outgoing basket rather than sending them;
                // with no types given, only Umsatzabfrage is stored.
                if (auswahl.Result == AuftragsStandort.Onlinecenter)
                {
                    InsAuftragscenter(konten, parameter.TransactionTypes ?? new[] { TransactionType.Umsatzabfrage });
                    return;
                }
            }

            var auftraege = ErzeugeAuftraege(konten, parameter);
            // With no orders, the method returns before asking for exclusive access, so nothing
            // has to be released.
            if (!auftraege.Any())
            {
                return;
            }

            // If exclusive access is refused, the request ends silently without showing the
            // dialog.
            if (!RequestLetstradeAccess.Instance.GetExklusiveLetradeForMg())
            {
                return;
            }

            try
            {
                var viewModel = new AuftragSendenDialogViewModel(auftraege);
                // The dialog is shown with CanClose false; closing is left to the view model's Ok
                // and Cancel commands.
                _container.Resolve<IPopupService>(AuftragSendenDialogName).ShowViewModelInDialog(viewModel, new PopupArgs("Aufträge senden") { CanClose = false });
            }
            finally
            {
                // Runs whether the dialog returns normally or throws, so access is released in
                // both cases.
                RequestLetstradeAccess.Instance.OpenLetstradeFromMgForOthers();
            }
        }

        /// <inheritdoc />
        public void MakeSingleKontoRequest(Konto konto, TransactionType[] transactionTypes)
        {
            // A single account becomes a multi-account request with the chooser turned off, so the
            // same order building and send dialog are used.
            MakeMultiKontoRequest(new MakeMultiKontoRequestParameter
            {
                NurKonten = true,
                ShowAccountChooser = false,
                TransactionTypes = transactionTypes,
                SelectedKonten = new List<Konto> { konto }
            });
        }

        #endregion

        #region static

        /// <summary>
        /// Gleicht neue Bankbuchungen mit den erwarteten Buchungen des Kontos ab und meldet den Fortschritt.
        /// </summary>
        public static void CallRulesAndStartMatching(IUnitOfWork unitOfWork, Konto konto, IEnumerable<Buchung> neueBuchungen, IProgressHelper progressHelper)
        {
            // A null sequence is treated as empty; progress is reported as count and done, e.g.
            // with 5 bookings first (5, 0) and after matching (5, 5).
            var buchungen = neueBuchungen?.ToList() ?? new List<Buchung>();
            progressHelper?.RaiseProgressChanged(buchungen.Count, 0);
            new BuchungsabgleichService(unitOfWork).StarteBuchungsabgleich(konto, buchungen);
            progressHelper?.RaiseProgressChanged(buchungen.Count, buchungen.Count);
        }

        #endregion

        #region private

        /// <summary>
        /// Erzeugt die Aufträge für die Konten: Kursaktualisierungen für die Scheinkonten, sonst je Abfrageart den passenden Auftrag
        /// oder, wenn das Konto keine unterstützt, einen Fehlerauftrag. Ist der Datentresor zu öffnen, kommt dessen Auftrag zuerst.
        /// </summary>
        internal List<AuftragBase> ErzeugeAuftraege(IEnumerable<Konto> konten, MakeMultiKontoRequestParameter parameter)
        {
            var helper = new AuftragHelper();
            // Without explicit types, every account gets a transaction query.
            var typen = parameter.TransactionTypes ?? new[] { TransactionType.Umsatzabfrage };
            var auftraege = new List<AuftragBase>();

            foreach (var konto in konten)
            {
                // The two placeholder accounts get exactly one rate-update order each; the
                // requested types are ignored for them.
                if (konto.KontoID == MeinGeldKonstanten.DEVISEN_FAKEACCOUNT_ID)
                {
                    auftraege.Add(helper.AuftragFactory(TransactionType.WaehrungskurseAktualisieren, konto));
                    continue;
                }

                if (konto.KontoID == MeinGeldKonstanten.WERTPAPIERE_FAKEACCOUNT_ID)
                {
                    auftraege.Add(helper.AuftragFactory(TransactionType.WertpapierkurseAktualisieren, konto));
                    continue;
                }

                var kontoAuftraege = new List<AuftragBase>();
                foreach (var typ in typen)
                {
                    // One entry per requested type; ErzeugeAuftrag can return null, which is
                    // removed below.
                    kontoAuftraege.Add(ErzeugeAuftrag(helper, typen, typ, konto, parameter.MakeBestandsabfrage));
                }

                if (parameter.MakeBestandsabfrage)
                {
                    // With MakeBestandsabfrage, both the standing-order and the post-dated-order
                    // query are added once per account, which is why ErzeugeAuftrag returns null
                    // for those two types in that case.
                    kontoAuftraege.Add(helper.HandleTerminUndDauerauftragsabfrage(typen, konto, TransactionType.Dauerbestandsabfrage, _container, true));
                    kontoAuftraege.Add(helper.HandleTerminUndDauerauftragsabfrage(typen, konto, TransactionType.Terminbestandsabfrage, _container, true));
                }

                kontoAuftraege.RemoveAll(a => a == null);
                // An account whose types all yielded null gets one error order, so each account
                // still shows up in the dialog; e.g. only Dauerbestandsabfrage requested and the
                // helper returning null gives one error order.
                auftraege.AddRange(kontoAuftraege.Any() ? kontoAuftraege : new List<AuftragBase> { helper.CreateErrorAuftrag(konto) });
            }

            // Also drops nulls that the factory may return for the placeholder accounts.
            auftraege.RemoveAll(a => a == null);
            var datentresor = _container.Resolve<IDatentresorService>();
            // The data safe order is put first because the dialog runs orders in list order, so
            // the safe is opened before any order that needs a PIN; it is added only when saving
            // login data in the safe is switched on and the safe is still closed.
            if (auftraege.Any(a => a.IsPinOrder) && ProgrammEinstellungen.SaveLoginDataInDT && !datentresor.IsDtOpen)
            {
                auftraege.Insert(0, helper.CreateDtAuftrag());
            }

            return auftraege;
        }

        private AuftragBase ErzeugeAuftrag(AuftragHelper helper, TransactionType[] typen, TransactionType typ, Konto konto, bool makeBestandsabfrage)
        {
            switch (typ)
            {
                case TransactionType.Umsatzabfrage:
                case TransactionType.Umsatzanzeige:
                case TransactionType.KeineSperranzeigenUmsatzabfrage:
                case TransactionType.KeineSperranzeigenUmsatzanzeige:
                    // A securities depot gets a portfolio query instead of a transaction query,
                    // for all four transaction query variants.
                    return konto.IsWertpapierDepot ? helper.AuftragFactory(TransactionType.Portfolioabfrage, konto) : helper.HandleUmsatzabfrage(typ, konto);
                case TransactionType.Saldenabfrage:
                case TransactionType.Saldenbestandsabfrage:
                    return helper.HandleSaldenabfrage(typ, konto);
                case TransactionType.Dauerbestandsabfrage:
                case TransactionType.Terminbestandsabfrage:
                    // Mit makeBestandsabfrage kommen beide Bestandsabfragen ohnehin hinzu.
                    return makeBestandsabfrage ? null : helper.HandleTerminUndDauerauftragsabfrage(typen, konto, typ, _container, false);
                case TransactionType.Kontoauszug:
                    return helper.HandleAutoAccountStatement(konto);
                default:
                    // Every other type goes straight to the factory, which may also return null.
                    return helper.AuftragFactory(typ, konto);
            }
        }

        /// <summary>
        /// Legt die Abfragen als Aufträge im Auftragscenter (Ausgangskorb) ab, statt sie zu senden.
        /// </summary>
        private void InsAuftragscenter(IEnumerable<Konto> konten, IEnumerable<TransactionType> typen)
        {
            var unitOfWork = DataProviderContainer.DefaultUnitOfWork;
            var repository = unitOfWork.GetRepository<Ausgangskorb>();
            foreach (var konto in konten)
            {
                foreach (var typ in typen)
                {
                    // One basket entry per account and type, dated today; e.g. 2 accounts and 3
                    // types give 6 entries, saved together by the single Save below.
                    var korb = unitOfWork.CreateObject<Ausgangskorb>();
                    korb.Konto = konto;
                    korb.Vorgang = (int)typ;
                    korb.Datum = DateTime.Today;
                    repository.Add(korb);
                }
            }

            unitOfWork.Save();
        }

        private TransactionServicesHelper CreateHelper()
        {
            var helper = new TransactionServicesHelper(DataProviderContainer.DefaultUnitOfWork);
            // Forwards the helper's progress with this service as sender, so subscribers never see
            // the short-lived helper.
            helper.ReportProgress += (sender, e) => ReportProgress?.Invoke(this, e);
            return helper;
        }

        private void WriteHistory(HistoryType type, Konto konto, string status, decimal? kontostandAlt, string meldung)
        {
            var unitOfWork = DataProviderContainer.DefaultUnitOfWork;
            var eintrag = unitOfWork.CreateObject<OnlineHistory>();
            eintrag.Datum = DateTime.Now;
            // An absent account is written with an empty account name rather than null.
            eintrag.SetKontoSafe(konto?.Kontoname ?? string.Empty);
            eintrag.SetAktionSafe(type.ToString());
            eintrag.SetFehlerstatusSafe(status);
            // Info is only set when an account is given; it combines the balance before the query
            // with the account's current program balance and new item count, and a null old
            // balance is formatted as an empty value.
            eintrag.Info = konto == null
                ? null
                : string.Format(CultureInfo.CurrentCulture, "Kontostand alt: {0:N2}, neu: {1:N2}, neue Buchungen: {2}", kontostandAlt, konto.Programmkontostand, konto.NewItemsCount);
            eintrag.MText2 = meldung;
            // Only adds the entry; this method calls no Save.
            unitOfWork.GetRepository<OnlineHistory>().Add(eintrag);
        }

        #endregion
    }
}
