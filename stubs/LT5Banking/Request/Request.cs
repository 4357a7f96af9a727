// Stand-in for the LT5 banking kernel (LETS-Trade 5), namespace LT5Banking.Request: the requests the program
// fills and hands to the kernel. Only the members the program uses.
using System;
using LT5Banking.Interface;

namespace LT5Banking.Request
{
    /// <summary>Gemeinsame Angaben jeder Anfrage an eine Bank.</summary>
    public interface IBankRequest : IDisposable
    {
        IAccount Account { get; set; }
        bool HoldConnection { get; set; }
        IDialogParameters DialogParameters { get; set; }
    }

    /// <summary>Einzelauftrag (Überweisung, Dauer-, Terminauftrag, Lastschrift).</summary>
    public interface ISinglePostingRequest : IBankRequest
    {
        string SecurityFunction { get; set; }
        DateTime ScheduledDate { get; set; }
        IPosting Posting { get; set; }
        bool VerifySchema { get; set; }
    }

    /// <summary>Sammelauftrag.</summary>
    public interface IMultiTransactionsRequest : IBankRequest
    {
        string SecurityFunction { get; set; }
        DateTime ScheduledDate { get; set; }
        DateTime SubmissionDate { get; set; }
        int NumberOfOrders { get; set; }
        string OrderId { get; set; }
        IAmount SumAmount { get; set; }
        IPosting[] Postings { get; set; }
        bool BatchBooking { get; set; }
        bool SingleBookingDesired { get; set; }
        bool B2B { get; set; }
        bool Cor1 { get; set; }
        string DirDebType { get; set; }
    }

    /// <summary>Bestandsabfrage von Dauer-, Termin- und Sammelaufträgen.</summary>
    public interface IOutstandingOrdersRequest : IBankRequest
    {
    }

    /// <summary>Depotaufstellung.</summary>
    public interface IPortfListRequest : IBankRequest
    {
    }

    /// <summary>Saldenabfrage.</summary>
    public interface IAccountBalanceRequest : IBankRequest
    {
    }

    /// <summary>Umsatzabfrage ab einem Aufsetzpunkt.</summary>
    public interface IAccountMovementsRequest : IBankRequest
    {
        string StartingPoint { get; set; }
    }

    /// <summary>Elektronischer Kontoauszug.</summary>
    public interface IAcctStatementRequest : IBankRequest
    {
        int Format { get; set; }
        int AcctStatementNo { get; set; }
        int Year { get; set; }
        bool ConvertBinaryData { get; set; }
    }

    /// <summary>Bankseitig hinterlegte Empfängerkonten.</summary>
    public interface IExistentPayeeAcctRequest : IBankRequest
    {
    }

    /// <summary>Kundenmitteilung an die Bank.</summary>
    public interface ICustMsgRequest : IBankRequest
    {
        string SecurityFunction { get; set; }
        string CustomerMessageText { get; set; }
    }

    /// <summary>Aufladung einer Prepaid-Mobilfunkkarte.</summary>
    public interface ILoadPrepaidCellPhoneRequest : IBankRequest
    {
        IAmount Betrag { get; set; }
        string Mobilfunknummer { get; set; }
        int Mobilfunkprovider { get; set; }
    }

    /// <summary>Kursabfrage beim Kursdienst: Wertpapiere nach ISIN oder WKN.</summary>
    public interface IGetSecurityPricesRequest : IDisposable
    {
        string[] Securities { get; set; }
    }

    /// <summary>Devisenkursabfrage beim Kursdienst: Kurse der Währungen (Kürzel) je Einheit der Basiswährung.</summary>
    public interface IGetExchangeRatesRequest : IDisposable
    {
        string BaseCurrency { get; set; }
        string[] Currencies { get; set; }
    }

    /// <summary>Einrichtung eines Bankkontakts in Feld- und Schaltflächenrunden.</summary>
    public interface IContactSetupGuideRequest : IDisposable
    {
        string BankCode { get; set; }
        IAccountType AccountType { get; set; }
        string CountryCode { get; set; }
        string Language { get; set; }
        bool OfflineAvailable { get; set; }
        bool HoldConnection { get; set; }
        ICustomDictionary AvailableContacts { get; set; }
        ICustomDictionary FieldValues { get; set; }
        string ContactBlob { get; set; }
        string ContactSetupData { get; set; }
        string ButtonId { get; set; }
    }
}
