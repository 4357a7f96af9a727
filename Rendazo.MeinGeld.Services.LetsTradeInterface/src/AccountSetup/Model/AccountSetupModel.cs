/*
 * Keeps the state of an account setup flow against the LetsTrade adapter and turns its result into
 * stored Konto entities. StartSetupProcess builds one contact setup guide request, which
 * AssignFieldValues and ProcessResponse then reuse step by step, and DialogParameters is handed
 * from each response to the next request. GetContactAccounts and TryFindAccountToChange pick the
 * bank accounts to create or relink, filtered by CheckAccountIsAllowed against stored Konto rows.
 * CreateAccounts runs Accounts one at a time through a chain of BackgroundWorkers, each completion
 * handler starting the next stage, with _index marking the next entry. CleanUp disposes the held
 * adapter objects and the unit of work.
 */
using System.Text.RegularExpressions;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Classes.Extensions;
using Rendazo.Utils.Interfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Base.Helper;
using Rendazo.MeinGeld.Services.Commands;
using Rendazo.MeinGeld.Services.Configurations.Einstellungen;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.ViewModel;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntities.HelperClasses;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Rendazo.MeinGeld.Services.Interfaces;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Model
{
    public class AccountSetupModel
    {
        public static readonly string PrivacyNeeded = "PBB";

        /// <summary>
        /// Created once in the constructor and used for every repository read in this class. Save
        /// commits it, Undo cancels its pending edits and CleanUp disposes it, so the model cannot
        /// be used again after CleanUp.
        /// </summary>
        public IUnitOfWork UnitOfWork;

        /// <summary>
        /// Resolved once in the constructor; only used to resolve IDatentresorService in
        /// ChangeAccessType, CreateKonto and GetUmsaetze.
        /// </summary>
        private readonly IUnityContainer _container;
        /// <summary>
        /// Created by StartSetupProcess and then reused by every AssignFieldValues call, with
        /// ProcessResponse copying the returned ContactBlob into it. It is null until
        /// StartSetupProcess has run, so AssignFieldValues or ProcessResponse called earlier throws
        /// a NullReferenceException.
        /// </summary>
        private LT5Banking.Request.IContactSetupGuideRequest _contactSetupGuideRequest;
        /// <summary>
        /// Position in Accounts of the next entry CreateKonto will take. CreateAccounts resets it
        /// to 0, CreateKonto increments it before doing any work, and OnMakeRulesCompleted compares
        /// it with Accounts.Count to decide whether another account follows.
        /// </summary>
        private int _index;

        /// <summary>
        /// Raised synchronously by CreateAccounts when there is nothing to create, by
        /// OnCreateKontoCompleted after an offline account, and by OnMakeRulesCompleted after the
        /// last account's chain and final balance request.
        /// </summary>
        public event EventHandler<EventArgs> CreateAccountsCompleted;
        /// <summary>
        /// Carries an image key and the AccountViewModel being processed; raised when transaction
        /// retrieval starts for an account and again when its rules have run.
        /// </summary>
        public event EventHandler<StatusChangedEventArgs> StatusChanged;
        public event EventHandler<ProgressInfoChangedEventArgs> ProgressInfosChanged;
        public event EventHandler<ProgressChangedBaseEventArgs> ProgressChanged;
        /// <summary>
        /// Forwards the rule engine's progress, with Current, Max and IsEndless, from MakeRules
        /// through OnRule_ProgressChanged.
        /// </summary>
        public event EventHandler<ProgressChangedBaseEventArgs> RuleProgressChanged;
        /// <summary>
        /// Raised by AssignFieldValues only when the guide has returned a contact with no buttons
        /// or fields left and the caller asked for the event.
        /// </summary>
        public event EventHandler<EventArgs> SetupProcessCompleted;

        #region Construktor

        /// <summary>
        /// Each model owns its own unit of work, named for this class, so entities read here are
        /// tracked apart from other units of work until Save, Undo or CleanUp.
        /// </summary>
        public AccountSetupModel()
        {
            this.UnitOfWork = DataProviderContainer.UnitOfWorkProvider.GetUnitOfWork("AccountSetupModel", NotificationMethod.ForceDetail);
            this.UnitOfWork.GetLinkedEntitiesSkipsNullSets = true;

            this._container = DataProviderContainer.Resolve<IUnityContainer>();
        }

        #endregion

        #region Properties

        public LT5Banking.Interface.IContact CreatedContact { get; set; }

        public LT5Banking.Response.IContactSetupGuideResponse ContactSetupGuideResponse { get; set; }

        public LT5Banking.Interface.IDialogParameters DialogParameters { get; set; }

        public AccountType AccountType { get; set; }

        public BankAusHB3 Bank { get; set; }
        
        public string OfflineAccountNumber { get; set; }

        public Waehrung OfflineCurrency { get; set; }

        public string OfflineIban { get; set; }

        /// <summary>
        /// Set to true by StartMoneyCardSetup and AddOfflineAccount and recomputed by every
        /// AssignFieldValues call from the response step. ChangeAccessType reads it to choose
        /// between removing and rewriting the online access.
        /// </summary>
        public bool MakeOffline { get; set; }

        public string PrivacyDeclarationType { get; set; }

        public LT5Banking.Response.IGeldkarteContent MoneyCardData { get; set; }

        /// <summary>
        /// Set by AssignFieldValues: true only while the latest response carries a contact and
        /// shows neither buttons nor fields.
        /// </summary>
        public bool ProcessCompleted { get; set; }

        public IList<AccountViewModel> Accounts { get; set; }

        public string CardNumber { get; set; }

        public string CardIssuer { get; set; }

        public string DateOfExpiry { get; set; }

        /// <summary>
        /// CreateKonto stores this as GegenkontoID for credit cards, mapping 0 to null; null stays
        /// null.
        /// </summary>
        public int? ReferenceAccountID { get; set; }

        public Finanzierung Finanzierung { get; set; }

        /// <summary>
        /// When set, the model works in change mode: Save skips HandleKontoStuff,
        /// CheckAccountIsAllowed skips its duplicate check, and GetContactAccounts may return
        /// ChangeAccountList instead of the contact's accounts.
        /// </summary>
        public Konto AccountToChange { get; set; }

        /// <summary>
        /// Filled by TryFindAccountToChange when no single candidate was found; GetContactAccounts
        /// returns it only while AccountToChange is set and it holds more than one entry.
        /// </summary>
        public List<LT5Banking.Interface.IAccount> ChangeAccountList { get; set; }

        public LT5Banking.Interface.IAccount SelectedChangeAccount { get; set; }

        /// <summary>
        /// Set by InitBySingleAccount; while non-null GetContactAccounts returns only this account.
        /// </summary>
        public LT5Banking.Interface.IAccount SingleAccount { get; set; }

        /// <summary>
        /// Replaced by a fresh list in CreateAccounts and filled by CreateKonto as each Konto is
        /// built; HandleKontoStuff walks it during Save.
        /// </summary>
        public IList<Konto> NewAccounts { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>
        /// True when the latest guide response did not report TransactionConst.Erfolgreich; reset
        /// to false at the start of every AssignFieldValues call.
        /// </summary>
        public bool ErrorOccured { get; set; }

        public bool NeedAcceptancePBBConditions { get; set; }
        
        #endregion

        #region Methods

        /// <summary>
        /// Points accounts only offer currencies whose Kuerzel equals "PKT"; every other type gets
        /// all currencies ordered by Kuerzel.
        /// </summary>
        public IEnumerable<Waehrung> GetCurrencies()
        {
            if (this.AccountType == AccountType.Punktekonto)
            {
                return this.UnitOfWork.GetRepository<Waehrung>().Where(w => w.Kuerzel == "PKT");
            }
            return this.UnitOfWork.GetRepository<Waehrung>().GetAll().OrderBy(h => h.Kuerzel);
        }

        public IEnumerable<Adresse> GetAdresses()
        {
            return this.UnitOfWork.GetRepository<Adresse>().GetAll();
        }

        /// <summary>
        /// Only active accounts whose VerechnungsType is non-zero qualify as reference accounts for
        /// a credit card.
        /// </summary>
        public IEnumerable<Konto> GetReferenceAccountsForCreditcard()
        {
            return this.UnitOfWork.GetRepository<Konto>().GetAll().Where(k => k.VerechnungsType != 0 && k.KontoAktiv == true);
        }

        public IEnumerable<Konto> GetAccounts()
        {
            return this.UnitOfWork.GetRepository<Konto>().GetAll();
        }

        public IEnumerable<Kontakt> GetContacts()
        {
            return this.UnitOfWork.GetRepository<Kontakt>().GetAll();
        }

        /// <summary>
        /// Currency choice needs the license feature and is never shown for points accounts or
        /// securities depots, whatever the license says.
        /// </summary>
        public bool CheckShowCurrency()
        {
            return LicenseService.ProduktConfig.Features.IsAllowed(DevisenFeatures.DevisenKontoFuehren) &&
                   this.AccountType != AccountType.Punktekonto &&
                   this.AccountType != AccountType.Wertpapierdepot;
        }

        /// <summary>
        /// True only for types outside the eight listed; for example Punktekonto gives true, while
        /// Girokonto or Kreditkarte give false.
        /// </summary>
        public bool CheckShowAccountNumber()
        {
            return this.AccountType != AccountType.Girokonto &&
                   this.AccountType != AccountType.Festgeldkonto &&
                   this.AccountType != AccountType.Sparkonto &&
                   this.AccountType != AccountType.Hypothekenkonto &&
                   this.AccountType != AccountType.Darlehenskonto &&
                   this.AccountType != AccountType.Bausparkonto &&
                   this.AccountType != AccountType.Wertpapierdepot &&
                   this.AccountType != AccountType.Kreditkarte;
        }

        /// <summary>
        /// Returns false when no IFinanzierungManager is registered or it has no plans. Otherwise a
        /// Bausparkonto needs a plan with at least one Bauspars entry and a Hypothekenkonto a plan
        /// with at least one Hypoths entry; every other account type gives false even when plans
        /// exist.
        /// </summary>
        public bool CheckFinancingExists()
        {
            var finManager = DataProviderContainer.Resolve<IFinanzierungManager>();
            if (finManager == null)
            {
                return false;
            }

            var finanzierungen = finManager.GetFPlans();
            if (!finanzierungen.Any())
            {
                return false;
            }

            switch (this.AccountType)
            {
                case AccountType.Bausparkonto:
                    return finanzierungen.Any(fp => fp.Bauspars.Any());
                case AccountType.Hypothekenkonto:
                    return finanzierungen.Any(fp => fp.Hypoths.Any());
                default:
                    return false;
            }
        }

        /// <summary>
        /// An empty Message counts as a successful read and stores the card content in
        /// MoneyCardData. The message "Keine Karte eingelegt" opens a prompt; any other message
        /// shows a read error hint and still returns true with MoneyCardData left as it was. After
        /// Yes the card reader setup command runs and the method returns true without reading the
        /// card again.
        /// </summary>
        public bool StartMoneyCardSetup()
        {
            var cardContent = LetsTradeApp.Instance.GetAdapter().GetContentGeldkarte();
            if (!string.IsNullOrEmpty(cardContent.Message))
            {
                if (cardContent.Message == "Keine Karte eingelegt")
                {
                    var hinweis = HinweisProvider.Show(HinweisKonstanten.HGeldkarteEinrichten);
                    switch (hinweis)
                    {
                        case HinweisResult.Yes:
                            AccountCommands.SetupChipCardReader.Execute(null);
                            break;
                        case HinweisResult.No:
                            // After a retry, the result of the retried prompt is returned.
                            return this.StartMoneyCardSetup();
                        case HinweisResult.Cancel:
                            // Only Cancel cancels. Any other result falls through and
                            // returns true.
                            return false;
                    }
                }
                else
                {
                    HinweisProvider.Show(HinweisKonstanten.HFehlerLesenGeldkarte);
                }
            }
            else
            {
                this.MoneyCardData = cardContent;
            }

            // always offline account //
            this.MakeOffline = true;

            return true;
        }

        /// <summary>
        /// Builds the request from the chosen Bank and AccountType and sends the first guide call.
        /// BankCode falls back to AutoCompleteDisplayString only when BLZ is null, not when it is
        /// empty; with no Bank at all it stays null. The response and its DialogParameters are kept
        /// for the following steps, and the out value of ContactSetupGuide is discarded.
        /// </summary>
        public void StartSetupProcess()
        {
            this._contactSetupGuideRequest = LetsTradeApp.Instance.GetAdapter().CreateContactSetupGuideRequest();
            this._contactSetupGuideRequest.BankCode = this.Bank?.BLZ ?? this.Bank?.AutoCompleteDisplayString;
            this._contactSetupGuideRequest.AccountType = AccountTypeFactory.GetLtAccountType((int)this.AccountType);
            // The country and language values are fixed here and are the same for every setup run.
            this._contactSetupGuideRequest.CountryCode = "280";
            this._contactSetupGuideRequest.Language = "de-DE";
            this._contactSetupGuideRequest.OfflineAvailable = true;
            // HoldConnection is set on every request of the setup steps; only the final balance
            // request in OnMakeRulesCompleted clears it.
            this._contactSetupGuideRequest.HoldConnection = true;

            var availableContacts = LetsTradeApp.Instance.GetAdapter().CreateCustomDictionary();
            // Every stored Kontakt is passed to the guide as a pair of its LtID and Blob.
            foreach (var kontakt in this.GetContacts())
            {
                availableContacts.Add(kontakt.LtID, kontakt.Blob);
            }

            this._contactSetupGuideRequest.AvailableContacts = availableContacts;
            // The out value returned by ContactSetupGuide is discarded.
            this.ContactSetupGuideResponse = LetsTradeApp.Instance.GetAdapter().ContactSetupGuide(this._contactSetupGuideRequest, out _);
            this.DialogParameters = this.ContactSetupGuideResponse.DialogParameters;
        }

        /// <summary>
        /// Needs StartSetupProcess and at least one guide response first. Copying ContactBlob into
        /// the held request means the next AssignFieldValues call sends the contact state returned
        /// by the latest step.
        /// </summary>
        public void ProcessResponse()
        {
            this.CreatedContact = this.ContactSetupGuideResponse.Contact;

            this._contactSetupGuideRequest.ContactBlob = this.ContactSetupGuideResponse.ContactBlob;
        }

        /// <summary>
        /// Passes an empty privacy declaration type, so PrivacyDeclarationType is overwritten with
        /// "" on each call.
        /// </summary>
        public void AssignFieldValues(Dictionary<string, string> fieldvalues, string buttonId, string contactSetupData, bool raiseProcessCompletedEvent)
        {
            this.AssignFieldValues(fieldvalues, buttonId, contactSetupData, raiseProcessCompletedEvent, "");
        }

        /// <summary>
        /// Sends one guide step using the request held since StartSetupProcess, with the fields the
        /// user filled and the button pressed. The caller's dictionary is copied into an adapter
        /// dictionary because the request takes that type. Afterwards DialogParameters,
        /// CreatedContact, ProcessCompleted, MakeOffline, PrivacyDeclarationType and the error
        /// state all reflect this response; for example, a response with a contact and one
        /// remaining field leaves ProcessCompleted false, so the flow continues.
        /// </summary>
        public void AssignFieldValues(Dictionary<string, string> fieldvalues, string buttonId, string contactSetupData, bool raiseProcessCompletedEvent, string privacyDeclarationType)
        {
            // Error state is cleared first so a failure before the response arrives does not leave
            // the previous step's message visible.
            ErrorMessage = string.Empty;
            ErrorOccured = false;

            _contactSetupGuideRequest.FieldValues = null;
            _contactSetupGuideRequest.ContactSetupData = contactSetupData;
            _contactSetupGuideRequest.ButtonId = buttonId;

            var fieldValues = LetsTradeApp.Instance.GetAdapter().CreateCustomDictionary();
            foreach (var fieldValue in fieldvalues)
            {
                fieldValues.Add(fieldValue.Key, fieldValue.Value);
            }

            _contactSetupGuideRequest.FieldValues = fieldValues;
            _contactSetupGuideRequest.HoldConnection = true;

            ContactSetupGuideResponse = LetsTradeApp.Instance.GetAdapter().ContactSetupGuide(_contactSetupGuideRequest, out _);
            DialogParameters = ContactSetupGuideResponse.DialogParameters;

            // The contact is only replaced, never cleared, so a contact from an earlier step
            // survives a later step that returns none.
            if (ContactSetupGuideResponse.Contact != null)
            {
                CreatedContact = ContactSetupGuideResponse.Contact;
            }
            ProcessCompleted = (ContactSetupGuideResponse.Contact != null) && !HasButtonsOrFields();

            // Any step other than "OFFLINE" sets MakeOffline back to false, including one set
            // earlier by another method.
            MakeOffline = (ContactSetupGuideResponse.Step == "OFFLINE");

            PrivacyDeclarationType = privacyDeclarationType;

            ErrorMessage = ContactSetupGuideResponse.Message;
            ErrorOccured = ContactSetupGuideResponse.TransactionResult != TransactionConst.Erfolgreich;

            if (ProcessCompleted && raiseProcessCompletedEvent)
            {
                var handler = SetupProcessCompleted;
                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// A null array and an empty array both count as no buttons. Needs
        /// ContactSetupGuideResponse to be set.
        /// </summary>
        public bool HasButtons()
        {
            return this.ContactSetupGuideResponse.Buttons != null && this.ContactSetupGuideResponse.Buttons.Length > 0;
        }
        
        public bool HasFields()
        {
            return this.ContactSetupGuideResponse.Fields != null && this.ContactSetupGuideResponse.Fields.Length > 0;
        }
        
        public bool HasButtonsOrFields()
        {
            return this.HasButtons() || this.HasFields();
        }

        /// <summary>
        /// Builds a unique account name. Girokonto always uses the enum text instead of the
        /// argument, the first character is upper-cased, and the name is checked against all stored
        /// Kontonamen plus bankAccountNames. A free name is returned, with an empty name replaced
        /// by the account type text; a taken one gets a numbered suffix. On any exception the
        /// exception is logged and the argument is returned unchanged.
        /// </summary>
        public string HandleKontoname(string accountNameToCheckFor, IEnumerable<string> bankAccountNames)
        {
            try
            {
                var kontoName = this.AccountType == AccountType.Girokonto
                    ? EnumHelper.ConvertEnumToString(AccountType.Girokonto)
                    : accountNameToCheckFor;

                kontoName = kontoName.FirstCharToUppper();

                var kontoListe = new List<string>();

                kontoListe.AddRange(this.UnitOfWork
                    .GetRepository<Konto>().GetAll().Select((k) => k.Kontoname));

                kontoListe.AddRange(bankAccountNames);

                // The empty-name fallback is only reached when the name is free; an empty name
                // already present in the list takes the suffix path below.
                if (kontoListe.All((x) => x != kontoName))
                {
                    if (string.IsNullOrEmpty(kontoName))
                    {
                        kontoName = EnumHelper.ConvertEnumToString(this.AccountType);
                    }

                    return kontoName;
                }

                // The recursion replaces the 1 before its first check, so the first suffix
                // returned is (2): "Girokonto" taken gives "Girokonto(1)", then "Girokonto(2)",
                // which is returned when free, else "Girokonto(3)" and so on.
                var newTitel = kontoName + "(" + 1 + ")";

                return this.GetNewTitleRecusive(kontoListe, 1, newTitel);
            }
            catch(Exception ex)
            {
                DefaultLogging.Log(ex);

                return accountNameToCheckFor;
            }
        }

        /// <summary>
        /// Counts stored accounts with type id 106 and appends that count: none gives "PayPal", two
        /// give "PayPal (2)". The suffix has a space before the bracket, unlike HandleKontoname.
        /// </summary>
        public string GetPayPalKontonummer()
        {
            var newKontoNummer = "PayPal";

            int accountTypeId = 106;
            var paypal = this.GetAccounts().Count((k)=> k.KontotypID == accountTypeId);

            if (paypal > 0)
            {
                newKontoNummer = newKontoNummer + " (" + paypal + ")";
            }

            return newKontoNummer;
        }

        /// <summary>
        /// True when the license allows the Kontoticker feature and at least one account in the
        /// list is not a securities depot and offers any of the four statement report transactions.
        /// A null or empty list gives false, and the loop stops at the first match.
        /// </summary>
        public bool IsKontotickerEnableForThisAccounts(LT5Banking.Interface.IAccountList kontenFromDb)
        {
            if (kontenFromDb == null)
            {
                return false;
            }

            var kontoticker = false;
            for (int i = 0; i < kontenFromDb.Count; i++)
            {
                var account = kontenFromDb[i];
                var accountType = (AccountType)AccountTypeFactory.GetMgAccountType(account.AccountType);

                var transAllowed = this.TransactionAvailable(account, TransactionType.GetStatementReportNew) ||
                                   this.TransactionAvailable(account, TransactionType.GetStatementReportVersion3) ||
                                   this.TransactionAvailable(account, TransactionType.GetStatementReportVersion4) ||
                                   this.TransactionAvailable(account, TransactionType.GetStatementReport);

                if (LicenseService.ProduktConfig.Features.IsAllowed(BasicFeatures.BasicBanking_Kontoticker) && accountType != AccountType.Wertpapierdepot && transAllowed)
                {
                    kontoticker = true;
                    break;
                }
            }
            return kontoticker;
        }

        /// <summary>
        /// Only sends a request when the account offers the Balance transaction; otherwise, and on
        /// any exception, which is logged, it returns null. The current DialogParameters are sent
        /// and replaced by the response's, and a returned ContactBlob rebuilds CreatedContact from
        /// the adapter.
        /// </summary>
        public LT5Banking.Response.IAccountBalanceResponse DoBalanceRequest(LT5Banking.Interface.IAccount account)
        {
            try
            {
                if (this.TransactionAvailable(account, TransactionType.Balance))
                {
                    var balanceRequest = LetsTradeApp.Instance.GetAdapter().CreateAccountBalanceRequest();
                    balanceRequest.Account = account;
                    balanceRequest.HoldConnection = true;
                    balanceRequest.DialogParameters = this.DialogParameters;

                    var response = LetsTradeApp.Instance.GetAdapter().AccountBalance(balanceRequest, out _);
                    this.DialogParameters = response.DialogParameters;

                    if (!string.IsNullOrEmpty(response?.ContactBlob))
                    {
                        this.CreatedContact = LetsTradeApp.Instance.GetAdapter().GetContactByBlob(response.ContactBlob);
                    }

                    return response;
                }
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
            }

            return null;
        }

        /// <summary>
        /// Builds the single account for an offline setup and replaces Accounts with a one-element
        /// list. BLZ and BIC come from Bank; when both are empty, AutoCompleteDisplayString is
        /// stored as BIC if SepaUtils.IsBicValid accepts it, otherwise as BLZ. With no Bank both
        /// stay empty. selectedAdresse must not be null, since its SpeichernUnter is read.
        /// </summary>
        public void AddOfflineAccount(Adresse selectedAdresse, string accountName)
        {
            this.MakeOffline = true;
            string blz = string.Empty;
            string bic = string.Empty;

            if (this.Bank != null)
            {
                if (!string.IsNullOrEmpty(this.Bank.BLZ))
                {
                    blz = this.Bank.BLZ;
                }
                if (!string.IsNullOrEmpty(this.Bank.BIC))
                {
                    bic = this.Bank.BIC;
                }

                if (string.IsNullOrEmpty(blz) && string.IsNullOrEmpty(bic))
                {
                    if (SepaUtils.IsBicValid(this.Bank.AutoCompleteDisplayString))
                    {
                        bic = this.Bank.AutoCompleteDisplayString;
                    }
                    else
                    {
                        blz = this.Bank.AutoCompleteDisplayString;
                    }
                }
            }

            var konto = new AccountViewModel(new LetsTrade.Contracts.LT5Types.AccountImpl()
            {
                AccountHolder1 = selectedAdresse.SpeichernUnter,
                Currency = this.OfflineCurrency?.Kuerzel,
                AccountNumber = this.OfflineAccountNumber,
                BankCode = blz,
                IBAN = this.OfflineIban,
                BIC = bic
            }, accountName, this.AccountType, selectedAdresse);

            this.Accounts = new List<AccountViewModel>() { konto };
        }

        /// <summary>
        /// Needs both a bank BLZ and an account number; a missing value or an unsuccessful lookup
        /// gives an empty string. The response is disposed by the using block in every case.
        /// </summary>
        public string GetIban(string accountNumber)
        {
            if (!string.IsNullOrEmpty(this.Bank?.BLZ) && !string.IsNullOrEmpty(accountNumber))
            {
                using (var response = LetsTradeApp.Instance.GetAdapter().RetrieveIbanAndBic(this.Bank.BLZ, accountNumber))
                {
                    if (response.Success)
                    {
                        return response.IBAN;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Disposes every adapter object this model holds, then the unit of work, then resets the
        /// adapter's security store. Accounts must be non-null here, because the foreach over a
        /// null list throws before anything is disposed.
        /// </summary>
        public void CleanUp()
        {
            foreach (var accountViewModel in this.Accounts)
            {
                accountViewModel.Account?.Dispose();
            }

            this.SelectedChangeAccount?.Dispose();
            this.CreatedContact?.Dispose();
            this.ContactSetupGuideResponse?.Dispose();
            this._contactSetupGuideRequest?.Dispose();

            this.UnitOfWork?.Dispose();
            LetsTradeApp.Instance.GetAdapter().ResetSecurityStore();
        }

        /// <summary>
        /// In create mode HandleKontoStuff first recalculates balances and dashboard blocks for
        /// NewAccounts; in change mode only the unit of work is saved.
        /// </summary>
        public void Save()
        {
            if (this.AccountToChange == null)
            {
                this.HandleKontoStuff();
            }

            this.UnitOfWork.Save();
        }
        
        /// <summary>
        /// Failures while cancelling are logged and not rethrown, so the caller can close the flow
        /// either way.
        /// </summary>
        public void Undo()
        {
            try
            {
                this.UnitOfWork?.CancelEdit();
            }
            catch(Exception ex)
            {
                DefaultLogging.Log(ex);
            }
        }

        /// <summary>
        /// With entries in Accounts, NewAccounts and _index are reset and the first CreateKonto
        /// worker starts with one BackgroundHelper for this model; each stage then starts the next,
        /// and OnMakeRulesCompleted loops back until _index reaches Accounts.Count. With a null or
        /// empty list CreateAccountsCompleted is raised at once on the calling thread.
        /// </summary>
        public void CreateAccounts()
        {
            if (this.Accounts != null && this.Accounts.Any())
            {
                this.NewAccounts = new List<Konto>();
                this._index = 0;
                var helper = new BackgroundHelper(this);

                var worker = new BackgroundWorker();
                worker.DoWork += this.CreateKonto;
                worker.RunWorkerCompleted += this.OnCreateKontoCompleted;
                worker.RunWorkerAsync(helper);

                return;
            }

            var handler = this.CreateAccountsCompleted;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        /// <summary>
        /// Chooses the candidate list in a fixed order: SingleAccount alone; then ChangeAccountList
        /// in change mode when it has more than one entry; otherwise the created contact's accounts
        /// that CheckAccountIsAllowed accepts. Each accepted account also gets a
        /// ProgramAccountName, and names given earlier in the same loop count as taken, so two
        /// accounts with product name "Tagesgeld" become "Tagesgeld" and "Tagesgeld(2)".
        /// </summary>
        public IEnumerable<LT5Banking.Interface.IAccount> GetContactAccounts()
        {
            if (this.SingleAccount != null)
            {
                return new List<LT5Banking.Interface.IAccount>() { this.SingleAccount };
            }

            if (this.AccountToChange != null && this.ChangeAccountList != null && this.ChangeAccountList.Count > 1)
            {
                return this.ChangeAccountList;
            }

            var liste = new List<LT5Banking.Interface.IAccount>();

            var accountList = this.CreatedContact?.Accounts;
            if (accountList != null)
            {
                var liEntries = new List<string>();
                for (var i = 0; i < this.CreatedContact.Accounts.Count; i++)
                {
                    var account = this.CreatedContact.Accounts[i];

                    if (this.CheckAccountIsAllowed(account))
                    {
                        account.ProgramAccountName = HandleKontoname(account.ProductName, liEntries);

                        liEntries.Add(account.ProgramAccountName);
                        liste.Add(account);
                    }
                }
            }
            return liste;
        }

        /// <summary>
        /// Tries to pick exactly one bank account for AccountToChange, which must be set. A lone
        /// PayPal account and the two BLZ-specific credit card rules return true at once; otherwise
        /// the account number, with zeros trimmed, and then the currency narrow the list. Any other
        /// outcome stores candidates in ChangeAccountList and returns false.
        /// </summary>
        public bool TryFindAccountToChange()
        {
            this.LogBusiness("TryFindAccountToChange");
            var accountList = this.GetContactAccounts();
            var changeAccount = this.AccountToChange;

            if (accountList == null || !accountList.Any())
            {
                // Logging
                this.LogBusiness("AccountList ist NULL oder leer");

                // Es Konnten Keine Konten abgerufen werden.
                return false;
            }

            this.LogChangeInfos(changeAccount, accountList, "---- Abgerufene Konten zu beginn: -----");

            // A contact holding exactly one account of the PayPal type is selected whatever its
            // number.
            var payPalAccountType = AccountTypeFactory.GetLtAccountType((int)AccountType.PayPalKonto);

            if (accountList.Count() == 1 && accountList.First().AccountType.ID == payPalAccountType.ID)
            {
                this.SelectedChangeAccount = accountList.FirstOrDefault();

                return true;
            }

            // For this BLZ a credit card number of at least 16 characters is matched by its first
            // four and last four characters with eight zeros between, e.g. "1234567890123456"
            // gives "1234000000003456". The method returns true even when nothing matches, leaving
            // SelectedChangeAccount null.
            if (changeAccount.BLZ == "12030000" && 
                    changeAccount.Kontotyp.AccountType == AccountType.Kreditkarte && 
                    changeAccount.Kontonummer.Length >= 16)
            {
                var dkbMatchNumber = changeAccount.Kontonummer.Substring(0, 4) + "00000000" +
                                     changeAccount.Kontonummer.Substring(12, 4);

                this.SelectedChangeAccount = accountList.FirstOrDefault(p => p.AccountNumber == dkbMatchNumber);
                
                return true;
            }
            // For this BLZ the five characters from index 10 are matched against "XXX-" plus those
            // characters, e.g. "123456789012345" needs an account number exactly "XXX-12345". It
            // also returns true when nothing matches.
            if (changeAccount.BLZ == "51230500" &&
                this.AccountToChange.Kontotyp.AccountType == AccountType.Kreditkarte &&
                changeAccount.Kontonummer.Length >= 15)
            {
                var kreditkarte = changeAccount.Kontonummer;
                var amexMatchNumber = kreditkarte.Substring(10, 5);
                this.SelectedChangeAccount = accountList.FirstOrDefault(p => Regex.IsMatch(p.AccountNumber, "^XXX-" + amexMatchNumber + "$"));
                return true;
            }

            // Trim removes zeros at both ends, so "0012345600" becomes "123456" before comparing
            // with KontonummerTrimNull.
            var listToCheck = accountList.Where(p => p.AccountNumber.Trim(new Char[] { '0' }) == changeAccount.KontonummerTrimNull())
                .ToList();

            if (listToCheck.Count == 1)
            {
                this.SelectedChangeAccount = listToCheck.FirstOrDefault();

                return true;
            }

            // The currency filter only narrows the number matches. With no number match, or with
            // number matches but none in the right currency, the list is empty and the whole
            // account list is offered below.
            listToCheck = listToCheck.Where(p => p.Currency == changeAccount.Waehrungskuerzel)
                .ToList();

            if (listToCheck.Count == 1)
            {
                this.SelectedChangeAccount = listToCheck.FirstOrDefault();

                return true;
            }

            if (!listToCheck.Any())
            {
                this.ChangeAccountList = accountList.ToList();

                this.LogChangeInfos(changeAccount, this.ChangeAccountList, "---- Abgerufene Konten: -----");

                return false;
            }

            this.ChangeAccountList = listToCheck.ToList();

            this.LogChangeInfos(changeAccount, this.ChangeAccountList, "---- Gefundene Konten: -----");

            // Konnte nicht ermittelt werden!
            return false;
        }

        /// <summary>
        /// Rewrites the access of AccountToChange. It is first handed to IDatentresorService when
        /// CheckKonto accepts it. Offline clears OnlineZugang and KontaktID; online without a
        /// selected account returns after that first step. Otherwise contact, access type,
        /// sub-account, product name, an empty IBAN, account number, TAN method, reconciliation
        /// method and the history period are taken from the selected account.
        /// </summary>
        public void ChangeAccessType()
        {
            if (this._container.Resolve<IDatentresorService>().CheckKonto(this.AccountToChange))
            {
                this._container.Resolve<IDatentresorService>().KontoInDtUebernehmen(this.AccountToChange, string.Empty);
            }

            if (this.MakeOffline)
            {
                this.AccountToChange.OnlineZugang = 0;
                this.AccountToChange.KontaktID = null;
            }
            else
            {
                if (this.SelectedChangeAccount == null)
                {
                    // Nicht möglich
                    return;
                }

                if (this.CreatedContact != null)
                {
                    // The contact is looked up and created in
                    // DataProviderContainer.DefaultUnitOfWork, not in this model's UnitOfWork.
                    var contact =
                        DataProviderContainer.DefaultUnitOfWork.GetRepository<Kontakt>().GetAll()
                            .FirstOrDefault(k => k.LtID == this.CreatedContact.ContactId);

                    if (contact == null)
                    {
                        contact = DataProviderContainer.DefaultUnitOfWork.CreateObject<Kontakt>();
                        contact.LtID = this.CreatedContact.ContactId;
                        contact.Blob = this.CreatedContact.Blob;
                    }

                    this.AccountToChange.Contact = contact;
                }

                this.AccountToChange.OnlineZugang = this.SelectedChangeAccount.AccessType?.ID;
                this.AccountToChange.HBCIUnterkonto = this.SelectedChangeAccount.SubAccountCharacteristic;
                this.AccountToChange.HBCIName = this.SelectedChangeAccount.ProductName;

                // A stored IBAN is kept; the bank's IBAN is only taken when none exists locally.
                if (string.IsNullOrEmpty(this.AccountToChange.IBAN) &&
                    !string.IsNullOrEmpty(this.SelectedChangeAccount.IBAN))
                {
                    this.AccountToChange.IBAN = this.SelectedChangeAccount.IBAN;
                }

                if (this.AccountToChange.Kontonummer != this.SelectedChangeAccount.AccountNumber)
                {
                    this.AccountToChange.Kontonummer = this.SelectedChangeAccount.AccountNumber;
                }

                this.AccountToChange.Sicherheitsfunktion =
                    LetsTradeApp.Instance.GetAdapter().GetActiveTanMethod(null, this.SelectedChangeAccount);

                // Accounts that can query transactions reconcile by Umsaetze, all others by
                // Salden.
                this.AccountToChange.Abgleichverfahren = this.AccountToChange.CanUmsatzAbfrage
                    ? AbgleichVerfahren.Umsaetze
                    : AbgleichVerfahren.Salden;

                var adapter = LetsTradeApp.Instance.GetAdapter();

                // A NullReferenceException during the lookup counts as no value and leaves
                // OnlineZeitraum unchanged; a non-numeric value makes int.Parse throw a
                // FormatException, which is not caught here.
                string historyDaysString;
                try
                {
                    var ltAccount = this.AccountToChange.GetLtAccount();
                    historyDaysString = adapter.GetTransactionParameter(ltAccount, TransactionType.GetStatementReport.ToString(), "Speicherzeitraum");
                    ltAccount.Dispose();
                }
                catch (NullReferenceException)
                {
                    historyDaysString = string.Empty;
                }

                if (!string.IsNullOrEmpty(historyDaysString))
                {
                    this.AccountToChange.OnlineZeitraum = int.Parse(historyDaysString, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Prepares a setup for one existing account. A missing AccountType becomes Sonstiges. When
        /// no stored Kontakt has the account's ContactId, the method returns with SingleAccount
        /// unset, so GetContactAccounts falls back to CreatedContact; otherwise CreatedContact is
        /// rebuilt from the stored blob and the account receives that blob.
        /// </summary>
        public void InitBySingleAccount(LT5Banking.Interface.IAccount account)
        {
            if (account.AccountType == null)
            {
                account.AccountType = AccountTypeFactory.GetLtAccountType((int)AccountType.Sonstiges);
            }

            var contact = this.GetContacts().FirstOrDefault(k => k.LtID == account.ContactId);
            if (contact == null)
            {
                return;
            }

            this.CreatedContact = LetsTradeApp.Instance.GetAdapter().GetContactByBlob(contact.Blob);
            account.ContactBLOB = contact.Blob;

            this.SingleAccount = account;
        }
        #endregion

        #region Private Methode

        /// <summary>
        /// Decides whether a bank account is offered. Unknown types are rejected. Points accounts,
        /// PayPal accounts and accounts with no currency skip the currency rules; a depot in a
        /// currency other than the house currency is rejected even with the foreign currency
        /// license, and other foreign currency accounts are rejected without that license. Change
        /// mode accepts everything after these checks.
        /// </summary>
        private bool CheckAccountIsAllowed(LT5Banking.Interface.IAccount account)
        {
            var accountType = (AccountType)AccountTypeFactory.GetMgAccountType(account.AccountType);

            var kuerzel = DataProviderContainer.Resolve<IWaehrungsCache>().Hauswaehrung.Kuerzel;

            // Nur die Kontentypen welche wir kennen.
            if (!IsAccountSupported((int)accountType))
            {
                return false;
            }

            // nur Punkte können in Punktekonten verwendet werden,...
            if (accountType != AccountType.Punktekonto && accountType != AccountType.PayPalKonto && account.Currency != null)
            {
                // nur die eigene Währung ist zugelassen.
                if (accountType == AccountType.Wertpapierdepot && account.Currency != kuerzel)
                {
                    return false;
                }

                if (account.Currency != kuerzel && !LicenseService.ProduktConfig.Features.IsAllowed(DevisenFeatures.DevisenKontoFuehren))
                {
                    DefaultLogging.Log(RendazoLoggingCategory.Information, "Konto mit KtNr='" + account.AccountNumber + "' wird nicht in Einrichtung angeboten, weil Fremdwährung");
                    return false;
                }
            }

            if (this.AccountToChange != null)
            {
                return true;
            }

            var existingKontoList = this.UnitOfWork.GetRepository<Konto>().GetAll();

            // A duplicate must match all six fields; a null and an empty sub-account value count
            // as equal. PayPal accounts are never treated as duplicates.
            if (existingKontoList.Any() && accountType != AccountType.PayPalKonto)
            {
                string accNumber = account.AccountNumber;
                string blz = account.BankCode;
                string iban = account.IBAN;
                string subCharakteristics = account.SubAccountCharacteristic;
                string currency = account.Currency;
                string productName = account.ProductName;
                                
                if (existingKontoList.Any(c => c.Kontonummer == accNumber && 
                                          c.BLZ == blz &&
                                          c.IBAN == iban && 
                                          (c.HBCIUnterkonto ?? string.Empty) == (subCharakteristics ?? string.Empty) && 
                                          c.Waehrungskuerzel == currency &&
                                          c.HBCIName == productName))
                {
                    DefaultLogging.Log(RendazoLoggingCategory.Information, "Konto mit KtNr='" + account.AccountNumber + "' wird nicht in Einrichtung angeboten, weil bereit in DB");
                    return false;
                }

            }

            return true;
        }

        /// <summary>
        /// True only when KontoartFactory lists a Kontoart with this type id.
        /// </summary>
        private static bool IsAccountSupported(int accountTypeId)
        {
            return KontoartFactory.GetKontoartCollection().FirstOrDefault(k => k.KontoTypId == accountTypeId) != null;
        }

        /// <summary>
        /// Each call raises the index by one, replaces the index text in the title and checks
        /// again, so recursion depth grows with the number of taken suffixes.
        /// </summary>
        private string GetNewTitleRecusive(IEnumerable<string> listToCheck, int index, string titel)
        {
            var newIndex = index + 1;
            var newTitel = titel.Replace(index.ToString(CultureInfo.InvariantCulture), newIndex.ToString(CultureInfo.InvariantCulture));
            if (listToCheck.All((s) => s != newTitel))
            {
                return newTitel;
            }

            return this.GetNewTitleRecusive(listToCheck, newIndex, newTitel);
        }

        /// <summary>
        /// The transaction type is passed to the adapter as its enum name.
        /// </summary>
        private bool TransactionAvailable(LT5Banking.Interface.IAccount account, TransactionType type)
        {
            return LetsTradeApp.Instance.GetAdapter().TransactionAvailable(account, type.ToString());
        }

        /// <summary>
        /// Builds a new Konto in the helper's unit of work from the view model, address and
        /// currency. When no Kontotyp row matches, only KontotypID is set. Balance, overdraft and
        /// bank data come from the account and its balance response, IBAN and BIC are looked up
        /// when only number and BLZ are known, and online accounts also get a history period and a
        /// Kontakt, reused by LtID or created and added.
        /// </summary>
        private Konto CreatePocoAccount(AccountViewModel account, Adresse adresse, string kontoname, Waehrung waehrung, BackgroundHelper helper)
        {
            var kontotypId = (int)account.Kontotyp;

            var konto = helper.UnitOfWork.CreateObject<Konto>();
            konto.Kontotyp = helper.UnitOfWork.GetRepository<Kontotyp>().FirstOrDefault(kt => kt.KontotypID == kontotypId);

            if (konto.Kontotyp == null)
            {
                konto.KontotypID = kontotypId;
            }

            konto.Kontoname = kontoname;

            konto.Kontowaehrung = waehrung.Kuerzel;
            konto.Waehrung = waehrung;
            konto.WaehrungSymbol = waehrung.Symbol;
            konto.Adresse = adresse;
            konto.AbgleichArt = 0;
            konto.AbgleichGenauigkeit = 0;
            konto.Bestaetigung = 0;
            konto.Aktualisieren = true;
            konto.AusgleichErstellen = true;

            if (account.AccountBalanceResponse != null)
            {
                if (account.AccountBalanceResponse.CurrentValutaBalance != null)
                {
                    konto.Bankkontostand = account.AccountBalanceResponse.CurrentValutaBalance.Amount.Value;
                    // The timestamp is rebuilt from year down to second, so anything finer than a
                    // second is not carried into SaldoVom.
                    konto.SaldoVom = new DateTime(
                        account.AccountBalanceResponse.CurrentValutaBalance.Timestamp.Year,
                        account.AccountBalanceResponse.CurrentValutaBalance.Timestamp.Month,
                        account.AccountBalanceResponse.CurrentValutaBalance.Timestamp.Day,
                        account.AccountBalanceResponse.CurrentValutaBalance.Timestamp.Hour,
                        account.AccountBalanceResponse.CurrentValutaBalance.Timestamp.Minute,
                        account.AccountBalanceResponse.CurrentValutaBalance.Timestamp.Second);
                }

                if (account.AccountBalanceResponse.OverdraftLimit != null)
                {
                    konto.Dispolimit = (account.AccountBalanceResponse.OverdraftLimit.Value);
                }
            }

            konto.Additional = account.Account?.Additional;
            konto.AutoBestandsabfrage = true;
            konto.Verrechnungstyp = 0;

            konto.BIC = account.Account?.BIC;
            konto.IBAN = account.Account?.IBAN;
            konto.BLZ = account.Account?.BankCode;
            konto.SetKontonummerSafe(account.Account?.AccountNumber);

            // Wir starten mit 0€ als Saldo, damit dieser bei dieser 
            // Aktion neu berechnet wird.
            konto.Kontostand = 0;

            if (!string.IsNullOrEmpty(konto.Kontonummer) && !string.IsNullOrEmpty(konto.BLZ) &&
                string.IsNullOrEmpty(konto.BIC) && string.IsNullOrEmpty(konto.IBAN))
            {
                var adapter = LetsTradeApp.Instance.GetAdapter();
                if (adapter != null)
                {
                    using (var response = adapter.RetrieveIbanAndBic(konto.BLZ,
                        konto.Kontonummer))
                    {
                        if (response.Success)
                        {
                            konto.IBAN = response.IBAN;
                            konto.BIC = response.BIC;
                        }
                    }
                }
            }

            konto.KontoAktiv = true;
            konto.Adresse = adresse;
            // Scheckkonto accounts get no contract date; every other type gets today's date.
            konto.Vertragsabschluss = konto.Kontotyp.AccountType == AccountType.Scheckkonto
                ? null
                : (DateTime?) DateTime.Today;

            konto.HBCIUnterkonto = account.Account?.SubAccountCharacteristic;
            konto.HBCIName = account.Account?.ProductName;

            konto.SetBankKontonummerSafe(konto.Kontonummer);
            konto.Favorit = true;
            konto.KontotickerAktivAsBool = account.ActivateKontoticker;
            // No access type gives 0, which marks the account as offline and skips the history
            // period and contact assignment below.
            konto.OnlineZugang = account.Account?.AccessType?.ID ?? 0;
            if (konto.OnlineZugang > 0)
            {
                var acctype = TransactionType.GetStatementReport;
                string historyDaysString = LetsTradeApp.Instance.GetAdapter().GetTransactionParameter(account.Account, acctype.ToString(), "Speicherzeitraum");
                if (!string.IsNullOrEmpty(historyDaysString))
                {
                    konto.OnlineZeitraum = int.Parse(historyDaysString, CultureInfo.InvariantCulture);
                }

                if (this.CreatedContact != null)
                {
                    konto.CID = this.CreatedContact.CID;
                    
                    var kontaktRepository = helper.UnitOfWork.GetRepository<Kontakt>();

                    var kontakt = kontaktRepository.FirstOrDefault(k => k.LtID == this.CreatedContact.ContactId);
                    if (kontakt == null)
                    {
                        kontakt = helper.UnitOfWork.CreateObject<Kontakt>();
                        kontakt.LtID = this.CreatedContact.ContactId;
                        kontakt.Blob = this.CreatedContact.Blob;

                        kontaktRepository.Add(kontakt);
                    }

                    konto.Contact = kontakt;
                }
            }

            return konto;
        }

        /// <summary>
        /// The comparison ignores case; every other value, including an empty one, maps to
        /// "anonym". A null card type throws at ToUpperInvariant.
        /// </summary>
        private static string MapMoneyCardType(string cardType)
        {
            if (cardType.ToUpperInvariant() == "GKACCOUNTRELATED")
            {
                return "kontobezogen";
            }

            return "anonym";
        }

        /// <summary>
        /// The delegate is copied to a local first so a handler removed between the null check and
        /// the call cannot cause a null invocation.
        /// </summary>
        private void RaiseStatusChanged(string imgAktualisieren, AccountViewModel accountViewModel)
        {
            var handler = this.StatusChanged;
            if (handler != null)
            {
                handler(this, new StatusChangedEventArgs()
                {
                    ImageKey = imgAktualisieren,
                    AccountViewModel = accountViewModel
                });
            }
        }

        /// <summary>
        /// Callers pass 0 and 0 with true for steps of unknown length, and a real maximum with
        /// false when counting items.
        /// </summary>
        private void RaiseProgressChanged(string header, string details, int current, int max, bool state)
        {
            var handler = this.ProgressInfosChanged;
            if (handler != null)
            {
                handler(this, new ProgressInfoChangedEventArgs()
                {
                    Header = header,
                    Details = details,
                    Current = current,
                    Max = max,
                    IsEndless = state
                });
            }
        }

        /// <summary>
        /// Runs only in create mode from Save. Each new Konto is found again by KontoID in this
        /// model's unit of work, so only rows present there get their balance recalculated and
        /// their dashboard block updated. When any new non-points account is not in the house
        /// currency, the currency cache is refreshed. Failures are logged and do not stop Save.
        /// </summary>
        private void HandleKontoStuff()
        {
            try
            {
                if (this.NewAccounts == null)
                {
                    return;
                }
                var manager = DataProviderContainer.Resolve<IDashboardBlockManager>();
                var available = this.GetAccounts();
                foreach (var newAccount in this.NewAccounts)
                {
                    var konto = available.FirstOrDefault(a => a.KontoID == newAccount.KontoID);
                    if (konto != null)
                    {
                        konto.CalculateAccountBalance(false, true);
                        manager.ModifyKontenblock(konto);
                    }
                }

                var cache = DataProviderContainer.Resolve<IWaehrungsCache>();
                if (this.NewAccounts.Any(k => k.Waehrung.Kuerzel != cache.Hauswaehrung.Kuerzel && k.KontotypID != (int)AccountType.Punktekonto))
                {
                    cache.AktualisiereWaehrungen(ProgrammEinstellungen.OnlineCenterRefreshOnlyHoldExchangesAndSecurities);
                }
            }
            catch (Exception e)
            {
                DefaultLogging.Log(e);
            }
        }

        /// <summary>
        /// First stage of the per-account chain, running on a worker thread. It takes
        /// Accounts[_index], resolves or creates the owner address and its Bankverbindung, builds
        /// the Konto through CreatePocoAccount and adds card, credit card and financing data before
        /// adding it to the helper's unit of work. The busy state pushed here is popped in finally
        /// even on failure.
        /// </summary>
        private void CreateKonto(object sender, DoWorkEventArgs e)
        {
            try
            {
                DataProviderContainer.Resolve<IBusyStateProvider>().Push(BusyState.Load);
                this.LogBusiness(MethodBase.GetCurrentMethod().Name + " in " + MethodBase.GetCurrentMethod().DeclaringType + " betreten");

                var helper = e.Argument as BackgroundHelper;
                // A null argument still advances _index, so that entry is passed over without a
                // Konto being built.
                if (helper == null)
                {
                    this._index++;
                    return;
                }

                var model = helper.Model;
                helper.Konto = null;
                helper.LtTransactions = null;

                var account = this.Accounts[this._index];
                // The index moves before any work, so an exception further down does not cause
                // this entry to be retried.
                this._index++;

                Bankverbindung afa = null;
                var adresse = account.Adresse;
                // A known address is loaded again through the helper's unit of work so the changes
                // below are tracked there; without one, GetAdresseForKontoinhaber finds or creates
                // it. A bank code or account number that is null or "NotSet" is passed as "n/a".
                if (adresse != null)
                {
                    adresse = helper.UnitOfWork.GetRepository<Adresse>().FirstOrDefault(a => a.AdresseID == account.Adresse.AdresseID);
                    if (adresse != null)
                    {
                        OnlineName onlineNameToSet = null;
                        Adresse.CheckCreateAdresseEtc(account.Inhaber,
                            account.Account?.BankCode == "NotSet" || account.Account?.BankCode == null ? "n/a" : account.Account.BankCode,
                            account.Kontonummer == "NotSet" || account.Kontonummer == null ? "n/a" : account.Kontonummer,
                            ref adresse,
                            ref afa,
                            ref onlineNameToSet,
                            true,
                            true,
                            null,
                            null,
                            helper.UnitOfWork);
                    }
                }

                if (adresse == null)
                {
                    adresse = Adresse.GetAdresseForKontoinhaber(
                        account.Inhaber,
                        account.Account?.BankCode == "NotSet" || account.Account?.BankCode == null ? "n/a" : account.Account.BankCode,
                        account.Kontonummer == "NotSet" || account.Kontonummer == null ? "n/a" : account.Kontonummer,
                        out afa, true, true, null, false, null, helper.UnitOfWork);
                }

                // Points accounts keep no bank connection, so the one just found or created is
                // deleted.
                if ((afa != null) && (account.Kontotyp == AccountType.Punktekonto))
                {
                    helper.UnitOfWork.GetRepository<Bankverbindung>().Delete(afa);
                    afa = null;
                }

                if (adresse != null)
                {
                    adresse.AlsEmpfaengerVerwenden = true;
                }

                var accountName = account.Kontoname;

                var waehrungImageKey = string.Empty;
                if (!string.IsNullOrEmpty(account.Account?.Currency))
                {
                    waehrungImageKey = account.Account?.Currency;
                }

                // wir wurden schon im Vorfeld überprüft, daher sind alle Konten auf unsere Währung.
                var cache = DataProviderContainer.Resolve<IWaehrungsCache>();
                // An unknown or empty currency code falls back to the house currency.
                var waehrung = cache.WaehrungByKuerzel(waehrungImageKey) ?? cache.Hauswaehrung;
                var konto = this.CreatePocoAccount(account, adresse, accountName, waehrung, helper);
                helper.Konto = konto;
                this.NewAccounts.Add(konto);

                var pinBezeichnung = this.CreatedContact?.SecurityDescription ?? "PIN";
                konto.PinBezeichnung = pinBezeichnung;

                var dokumentOrdner = helper.UnitOfWork.GetRepository<DokumentOrdner>().FirstOrDefault(d => d.Name == MeinGeldKonstanten.DefaultKontoauszugFolderName);
                if (dokumentOrdner != null)
                {
                    konto.AuszugOrdner = dokumentOrdner.DokumentOrdnerID;
                }

                if (afa != null)
                {
                    afa.AlsEmpfaengerVerwenden = true;
                    afa.Abbuchungserlaubnis = false;
                    afa.IstBevorzugteBV = false;
                    afa.BIC = account.Account?.BIC;
                    afa.IBAN = account.Account?.IBAN;
                    afa.Adresse?.UpdateAlsEmpfaengerVerwenden(false);
                }

                // Card data read by StartMoneyCardSetup fills the account for type id 103; the
                // card number is cut to at most 50 characters.
                if (konto.KontotypID == 103 && (helper.Model.MoneyCardData != null))
                {
                    var g = helper.Model.MoneyCardData;

                    konto.Kontonummer = Rendazo.Utils.Classes.Utils.CutStringToLength(g.CardNumber, 50);

                    konto.GKInterneID = g.PurseAccountID;
                    konto.BLZ = g.BankCode;
                    konto.Validbis = g.ExpiryDate.ToString("d", CultureInfo.InvariantCulture);
                    konto.GKMaxBetrag = g.MaxAmount;
                    konto.GKLimit = g.MaxTransactionAmount;
                    konto.GKKartentyp = MapMoneyCardType(g.CardType);
                }

                if (konto.KontotypID == (int)AccountType.Kreditkarte)
                {
                    // Credit card extras are best effort: a failure is logged and the account is
                    // still created.
                    try
                    {
                        konto.SetKKHerausgeberSafe(model.CardIssuer);
                        konto.Validbis = model.DateOfExpiry;
                        // A reference account id of 0 is stored as null.
                        konto.GegenkontoID = model.ReferenceAccountID == 0 ? null : model.ReferenceAccountID;
                    }
                    catch (Exception ex)
                    {
                        this.LogException(ex);
                    }
                }

                konto.Abgleichverfahren = konto.CanUmsatzAbfrage
                    ? AbgleichVerfahren.Umsaetze
                    : AbgleichVerfahren.Salden;

                if (konto.IsOnlineKonto)
                {
                    konto.Sicherheitsfunktion = LetsTradeApp.Instance.GetAdapter().GetActiveTanMethod(null, account.Account);
                }

                if (konto.KontotypID == (int)AccountType.Hypothekenkonto ||
                    konto.KontotypID == (int)AccountType.Bausparkonto)
                {
                    if (model.Finanzierung != null)
                    {
                        var finanzierung = model.Finanzierung;
                        konto.FPlanMaster = finanzierung.FPlan;

                        konto.KreditId = finanzierung.KreditId;
                        konto.KreditTyp = finanzierung.KreditTyp;
                        konto.KreditAuto = finanzierung.KreditAutomatischBuchen;
                        konto.AutoErzeugung = finanzierung.HistorischeBuchungen;
                        konto.ZinskategorieID = finanzierung.ZinskategorieId;
                        konto.TilgungskategorieID = finanzierung.KreditKategorieId;

                        DataProviderContainer.Resolve<IFinanzierungManager>()?.CheckBeforeSave(konto);
                    }
                }

                helper.UnitOfWork.GetRepository<Konto>().Add(konto);

                // Offline money card accounts import the transactions read from the card with the
                // account.
                if (konto.OnlineZugang == 0 && konto.KontotypID == (int)AccountType.GeldkarteKarte && model.MoneyCardData != null)
                {
                    helper.TransactionServicesHelper.SaveMoneyCardTransactions(model.MoneyCardData.GKTransactions, konto, false);
                }

                if (!konto.IsPunktekonto && !konto.IsDepot)
                {
                    konto.BSEAktiv = 1;
                }

                if (konto.IsOnlineKonto)
                {
                    this._container.Resolve<IDatentresorService>().KontoInDtUebernehmen(konto, false);
                }

                helper.Konto = konto;
                helper.AccountViewModel = account;

                // When the account offers GetExistentPayeeAcct, the bank's payee list is fetched
                // with the shared DialogParameters and the updated ones are kept.
                if (konto.IsTransactionAvailable(TransactionType.GetExistentPayeeAcct))
                {
                    var responseXsti = helper.TransactionServicesHelper.GetAndSetBanksidedAccounts(konto, true, helper.Model.DialogParameters);
                    helper.Model.DialogParameters = responseXsti.DialogParameters;
                    responseXsti.Dispose();
                }

                // The result is only set on success; after an exception it stays null and the
                // later stages receive null.
                e.Result = helper;

                this.LogBusiness(MethodBase.GetCurrentMethod().Name + " in " + MethodBase.GetCurrentMethod().DeclaringType + " verlassen");
            }
            catch(Exception ex)
            {
                this.LogBusiness(MethodBase.GetCurrentMethod().Name + " in " + MethodBase.GetCurrentMethod().DeclaringType + " Exception");
                this.LogException(ex);
            }
            finally
            {
                DataProviderContainer.Resolve<IBusyStateProvider>().Pop(BusyState.Load);
            }
        }

        /// <summary>
        /// Runs when CreateKonto finishes. An offline account raises CreateAccountsCompleted and
        /// ends the chain there; an online account reports status and starts transaction retrieval.
        /// The next worker is started in finally, so a null result, after CreateKonto failed, still
        /// travels on through each stage unchanged.
        /// </summary>
        private void OnCreateKontoCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var worker = true;
            try
            {
                this.LogBusiness(MethodBase.GetCurrentMethod().Name + " in " + MethodBase.GetCurrentMethod().DeclaringType + " betreten");

                var helper = e.Result as BackgroundHelper;
                if (helper != null && !e.Cancelled)
                {
                    if (helper.Konto.IsOfflineKonto)
                    {
                        var handler = this.CreateAccountsCompleted;
                        if (handler != null)
                        {
                            handler(this, new EventArgs());
                        }

                        worker = false;
                    }
                    else
                    {
                        // Konto wurde angelegt...
                        // Fortschritt
                        helper.Model.RaiseStatusChanged("IMG_AKTUALISIEREN_24", helper.AccountViewModel);
                        helper.Model.RaiseProgressChanged("Umsatzdaten werden abgerufen", string.Empty, 0, 0, true);
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogBusiness(MethodBase.GetCurrentMethod().Name + " in " + MethodBase.GetCurrentMethod().DeclaringType + " Exception");
                this.LogException(ex);
            }
            finally
            {
                if(worker)
                { 
                    var transactionWorker = new BackgroundWorker();
                    transactionWorker.DoWork += this.GetUmsaetze;
                    transactionWorker.RunWorkerCompleted += this.OnGetUmsaetzeCompleted;
                    transactionWorker.RunWorkerAsync(e.Result);

                        this.LogBusiness(MethodBase.GetCurrentMethod().Name + " in " + MethodBase.GetCurrentMethod().DeclaringType + " verlassen");
                }
            }
        }

        /// <summary>
        /// Fetches bank data for the new account. Non-depot accounts that can query transactions
        /// get their statements; DialogParameters travels through the Konto's contact and back to
        /// the model. Depots get a portfolio when the Depot transaction exists, otherwise an empty
        /// response so HandlePortfolio always receives an object.
        /// </summary>
        private void GetUmsaetze(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.LogBusiness(MethodBase.GetCurrentMethod().Name + " in " + MethodBase.GetCurrentMethod().DeclaringType + " betreten");

                var helper = e.Argument as BackgroundHelper;
                if (helper == null)
                {
                    return;
                }

                if (helper.Konto.Kontotyp.AccountType != AccountType.Wertpapierdepot &&
                    helper.Konto.CanUmsatzAbfrage)
                { 
                    this._container.Resolve<IDatentresorService>().OpenDt();

                    helper.Konto.Contact.DialogParameters = helper.Model.DialogParameters;
                    // Result blocks this worker thread until the asynchronous retrieval finishes.
                    helper.LtTransactions = helper.TransactionServicesHelper.GetTransactionAsync(helper.Konto, true).Result;
                    helper.Model.DialogParameters = helper.Konto.Contact.DialogParameters as LT5Banking.Interface.IDialogParameters;
                }

                if (helper.Konto.Kontotyp.AccountType == AccountType.Wertpapierdepot)
                {
                    if (helper.Konto.IsTransactionAvailable(TransactionType.Depot))
                    {
                        this._container.Resolve<IDatentresorService>().OpenDt();

                        helper.LtPortfolio = helper.TransactionServicesHelper.GetPortfolio(helper.Konto, true, helper.Model.DialogParameters);
                        helper.Model.DialogParameters = helper.LtPortfolio.DialogParameters;
                    }
                    else
                    {
                        helper.LtPortfolio = new PortfListResponseImpl();
                    }
                }

                e.Result = helper;

                this.LogBusiness(MethodBase.GetCurrentMethod().Name + " in " + MethodBase.GetCurrentMethod().DeclaringType + " verlassen");
            }
            catch (Exception ex)
            {
                this.LogBusiness(MethodBase.GetCurrentMethod().Name + " in " + MethodBase.GetCurrentMethod().DeclaringType + " Exception");
                this.LogException(ex);
            }
        }

        /// <summary>
        /// Sets the progress maximum to booked plus non-booked entries, a missing list counting as
        /// zero: 12 booked and 3 pending give 15. The MakeTransactions worker is started in finally
        /// whatever happened here.
        /// </summary>
        private void OnGetUmsaetzeCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                this.LogBusiness(MethodBase.GetCurrentMethod().Name + " in " + MethodBase.GetCurrentMethod().DeclaringType + " betreten");
                var helper = e.Result as BackgroundHelper;
                if (helper != null && helper.LtTransactions != null && !e.Cancelled)
                {
                    var number = (helper.LtTransactions.BookedBookings?.Count() ?? 0) + (helper.LtTransactions.NonBookedBookings?.Count() ?? 0);
                    helper.Model.RaiseProgressChanged("Konto: " + helper.Konto.Kontoname, "Umsatzdaten werden verarbeitet", 0, number, false);
                }
            }
            catch (Exception ex)
            {
                this.LogBusiness(MethodBase.GetCurrentMethod().Name + " in " + MethodBase.GetCurrentMethod().DeclaringType + " Exception");
                this.LogException(ex);
            }
            finally
            {
                var transactionWorker = new BackgroundWorker();
                transactionWorker.DoWork += this.MakeTransactions;
                transactionWorker.RunWorkerCompleted += this.OnMakeTransactionsCompleted;
                transactionWorker.ProgressChanged += OnProgressChanged;
                transactionWorker.WorkerReportsProgress = true;

                transactionWorker.RunWorkerAsync(e.Result);

                this.LogBusiness(MethodBase.GetCurrentMethod().Name + " in " + MethodBase.GetCurrentMethod().DeclaringType + " verlassen");
            }
        }

        /// <summary>
        /// Stores the fetched transactions or portfolio for the Konto. The sender is needed as a
        /// BackgroundWorker so the handler can report progress; without it nothing is stored.
        /// Errors from the handlers are only logged and the chain continues.
        /// </summary>
        private void MakeTransactions(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.LogBusiness(MethodBase.GetCurrentMethod().Name + " in " + MethodBase.GetCurrentMethod().DeclaringType + " betreten");

                var helper = e.Argument as BackgroundHelper;
                if (helper == null)
                {
                    return;
                }

                var backWorker = sender as BackgroundWorker;
                if (backWorker == null)
                {
                    return;
                }

                if (!helper.Konto.IsWertpapierDepot)
                {
                    var requestHelper = helper.TransactionServicesHelper.HandleTransactions(backWorker, helper.LtTransactions, helper.Konto, null, null, false);

                    if (requestHelper == null || requestHelper.Status == Rendazo.Banking.Adapter.Interfaces.BankingResponseResult.Error)
                    {
                        DefaultLogging.LogExceptionMessage(requestHelper != null ? "MakeTransactions: Error" : "MakeTransactions: (requestHelper == null)");
                    }
                }
                else
                {
                    var requestHelper = helper.TransactionServicesHelper.HandlePortfolio(backWorker, helper.LtPortfolio, helper.Konto);

                    if (requestHelper == null || requestHelper.TransactionResult == TransactionConst.Fehler || requestHelper.TransactionResult == TransactionConst.AuthentifizierungAbgebrochen)
                    {
                        DefaultLogging.LogExceptionMessage(requestHelper == null ? "MakeTransactions: (requestHelper == null)" : "MakeTransactions: Error");
                    }

                    requestHelper?.Dispose();
                }

                e.Result = helper;

                this.LogBusiness(MethodBase.GetCurrentMethod().Name + " in " + MethodBase.GetCurrentMethod().DeclaringType + " verlassen");
            }
            catch(Exception ex)
            {
                this.LogBusiness(MethodBase.GetCurrentMethod().Name + " in " + MethodBase.GetCurrentMethod().DeclaringType + " Exception");
                this.LogException(ex);
            }
        }

        /// <summary>
        /// Only the percentage is forwarded; Max and IsEndless keep their defaults.
        /// </summary>
        private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var handler = this.ProgressChanged;
            if (handler != null)
            {
                handler(this, new ProgressChangedBaseEventArgs()
                {
                    Current = e.ProgressPercentage,
                });
            }
        }

        /// <summary>
        /// Takes a snapshot of the Konto's bookings after the import; MakeRules applies the rules
        /// to this list. The stock query worker starts in finally whatever happened here.
        /// </summary>
        private void OnMakeTransactionsCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.LogBusiness(MethodBase.GetCurrentMethod().Name + " in " + MethodBase.GetCurrentMethod().DeclaringType + " betreten");

            try
            {
                var helper = e.Result as BackgroundHelper;
                if (helper != null && !e.Cancelled)
                {
                    helper.NeueBuchungen = helper.Konto.BuchungKontoIDSet.ToList();
                    helper.Model.RaiseProgressChanged("Konto: " + helper.Konto.Kontoname, "Bestandsabfrage wird durchgeführt", 0, 0, true);
                }
            }
            catch (Exception ex)
            {
                this.LogBusiness(MethodBase.GetCurrentMethod().Name + " in " + MethodBase.GetCurrentMethod().DeclaringType + " Exception");
                this.LogException(ex);
            }
            finally
            {
                var worker = new BackgroundWorker();
                worker.DoWork += this.DoGetBestandsabfrage;
                worker.RunWorkerCompleted += this.OnGetBestandsabfrageCompleted;
                worker.RunWorkerAsync(e.Result);

                this.LogBusiness(MethodBase.GetCurrentMethod().Name + " in " + MethodBase.GetCurrentMethod().DeclaringType + " verlassen");
            }
        }

        /// <summary>
        /// Runs a holdings or prepaid card balance query when any of the six transactions is
        /// offered. A null or failed response turns AutoBestandsabfrage off for the account, and a
        /// null response leaves DialogParameters null for the next request.
        /// </summary>
        private void DoGetBestandsabfrage(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.LogBusiness(MethodBase.GetCurrentMethod().Name + " in " + MethodBase.GetCurrentMethod().DeclaringType + " betreten");

                var helper = e.Argument as BackgroundHelper;
                if (helper == null)
                {
                    return;
                }

                if (helper.Konto.IsTransactionAvailable(TransactionType.GetStatusOfSecuritiesAccount) ||
                    helper.Konto.IsTransactionAvailable(TransactionType.GetSecuritiesAccountBalance) ||
                    helper.Konto.IsTransactionAvailable(TransactionType.GetBalanceOfPrepaidCardChipBased) ||
                    helper.Konto.IsTransactionAvailable(TransactionType.GetBalanceOfPrepaidCardServerBased) ||
                    helper.Konto.IsTransactionAvailable(TransactionType.GetBalancesOfPrepaidCardsChipBased) ||
                    helper.Konto.IsTransactionAvailable(TransactionType.GetBalancesOfPrepaidCardsServerBased))
                {
                    var response = helper.TransactionServicesHelper.Bestandsabfrage(helper.Konto, helper.Model.DialogParameters);
                    if (response == null || response.TransactionResult == TransactionConst.Fehler)
                    {
                        helper.Konto.AutoBestandsabfrage = false;
                    }
                
                    helper.Model.DialogParameters = response?.DialogParameters;
                    response?.Dispose();
                }

                e.Result = helper;
                this.LogBusiness(MethodBase.GetCurrentMethod().Name + " in " + MethodBase.GetCurrentMethod().DeclaringType + " verlassen");

            }
            catch (Exception ex)
            {
                this.LogBusiness(MethodBase.GetCurrentMethod().Name + " in " + MethodBase.GetCurrentMethod().DeclaringType + " Exception");
                this.LogException(ex);
            }
        }

        /// <summary>
        /// The license decides between applying rules and a pass-through stage; both paths end in
        /// OnMakeRulesCompleted. An exception here is logged and no further worker is started.
        /// </summary>
        private void OnGetBestandsabfrageCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if(LicenseService.ProduktConfig.Features.IsAllowed(BasicFeatures.BasicBanking_Regelrechnung))
                { 
                    (e.Result as BackgroundHelper)?.Model.RaiseProgressChanged("Regeln werden angewendet", string.Empty, 0, 0, true);

                    var regelWorker = new BackgroundWorker();
                    regelWorker.DoWork += this.MakeRules;
                    regelWorker.RunWorkerCompleted += this.OnMakeRulesCompleted;
                    regelWorker.ProgressChanged += OnProgressChanged;
                    regelWorker.WorkerReportsProgress = true;
                    regelWorker.RunWorkerAsync(e.Result);
                }
                else
                {
                    var regelWorker = new BackgroundWorker();
                    regelWorker.DoWork += this.MakeRulesWithoutRules;
                    regelWorker.RunWorkerCompleted += this.OnMakeRulesCompleted;
                    regelWorker.ProgressChanged += OnProgressChanged;
                    regelWorker.WorkerReportsProgress = true;
                    regelWorker.RunWorkerAsync(e.Result);
                }
            }
            catch (Exception ex)
            {
                this.LogBusiness(MethodBase.GetCurrentMethod().Name + " in " + MethodBase.GetCurrentMethod().DeclaringType + " Exception");
                this.LogException(ex);
            }
        }

        /// <summary>
        /// Runs the rules over the bookings collected in OnMakeTransactionsCompleted, forwarding
        /// rule progress through OnRule_ProgressChanged. The handler is removed in finally even if
        /// the rule call throws; that exception is not caught here, so BackgroundWorker passes it
        /// on as the completion Error.
        /// </summary>
        private void MakeRules(object sender, DoWorkEventArgs e)
        {
            var helper = e.Argument as BackgroundHelper;

            if (helper == null)
            {
                return;
            }

            var backWorker = sender as BackgroundWorker;
            if (backWorker == null)
            {
                return;
            }

            var ph = new ProgressHelper();
            ph.ProgressChanged += OnRule_ProgressChanged;

            try
            {
                TransactionServices.CallRulesAndStartMatching(helper.UnitOfWork, helper.Konto, helper.NeueBuchungen, ph);
            }
            finally
            {
                ph.ProgressChanged -= OnRule_ProgressChanged;
            }

            e.Result = helper;
        }

        private void OnRule_ProgressChanged(object sender, ProgressChangedBaseEventArgs e)
        {
            var handler = this.RuleProgressChanged;
            if (handler != null)
            {
                handler(this, new ProgressChangedBaseEventArgs()
                {
                    Current = e.Current,
                    Max = e.Max,
                    IsEndless = e.IsEndless,
                });
            }
        }

        /// <summary>
        /// Pass-through stage so the unlicensed path ends in the same completion handler as
        /// MakeRules.
        /// </summary>
        private void MakeRulesWithoutRules(object sender, DoWorkEventArgs e)
        {
            var helper = e.Argument as BackgroundHelper;

            if (helper == null)
            {
                return;
            }

            e.Result = helper;
        }

        /// <summary>
        /// Marks the account done and either starts CreateKonto for the next entry or, after the
        /// last one, sends a final balance request with HoldConnection false for the last Konto.
        /// Its contact is saved unless the result is Fehler or AuthentifizierungAbgebrochen; then
        /// the security store is reset and CreateAccountsCompleted is raised. Reading e.Result
        /// throws when the stage reported an Error, which this catch logs.
        /// </summary>
        private void OnMakeRulesCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                this.LogBusiness(MethodBase.GetCurrentMethod().Name + " in " + MethodBase.GetCurrentMethod().DeclaringType + " betreten");
                var helper = e.Result as BackgroundHelper;

                if (helper != null && !e.Cancelled)
                {
                    helper.Model.RaiseStatusChanged("IMG_OK_ICON_16", helper.AccountViewModel);
                }

                if (this._index < this.Accounts.Count)
                {
                    var newTransactionWorker = new BackgroundWorker();
                    newTransactionWorker.DoWork += this.CreateKonto;
                    newTransactionWorker.RunWorkerCompleted += this.OnCreateKontoCompleted;
                    newTransactionWorker.RunWorkerAsync(e.Result);
                }
                else
                {
                    var konto = helper?.Konto;
                    if (konto == null)
                    {
                        return;
                    }

                    var adapter = LetsTradeApp.Instance.GetAdapter();

                    var balanceRequest = adapter.CreateAccountBalanceRequest();
                    balanceRequest.Account = konto.GetLtAccount();
                    balanceRequest.HoldConnection = false;
                    balanceRequest.DialogParameters = helper.Model.DialogParameters;

                    var balanceResponse = adapter.AccountBalance(balanceRequest, out _);
                    balanceRequest.Dispose();

                    if (balanceResponse.TransactionResult != TransactionConst.Fehler && balanceResponse.TransactionResult != TransactionConst.AuthentifizierungAbgebrochen)
                    {
                        konto.CheckAndSaveContact(balanceResponse, false);
                    }

                    balanceResponse.Dispose();
                    adapter.ResetSecurityStore();

                    helper.Model.CreateAccountsCompleted?.Invoke(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                this.LogBusiness(MethodBase.GetCurrentMethod().Name + " in " + MethodBase.GetCurrentMethod().DeclaringType + " Exception");
                this.LogException(ex);
            }
        }

        /// <summary>
        /// Writes one log entry: a header, the account being changed, the given label, then each
        /// candidate, one block per account.
        /// </summary>
        private void LogChangeInfos(Konto konto, IEnumerable<LT5Banking.Interface.IAccount> accountList, string art)
        {
            var kontoInfos = new StringBuilder("---- Konto das zu ändern ist: -----");
            kontoInfos.Append(Environment.NewLine);
            kontoInfos.Append(CreateKontoLog(konto));
            kontoInfos.Append(art);
            kontoInfos.Append(Environment.NewLine);
            foreach (var account in accountList)
            {
                kontoInfos.Append(CreateKontoLog(account));
                kontoInfos.Append(Environment.NewLine);
            }
            LogBusiness(kontoInfos.ToString());
        }

        private static string CreateKontoLog(Konto konto)
        {
            return string.Empty +
                   "BLZ:              " + konto.BLZ + Environment.NewLine +
                   "KtNr:             " + konto.Kontonummer + Environment.NewLine +
                   "Kontotyp:         " + konto.KontotypID + Environment.NewLine +
                   "HBCIName:         " + konto.HBCIName + Environment.NewLine +
                   "HBCIUnterkonto:   " + konto.HBCIUnterkonto + Environment.NewLine +
                   "Waehrungskuerzel: " + konto.Waehrungskuerzel + Environment.NewLine;
        }

        /// <summary>
        /// Requires AccessType to be non-null, because its ID is printed.
        /// </summary>
        private static string CreateKontoLog(LT5Banking.Interface.IAccount konto)
        {
            return string.Empty +
                   "BLZ:              " + konto.BankCode + Environment.NewLine +
                   "KtNr:             " + konto.AccountNumber + Environment.NewLine +
                   "Kontotyp:         " + konto.AccessType.ID + Environment.NewLine +
                   "HBCIName:         " + konto.ProductName + Environment.NewLine +
                   "HBCIUnterkonto:   " + konto.SubAccountCharacteristic + Environment.NewLine +
                   "Waehrungskuerzel: " + konto.Currency + Environment.NewLine;
        }

        /// <summary>
        /// Business trace messages go to the Information category; exceptions use LogException
        /// instead.
        /// </summary>
        private void LogBusiness(string message)
        {
            DefaultLogging.Log(RendazoLoggingCategory.Information, message);
        }

        private void LogException(Exception ex)
        {
            DefaultLogging.Log(ex);
        }

        #endregion
    }
}
