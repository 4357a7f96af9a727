/*
 * Declares every call MeinGeld makes into the LT5 banking core: request factories, single and bulk
 * orders, queries, contact and chip-card helpers, and setup of the core. MGGlobalAdapter
 * implements it by inheriting LtAdapter. LetsTradeApp.Instance.GetAdapter lazily creates that
 * adapter once and hands the same object to all callers. An order is built with a Create method,
 * filled in, and passed to the matching operation. The result is then read from the returned
 * response and the out text.
 */
using System.Collections.Generic;
using LT5Banking.Callback;
using LT5Banking.Interface;
using LT5Banking.Request;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.LetsTrade.Contracts
{
    /// <summary>
    /// Zugang von MeinGeld zum Banking-Kern (LT5): Anfragen erzeugen, Geschäftsvorfälle ausführen, den Kern einrichten.
    /// Das Objekt lässt sich auf <see cref="IMGDatentresorAdapter"/> und <see cref="IMGFactoryAdapter"/> casten.
    /// </summary>
    public interface IMGGlobalAdapterInterface
    {
        #region Fabriken

        /// <summary>
        /// The factories return empty core objects; each request type fits only the operations that
        /// take that exact interface.
        /// </summary>
        ISinglePostingRequest CreateSinglePostingRequest();
        IMultiTransactionsRequest CreateMultiTransactionRequest();
        IPosting CreatePosting();
        IAmount CreateAmount();
        IAccount CreateAccount();
        IOutstandingOrdersRequest CreateOutstandingOrdersRequest();
        IPortfListRequest CreatePortfListRequest();
        IAccountBalanceRequest CreateAccountBalanceRequest();
        IAccountMovementsRequest CreateAccountMovementsRequest();
        IAcctStatementRequest CreateAcctStatementRequest();
        IExistentPayeeAcctRequest CreateExistentPayeeAcctRequest();
        IContactSetupGuideRequest CreateContactSetupGuideRequest();
        ICustMsgRequest CreateCustMsgRequest();
        ILoadPrepaidCellPhoneRequest CreateLoadPrepaidCellPhoneRequest();
        IGetSecurityPricesRequest CreateGetSecurityPricesRequest();
        IGetExchangeRatesRequest CreateGetExchangeRatesRequest();
        /// <summary>
        /// Returns a dictionary object in the core's own format, rather than a .NET collection.
        /// </summary>
        ICustomDictionary CreateCustomDictionary();

        #endregion

        #region Einzelaufträge

        /// <summary>
        /// Every single order takes an ISinglePostingRequest; the method chosen, not the request,
        /// decides which kind of order is sent.
        /// </summary>
        ISinglePostingResponse SingleRemitt(ISinglePostingRequest request, out string message);
        ISinglePostingResponse SepaSingleRemitt(ISinglePostingRequest request, out string message);
        /// <summary>
        /// The out parameter here is xml, not a message; the MeinGeld-built form of this response
        /// also carries OrderStatus and CancellationCode.
        /// </summary>
        ISinglePostingInstantResponse SepaSingleRemittInstant(ISinglePostingRequest request, out string xml);
        ISinglePostingResponse EuroSTPPaymt(ISinglePostingRequest request, out string message);
        ISinglePostingResponse Reclassification(ISinglePostingRequest request, out string message);
        ISinglePostingResponse SEPASingRemittPayeeAcct(ISinglePostingRequest request, out string message);
        ISinglePostingResponse SetupStandingOrder(ISinglePostingRequest request, out string message);
        ISinglePostingResponse ModifyStandingOrder(ISinglePostingRequest request, out string message);
        ISinglePostingResponse CancelStandingOrder(ISinglePostingRequest request, out string message);
        ISinglePostingResponse SetupSEPAStandingOrder(ISinglePostingRequest request, out string message);
        ISinglePostingResponse ModifySEPAStandingOrder(ISinglePostingRequest request, out string message);
        ISinglePostingResponse CancelSEPAStandingOrder(ISinglePostingRequest request, out string message);
        /// <summary>
        /// Postdated orders come in Submit, Modify and Cancel triples, separately for the older and
        /// the SEPA format.
        /// </summary>
        ISinglePostingResponse SubmitPostdatedSingRemitt(ISinglePostingRequest request, out string message);
        ISinglePostingResponse ModifyPostdatedSingRemitt(ISinglePostingRequest request, out string message);
        ISinglePostingResponse CancelPostdatedSingRemitt(ISinglePostingRequest request, out string message);
        ISinglePostingResponse SubmitPostdatedSepaSingleRemitt(ISinglePostingRequest request, out string message);
        ISinglePostingResponse ModifyPostdatedSEPASingRemitt(ISinglePostingRequest request, out string message);
        ISinglePostingResponse CancelPostdatedSEPASingRemitt(ISinglePostingRequest request, out string message);
        ISinglePostingResponse SepaPostdatedSingleDirDeb(ISinglePostingRequest request, out string message);
        ISinglePostingResponse CancelPostdatedSEPASingDirDeb(ISinglePostingRequest request, out string message);
        ISinglePostingResponse CancelPostdatedSEPAB2BSingDirDeb(ISinglePostingRequest request, out string message);
        /// <summary>
        /// Takes the same request as the single orders but answers with the general
        /// IBaseResponseNew.
        /// </summary>
        IBaseResponseNew SubmitSEPADirDebReject(ISinglePostingRequest request, out string message);

        #endregion

        #region Sammelaufträge

        /// <summary>
        /// Bulk orders take an IMultiTransactionsRequest from CreateMultiTransactionRequest, and so
        /// do their cancel calls.
        /// </summary>
        IMultiTransactionsResponse MultiRemitt(IMultiTransactionsRequest request, out string message);
        IMultiTransactionsResponse SEPAMultiRemitt(IMultiTransactionsRequest request, out string message);
        IMultiTransactionsResponse SubmitPostdatedSEPAMultiRemitt(IMultiTransactionsRequest request, out string message);
        IMultiTransactionsResponse CancelPostdatedSEPAMultiRemitt(IMultiTransactionsRequest request, out string message);
        IMultiTransactionsResponse SubmitPostdatedSEPAMultiDirDeb(IMultiTransactionsRequest request, out string message);
        IMultiTransactionsResponse CancelPostdatedSEPAMultiDirDeb(IMultiTransactionsRequest request, out string message);
        IMultiTransactionsResponse CancelPostdatedSEPAB2BMultiDirDeb(IMultiTransactionsRequest request, out string message);

        #endregion

        #region Abfragen

        /// <summary>
        /// Each Outstanding query lists the pending orders of one Submit/Modify/Cancel family
        /// above; in the MeinGeld-built response they appear as an IPosting array (EntryList).
        /// </summary>
        IOutstandingOrdersResponse AllStandingOrders(IOutstandingOrdersRequest request, out string message);
        IOutstandingOrdersResponse AllSEPAStandingOrders(IOutstandingOrdersRequest request, out string message);
        IOutstandingOrdersResponse OutstandingPostdatedSingRemitt(IOutstandingOrdersRequest request, out string message);
        IOutstandingOrdersResponse OutstandingPostdatedSepaSingRemitt(IOutstandingOrdersRequest request, out string message);
        IOutstandingOrdersResponse OutstandingPostdatedSEPASingDirDeb(IOutstandingOrdersRequest request, out string message);
        IOutstandingOrdersResponse OutstandingPostdatedSEPAB2BSingDirDeb(IOutstandingOrdersRequest request, out string message);
        IOutstandingOrdersResponse OutstandingPostdatedSEPAMultiDirDeb(IOutstandingOrdersRequest request, out string message);
        IOutstandingOrdersResponse OutstandingPostdatedSEPAB2BMultiDirDeb(IOutstandingOrdersRequest request, out string message);
        IOutstandingOrdersResponse OutstandingPostdatedSEPAMultiRemitt(IOutstandingOrdersRequest request, out string message);
        IPortfListResponse PortfList(IPortfListRequest request, out string message);
        IAccountBalanceResponse AccountBalance(IAccountBalanceRequest request, out string message);
        IAccountMovementsResponse AccountMovements(IAccountMovementsRequest request, out string message);
        /// <summary>
        /// Here the out value is named helpFileId; the response type is plural, and its
        /// MeinGeld-built form holds a sequence of statements.
        /// </summary>
        IAcctStatementResponses AcctStatement(IAcctStatementRequest request, out string helpFileId);
        IExistentPayeeAcctResponse ExistentPayeeAcct(IExistentPayeeAcctRequest request, out string message);
        IContactSetupGuideResponse ContactSetupGuide(IContactSetupGuideRequest request, out string message);
        IBaseResponseNew CustMsg(ICustMsgRequest request, out string message);
        ILoadPrepaidCellPhoneResponse PrepaidLoad(ILoadPrepaidCellPhoneRequest request, out string message);
        IGetSecurityPricesResponse GetSecurityPrices(IGetSecurityPricesRequest request, out string message);
        /// <summary>
        /// Answers with the same response type as GetSecurityPrices.
        /// </summary>
        IGetSecurityPricesResponse GetExchangeRates(IGetExchangeRatesRequest request, out string message);

        #endregion

        #region Kontakte, Parameter, Chipkarte

        IGeldkarteContent GetContentGeldkarte();
        void ChipcardReaderSetup();
        void ResetSecurityStore();
        /// <summary>
        /// Derives IBAN and BIC from a bank code and account number.
        /// </summary>
        IIbanBicResult RetrieveIbanAndBic(string blz, string kontonummer);
        /// <summary>
        /// Rebuilds a contact from its blob text, the form in which IAccount.ContactBLOB holds it;
        /// EqualContactContent then compares two contacts by content.
        /// </summary>
        IContact GetContactByBlob(string blob);
        bool EqualContactContent(IContact contact1, IContact contact2);
        /// <summary>
        /// transactionType is a string name; both calls depend on the given account.
        /// </summary>
        bool TransactionAvailable(IAccount account, string transactionType);
        string GetTransactionParameter(IAccount account, string transactionType, string parameterName);
        /// <summary>
        /// Both TAN calls need the contact together with the account.
        /// </summary>
        IEnumerable<ITanMethod> GetAvailableTanMethodsExt(IContact contact, IAccount account);
        string GetActiveTanMethod(IContact contact, IAccount account);

        #endregion

        #region Einrichtung des Kerns

        /// <summary>
        /// Setup calls act on the one shared adapter, so a setting made here is seen by every
        /// caller.
        /// </summary>
        void SetLogPath(string path);
        void EnableLog();
        /// <summary>
        /// Three overloads accept a bool, int or string value under the same feature name.
        /// </summary>
        void SetFeature(string name, bool value);
        void SetFeature(string name, int value);
        void SetFeature(string name, string value);
        void SetProperties(string name, string value);
        void UnRegisterCallback();
        /// <summary>
        /// RegisterCallback takes an ILTCallback; UnRegisterCallback takes no argument.
        /// </summary>
        void RegisterCallback(ILTCallback callback);
        void SetStickPath(string path);
        void InitContactStore();

        /// <summary>
        /// Handlers attached here stay on the shared adapter for the rest of the program until they
        /// are removed.
        /// </summary>
        event LoadTechDBHandler LoadTechDB;
        event ProxyAuthentificationHandler ProxyAuthentification;

        #endregion
    }
}
