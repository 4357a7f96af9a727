// Stand-in for the LT5 banking kernel (LETS-Trade 5), namespace LT5Banking.Response: the kernel's answers.
// TransactionResult: 0 ok, 1 technical error, 2 cancelled by the user, 3 warning. Only the members the
// program uses.
using System;
using System.Collections.Generic;
using LT5Banking.Interface;

namespace LT5Banking.Response
{
    /// <summary>Ergebniscodes des Kerns (<c>TransactionResult</c> der Antworten).</summary>
    public enum TransactionResult
    {
        Ok = 0,
        TechnicalError = 1,
        Canceled = 2,
        Warning = 3
    }

    /// <summary>Gemeinsame Antwort jedes Auftrags.</summary>
    public interface IBaseResponse : IDisposable
    {
        int TransactionResult { get; set; }
        string Message { get; set; }
        string ContactBlob { get; }
        string PreviousContactId { get; }
        bool ContactChanged { get; }
        IDialogParameters DialogParameters { get; }
    }

    /// <summary>Antwort mit Dialogzustand (neuere Geschäftsvorfälle).</summary>
    public interface IBaseResponseNew : IBaseResponse
    {
    }

    /// <summary>Antwort auf einen Einzelauftrag.</summary>
    public interface ISinglePostingResponse : IBaseResponse
    {
        string OrderId { get; }
    }

    /// <summary>Status einer SEPA-Echtzeitüberweisung.</summary>
    public enum SepaOrderStatus
    {
        InScheduling,
        RejectedByFirstClearingCenter,
        InProgress,
        TransactionProcessed,
        RTransactionInit,
        FailedOrder,
        ExecutedOrder,
        RejectedByPayersBanksPSP,
        RejectedByPayeesBanksPSP
    }

    /// <summary>Storno-Kennzeichen einer SEPA-Echtzeitüberweisung.</summary>
    public enum SepaCancellationCode
    {
        Empty,
        OrderCanceled,
        OrderRevoked,
        OrderDeleted,
        OrderRecalled
    }

    /// <summary>Antwort auf eine SEPA-Echtzeitüberweisung.</summary>
    public interface ISinglePostingInstantResponse : ISinglePostingResponse
    {
        SepaOrderStatus OrderStatus { get; }
        SepaCancellationCode CancellationCode { get; }
    }

    /// <summary>Antwort auf einen Sammelauftrag.</summary>
    public interface IMultiTransactionsResponse : IBaseResponse
    {
    }

    /// <summary>Bestand an Dauer-, Termin- und Sammelaufträgen, mit Bankmitteilungen.</summary>
    public interface IOutstandingOrdersResponse : IBaseResponse
    {
        IPosting[] EntryList { get; }
        IBankInfo[] InfoList { get; }
    }

    /// <summary>Depotaufstellung.</summary>
    public interface IPortfListResponse : IBaseResponse
    {
        DateTime StatementPeriod { get; }
        IBalance FinalAmount { get; }
        IPortfListEntry[] StatementEntries { get; }
    }

    /// <summary>Saldo eines Kontos.</summary>
    public interface IAccountBalanceResponse : IBaseResponse
    {
        IBalance CurrentValutaBalance { get; }
        IBalance NonBookedBalance { get; }
        decimal? OverdraftLimit { get; }
        IBankInfo[] InfoList { get; }
    }

    /// <summary>Umsätze eines Kontos seit dem Aufsetzpunkt.</summary>
    public interface IAccountMovementsResponse : IBaseResponse
    {
        IBooking[] BookedTransactions { get; }
        IBooking[] NonBookedTransactions { get; }
        IBalance OpeningBalance { get; }
        IBalance ClosingBalance { get; }
        string NewStartingPoint { get; }
        IBankInfo[] InfoList { get; }
    }

    /// <summary>Ein elektronischer Kontoauszug.</summary>
    public interface IAcctStatement
    {
        string BinaryData { get; }
        string Format { get; }
        DateTime StartDate { get; set; }
        DateTime EndDate { get; set; }
        int? StatementNumber { get; }
    }

    /// <summary>Elektronische Kontoauszüge.</summary>
    public interface IAcctStatementResponses : IBaseResponse
    {
        IEnumerable<IAcctStatement> Statement { get; }
    }

    /// <summary>Ein bankseitig hinterlegtes Empfängerkonto.</summary>
    public interface IPayeeAcct
    {
        string BIC { get; }
        string IBAN { get; }
        string Name { get; }
        string NationalAccountNumber { get; }
        string NationalBankCode { get; }
        string ProductName { get; }
    }

    /// <summary>Bankseitig hinterlegte Empfängerkonten.</summary>
    public interface IExistentPayeeAcctResponse : IBaseResponse
    {
        IPayeeAcct[] Accounts { get; }
    }

    /// <summary>Schaltfläche eines Einrichtungsschritts.</summary>
    public interface ISetupButton
    {
        string Id { get; }
        string Text { get; }
    }

    /// <summary>Eingabefeld eines Einrichtungsschritts.</summary>
    public interface ISetupField
    {
        string Id { get; }
        string Label { get; }
        string Value { get; }
        bool IsPassword { get; }
    }

    /// <summary>Schritt der Kontakteinrichtung.</summary>
    public interface IContactSetupGuideResponse : IBaseResponse
    {
        string Step { get; }
        /// <summary>Stand der Einrichtung, den die nächste Runde in <c>IContactSetupGuideRequest.ContactSetupData</c> zurückgibt.</summary>
        string ContactSetupData { get; }
        IContact Contact { get; }
        ISetupButton[] Buttons { get; }
        ISetupField[] Fields { get; }
    }

    /// <summary>Eine Buchung im Speicher der Geldkarte; TransactionType ist der Code des Kerns.</summary>
    public interface IGKTransaction
    {
        int SequenceNumber { get; }
        int TransactionType { get; }
        decimal Amount { get; }
        decimal NewBalance { get; }
        string PeerCardID { get; }
        DateTime TimeStamp { get; }
    }

    /// <summary>Inhalt der eingelegten Geldkarte.</summary>
    public interface IGeldkarteContent : IDisposable
    {
        string Message { get; }
        string BankCode { get; }
        string CardNumber { get; }
        decimal Balance { get; }
        string CardType { get; }
        DateTime ExpiryDate { get; }
        decimal MaxAmount { get; }
        decimal MaxTransactionAmount { get; }
        string PurseAccountID { get; }
        IGKTransaction[] GKTransactions { get; }
    }

    /// <summary>Antwort auf die Aufladung einer Prepaid-Mobilfunkkarte.</summary>
    public interface ILoadPrepaidCellPhoneResponse : IBaseResponse
    {
    }

    /// <summary>Wertpapierkurse.</summary>
    public interface IGetSecurityPricesResponse : IBaseResponse
    {
        IPortfListEntry[] Items { get; }
    }
}
