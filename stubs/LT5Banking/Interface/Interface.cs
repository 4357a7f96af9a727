// Stand-in for the LT5 banking kernel (LETS-Trade 5), namespace LT5Banking.Interface: the kernel's data objects
// (account, contact, posting, amount, balance, portfolio entry ...). Only the members the program uses.
using System;
using System.Collections.Generic;

namespace LT5Banking.Interface
{
    /// <summary>Ein Bankkonto, wie es der Kern kennt und in Aufträgen mitgegeben wird.</summary>
    public interface IAccount : IDisposable
    {
        IAccessType AccessType { get; set; }
        string AccountHolder1 { get; set; }
        string AccountHolder2 { get; set; }
        string AccountNumber { get; set; }
        IAccountType AccountType { get; set; }
        string BankCode { get; set; }
        string BIC { get; set; }
        string IBAN { get; set; }
        string ContactId { get; set; }
        string ContactBLOB { get; set; }
        string CountryCode { get; set; }
        string Currency { get; set; }
        string ProductName { get; set; }
        string ProgramAccountName { get; set; }
        string SubAccountCharacteristic { get; set; }
        string Additional { get; set; }
    }

    /// <summary>Zugangsart (PIN/TAN, HBCI-Chipkarte, Schlüsseldatei ...).</summary>
    public interface IAccessType
    {
        int ID { get; }
        bool IsChipDisk { get; }
    }

    /// <summary>Kontoart des Kerns.</summary>
    public interface IAccountType
    {
        int ID { get; }
    }

    /// <summary>Bankkontakt: Zugang eines Anwenders zu einer Bank, mit seinen Konten.</summary>
    public interface IContact : IDisposable
    {
        string ContactId { get; }
        string Blob { get; }
        string CID { get; }
        string Displayname { get; }
        string SecurityDescription { get; }
        IAccessType AccessType { get; }
        IAccountList Accounts { get; }
    }

    /// <summary>Konten eines Kontakts.</summary>
    public interface IAccountList
    {
        int Count { get; }
        IAccount this[int index] { get; }
    }

    /// <summary>Zustand eines offenen Bankdialogs, der über mehrere Aufträge gehalten wird.</summary>
    public interface IDialogParameters
    {
    }

    /// <summary>Betrag mit Währung.</summary>
    public interface IAmount
    {
        string Currency { get; set; }
        decimal Value { get; set; }
    }

    /// <summary>Saldo: Betrag und Zeitpunkt.</summary>
    public interface IBalance
    {
        IAmount Amount { get; set; }
        DateTime Timestamp { get; set; }
    }

    /// <summary>Ein Zahlungsauftrag (Überweisung, Lastschrift, Dauer- oder Terminauftrag).</summary>
    public interface IPosting
    {
        IAmount Amount { get; set; }
        IAmount SumAmount { get; set; }
        IAccount PayeeAccount { get; set; }
        string Purpose { get; set; }
        string[] PurposeLines { get; set; }
        string PurposeCode { get; set; }
        string TextKey { get; set; }
        string TextKeySublement { get; set; }
        string EndToEndId { get; set; }
        string OrderId { get; set; }
        string IdentificationCode { get; set; }
        string PayeeID { get; set; }
        string MandateId { get; set; }
        DateTime MandateDate { get; set; }
        string CreditorId { get; set; }
        string DirDebType { get; set; }
        bool B2B { get; set; }
        bool Cor1 { get; set; }
        DateTime FirstExecutionDate { get; set; }
        DateTime LastScheduledDate { get; set; }
        DateTime ExecutionDate { get; set; }
        int ExecutionDay { get; set; }
        int PeriodLen { get; set; }
        string TimeUnit { get; set; }
        DateTime Booking_Date { get; set; }
        DateTime Booking_Time { get; set; }
        string SEPAPainInformation { get; set; }
        bool CanChange { get; set; }
        bool CanDelete { get; set; }
        int NumberOfOrders { get; set; }
        DateTime SubmissionDate { get; set; }
    }

    /// <summary>Eine Umsatzbuchung des Kerns.</summary>
    public interface IBooking
    {
        string Action { get; }
        string AccountNumber { get; }
        string BankCode { get; }
        DateTime ValidityDate { get; }
        DateTime EntryDate { get; }
        string BusinessTransactionCode { get; }
        string BusinessTransactionText { get; }
        IAmount Amount { get; }
        DateTime? Grenztag { get; }
        string Purpose { get; }
        string Name { get; }
        string BookingIdentifier { get; }
        string TextKeySupplement { get; }
        string EndToEndID { get; }
        string MandateReference { get; }
        string CreditorID { get; }
    }

    /// <summary>Ein Bestandsposten eines Depots.</summary>
    public interface IPortfListEntry
    {
        string ISIN { get; set; }
        string WKN { get; set; }
        string IdentificationOfSecurities { get; set; }
        decimal SecuritiesQuantity { get; set; }
        DateTime DateOfPrice { get; set; }
        decimal ExchangeRate { get; set; }
        string ExchangeFirstCurrency { get; set; }
        string ExchangeSecondCurrency { get; set; }
        IBalance PricePerUnit { get; set; }
        IBalance Value { get; set; }
    }

    /// <summary>Eintrag der Liste elektronischer Kontoauszüge.</summary>
    public interface IAcctStatementListItem
    {
        int AcctStatementNo { get; }
        int Year { get; }
    }

    /// <summary>Mitteilung der Bank.</summary>
    public interface IBankInfo
    {
        string Subject { get; }
        string Message { get; }
        DateTime InfoDate { get; }
        DateTime Valid { get; }
    }

    /// <summary>Ein TAN-Verfahren eines Kontakts.</summary>
    public interface ITanMethod
    {
        string Display { get; }
        string ID { get; }
        string Medium { get; }
    }

    /// <summary>Schlüssel-Wert-Liste für Anfragen.</summary>
    public interface ICustomDictionary : IEnumerable<KeyValuePair<string, string>>
    {
        void Add(string key, string value);
    }

    /// <summary>Ergebnis der IBAN/BIC-Ermittlung aus BLZ und Kontonummer.</summary>
    public interface IIbanBicResult : IDisposable
    {
        bool Success { get; }
        string IBAN { get; }
        string BIC { get; }
    }
}
