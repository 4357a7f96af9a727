// Stand-in for the LT5 banking kernel (LETS-Trade 5): the kernel's implementations of its data, request and
// response interfaces (LT5Banking.Interface/.Request/.Response), as the kernel hands them to the program.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LT5Banking.Callback;
using LT5Banking.Interface;
using LT5Banking.Request;
using LT5Banking.Response;

namespace LT5Banking
{
    #region Stammdaten

    /// <summary>Konto des Kerns.</summary>
    public class LtAccount : IAccount
    {
        public IAccessType AccessType { get; set; }
        public string AccountHolder1 { get; set; }
        public string AccountHolder2 { get; set; }
        public string AccountNumber { get; set; }
        public IAccountType AccountType { get; set; }
        public string BankCode { get; set; }
        public string BIC { get; set; }
        public string IBAN { get; set; }
        public string ContactId { get; set; }
        public string ContactBLOB { get; set; }
        public string CountryCode { get; set; }
        public string Currency { get; set; }
        public string ProductName { get; set; }
        public string ProgramAccountName { get; set; }
        public string SubAccountCharacteristic { get; set; }
        public string Additional { get; set; }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Zugangsart des Kerns: 0 offline, 1 PIN/TAN, 2 HBCI-Chipkarte, 3 HBCI-Schlüsseldatei, 4 EBICS, 5 XS2A,
    /// 800 Screen-Scraping. Je ID gibt es genau ein Objekt.
    /// </summary>
    public class LtAccessType : IAccessType
    {
        private static readonly Dictionary<int, LtAccessType> Arten = new Dictionary<int, LtAccessType>();

        private LtAccessType(int id)
        {
            ID = id;
        }

        public int ID { get; }

        public bool IsChipDisk => ID == 2 || ID == 3;

        /// <summary>Zugangsart zur ID.</summary>
        public static LtAccessType Get(int id)
        {
            lock (Arten)
            {
                if (!Arten.TryGetValue(id, out var art))
                {
                    art = new LtAccessType(id);
                    Arten.Add(id, art);
                }
                return art;
            }
        }
    }

    /// <summary>Kontoart des Kerns; je ID gibt es genau ein Objekt, so dass Kontoarten vergleichbar sind.</summary>
    public class LtAccountType : IAccountType
    {
        private static readonly Dictionary<int, LtAccountType> Arten = new Dictionary<int, LtAccountType>();

        private LtAccountType(int id)
        {
            ID = id;
        }

        public int ID { get; }

        /// <summary>Kontoart zur ID.</summary>
        public static LtAccountType Get(int id)
        {
            lock (Arten)
            {
                if (!Arten.TryGetValue(id, out var art))
                {
                    art = new LtAccountType(id);
                    Arten.Add(id, art);
                }
                return art;
            }
        }
    }

    /// <summary>Kontakt des Kerns; der Blob trägt Kontakt-ID, Bankleitzahl und Benutzerkennung.</summary>
    public class LtContact : IContact
    {
        private const string BlobKennung = "LT5";

        public LtContact(KontaktDaten daten, BankStore store)
        {
            ContactId = daten.ContactId;
            Bankleitzahl = daten.Bankleitzahl;
            Benutzerkennung = daten.Benutzerkennung;
            Blob = string.Join(";", BlobKennung, daten.ContactId, daten.Bankleitzahl, daten.Benutzerkennung);
            CID = daten.Benutzerkennung;
            AccessType = LtAccessType.Get(daten.Zugangsart);
            SecurityDescription = daten.Sicherheitsfunktion;
            var bank = store.FindBank(daten.Bankleitzahl);
            Displayname = (bank?.Name ?? daten.Bankleitzahl) + " (" + daten.Benutzerkennung + ")";
            Accounts = new LtAccountList(bank == null
                ? new List<IAccount>()
                : bank.Konten.Where(k => k.Benutzerkennung == daten.Benutzerkennung)
                    .Select(k => (IAccount)LtAdapter.ToAccount(k, bank, this)).ToList());
        }

        public string ContactId { get; }
        public string Blob { get; }
        public string CID { get; }
        public string Displayname { get; }
        public string SecurityDescription { get; }
        public IAccessType AccessType { get; }
        public IAccountList Accounts { get; }

        /// <summary>Bankleitzahl der Bank des Kontakts.</summary>
        public string Bankleitzahl { get; }

        /// <summary>Benutzerkennung des Kunden bei seiner Bank.</summary>
        public string Benutzerkennung { get; }

        /// <summary>Kontaktdaten aus einem Blob (Kontakt-ID, Bankleitzahl, Benutzerkennung); null, wenn er keiner ist.</summary>
        public static KontaktDaten ParseBlob(string blob)
        {
            var teile = (blob ?? string.Empty).Split(';');
            if (teile.Length != 4 || teile[0] != BlobKennung)
            {
                return null;
            }
            return new KontaktDaten { ContactId = teile[1], Bankleitzahl = teile[2], Benutzerkennung = teile[3], Zugangsart = 1 };
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Konten eines Kontakts.</summary>
    public class LtAccountList : IAccountList
    {
        private readonly List<IAccount> _konten;

        public LtAccountList(List<IAccount> konten)
        {
            _konten = konten;
        }

        public int Count => _konten.Count;

        public IAccount this[int index] => _konten[index];
    }

    /// <summary>Offener Bankdialog eines Kontakts: nach erfolgreicher PIN-Prüfung wird die PIN nicht erneut erfragt.</summary>
    public class LtDialogParameters : IDialogParameters
    {
        public string ContactId { get; set; }
    }

    public class LtAmount : IAmount
    {
        public string Currency { get; set; }
        public decimal Value { get; set; }
    }

    public class LtBalance : IBalance
    {
        public IAmount Amount { get; set; }
        public DateTime Timestamp { get; set; }
    }

    public class LtPosting : IPosting
    {
        public IAmount Amount { get; set; }
        public IAmount SumAmount { get; set; }
        public IAccount PayeeAccount { get; set; }
        public string Purpose { get; set; }
        public string[] PurposeLines { get; set; }
        public string PurposeCode { get; set; }
        public string TextKey { get; set; }
        public string TextKeySublement { get; set; }
        public string EndToEndId { get; set; }
        public string OrderId { get; set; }
        public string IdentificationCode { get; set; }
        public string PayeeID { get; set; }
        public string MandateId { get; set; }
        public DateTime MandateDate { get; set; }
        public string CreditorId { get; set; }
        public string DirDebType { get; set; }
        public bool B2B { get; set; }
        public bool Cor1 { get; set; }
        public DateTime FirstExecutionDate { get; set; }
        public DateTime LastScheduledDate { get; set; }
        public DateTime ExecutionDate { get; set; }
        public int ExecutionDay { get; set; }
        public int PeriodLen { get; set; }
        public string TimeUnit { get; set; }
        public DateTime Booking_Date { get; set; }
        public DateTime Booking_Time { get; set; }
        public string SEPAPainInformation { get; set; }
        public bool CanChange { get; set; }
        public bool CanDelete { get; set; }
        public int NumberOfOrders { get; set; }
        public DateTime SubmissionDate { get; set; }
    }

    /// <summary>Umsatzbuchung des Kerns mit ihrer Kennung (Aufsetzpunkt und Inhaltsprüfwert).</summary>
    public class LtBooking : IBooking
    {
        public string Action { get; set; }
        public string AccountNumber { get; set; }
        public string BankCode { get; set; }
        public DateTime ValidityDate { get; set; }
        public DateTime EntryDate { get; set; }
        public string BusinessTransactionCode { get; set; }
        public string BusinessTransactionText { get; set; }
        public IAmount Amount { get; set; }
        public DateTime? Grenztag { get; set; }
        public string Purpose { get; set; }
        public string Name { get; set; }
        public string BookingIdentifier { get; set; }
        public string TextKeySupplement { get; set; }
        public string EndToEndID { get; set; }
        public string MandateReference { get; set; }
        public string CreditorID { get; set; }
    }

    public class LtPortfListEntry : IPortfListEntry
    {
        public string ISIN { get; set; }
        public string WKN { get; set; }
        public string IdentificationOfSecurities { get; set; }
        public decimal SecuritiesQuantity { get; set; }
        public DateTime DateOfPrice { get; set; }
        public decimal ExchangeRate { get; set; }
        public string ExchangeFirstCurrency { get; set; }
        public string ExchangeSecondCurrency { get; set; }
        public IBalance PricePerUnit { get; set; }
        public IBalance Value { get; set; }
    }

    public class LtBankInfo : IBankInfo
    {
        public string Subject { get; set; }
        public string Message { get; set; }
        public DateTime InfoDate { get; set; }
        public DateTime Valid { get; set; }
    }

    public class LtTanMethod : ITanMethod
    {
        public string Display { get; set; }
        public string ID { get; set; }
        public string Medium { get; set; }
    }

    public class LtCustomDictionary : ICustomDictionary
    {
        private readonly List<KeyValuePair<string, string>> _eintraege = new List<KeyValuePair<string, string>>();

        public void Add(string key, string value)
        {
            _eintraege.Add(new KeyValuePair<string, string>(key, value));
        }

        /// <summary>Wert zum Schlüssel oder null.</summary>
        public string Get(string key)
        {
            return _eintraege.FirstOrDefault(e => e.Key == key).Value;
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return _eintraege.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class LtIbanBicResult : IIbanBicResult
    {
        public bool Success { get; set; }
        public string IBAN { get; set; }
        public string BIC { get; set; }

        public void Dispose()
        {
        }
    }

    #endregion

    #region Abfragen an den Anwender

    /// <summary>PIN-Abfrage des Kerns.</summary>
    public class LtQueryPinArgs : IQueryPinArgs
    {
        public IAccount Account { get; set; }
        public IContact Contact { get; set; }
        public string Pin { get; set; }
        public bool Aborted { get; set; }
    }

    /// <summary>TAN-Abfrage des Kerns.</summary>
    public class LtQueryTanArgs : IQueryTanArgs
    {
        public IAccount Account { get; set; }
        public IContact Contact { get; set; }
        public string ChallengeText { get; set; }
        public string TanListNumber { get; set; }
        public string PhotoTanMimeType { get; set; }
        public string TwoStepName { get; set; }
        public string TwoStepId { get; set; }
        public string StartCode { get; set; }
        public int? OpticalTanVersion { get; set; }
        public string Bde1 { get; set; }
        public string Bde2 { get; set; }
        public string Bde3 { get; set; }
        public string AdditionalInfo { get; set; }
        public object AdditionalData { get; set; }
        public byte[] PhotoTanData { get; set; }
        public string OptTanCode { get; set; }
        public bool Aborted { get; set; }
        public string Tan { get; set; }
        public string WarningText { get; set; }
        public int VersionOpticalTan { get; set; }

        public void Dispose()
        {
        }
    }

    #endregion

    #region Anfragen und Antworten

    /// <summary>Anfrage an den Kern; eine Klasse für alle Geschäftsvorfälle.</summary>
    public class LtRequest : ISinglePostingRequest, IMultiTransactionsRequest, IOutstandingOrdersRequest, IPortfListRequest,
        IAccountBalanceRequest, IAccountMovementsRequest, IAcctStatementRequest, IExistentPayeeAcctRequest, ICustMsgRequest,
        ILoadPrepaidCellPhoneRequest, IGetSecurityPricesRequest, IGetExchangeRatesRequest
    {
        public IAccount Account { get; set; }
        public bool HoldConnection { get; set; }
        public IDialogParameters DialogParameters { get; set; }
        public string SecurityFunction { get; set; }
        public DateTime ScheduledDate { get; set; }
        public IPosting Posting { get; set; }
        public bool VerifySchema { get; set; }
        public DateTime SubmissionDate { get; set; }
        public int NumberOfOrders { get; set; }
        public string OrderId { get; set; }
        public IAmount SumAmount { get; set; }
        public IPosting[] Postings { get; set; }
        public bool BatchBooking { get; set; }
        public bool SingleBookingDesired { get; set; }
        public bool B2B { get; set; }
        public bool Cor1 { get; set; }
        public string DirDebType { get; set; }
        public string StartingPoint { get; set; }
        public int Format { get; set; }
        public int AcctStatementNo { get; set; }
        public int Year { get; set; }
        public bool ConvertBinaryData { get; set; }
        public string CustomerMessageText { get; set; }
        public IAmount Betrag { get; set; }
        public string Mobilfunknummer { get; set; }
        public int Mobilfunkprovider { get; set; }
        public string[] Securities { get; set; }
        public string BaseCurrency { get; set; }
        public string[] Currencies { get; set; }

        public void Dispose()
        {
        }
    }

    /// <summary>Anfrage der Kontakteinrichtung.</summary>
    public class LtContactSetupGuideRequest : IContactSetupGuideRequest
    {
        public string BankCode { get; set; }
        public IAccountType AccountType { get; set; }
        public string CountryCode { get; set; }
        public string Language { get; set; }
        public bool OfflineAvailable { get; set; }
        public bool HoldConnection { get; set; }
        public ICustomDictionary AvailableContacts { get; set; }
        public ICustomDictionary FieldValues { get; set; }
        public string ContactBlob { get; set; }
        public string ContactSetupData { get; set; }
        public string ButtonId { get; set; }

        public void Dispose()
        {
        }
    }

    /// <summary>Antwort des Kerns; eine Klasse für alle Geschäftsvorfälle.</summary>
    public class LtResponse : ISinglePostingInstantResponse, IMultiTransactionsResponse, IBaseResponseNew, IOutstandingOrdersResponse,
        IPortfListResponse, IAccountBalanceResponse, IAccountMovementsResponse, IAcctStatementResponses, IExistentPayeeAcctResponse,
        IContactSetupGuideResponse, ILoadPrepaidCellPhoneResponse, IGetSecurityPricesResponse
    {
        public int TransactionResult { get; set; }
        public string Message { get; set; }
        public string ContactBlob { get; set; }
        public string PreviousContactId { get; set; }
        public bool ContactChanged { get; set; }
        public IDialogParameters DialogParameters { get; set; }
        public string OrderId { get; set; }
        public SepaOrderStatus OrderStatus { get; set; }
        public SepaCancellationCode CancellationCode { get; set; }
        public IPosting[] EntryList { get; set; }
        public IBankInfo[] InfoList { get; set; }
        public DateTime StatementPeriod { get; set; }
        public IBalance FinalAmount { get; set; }
        public IPortfListEntry[] StatementEntries { get; set; }
        public IBalance CurrentValutaBalance { get; set; }
        public IBalance NonBookedBalance { get; set; }
        public decimal? OverdraftLimit { get; set; }
        public IBooking[] BookedTransactions { get; set; }
        public IBooking[] NonBookedTransactions { get; set; }
        public IBalance OpeningBalance { get; set; }
        public IBalance ClosingBalance { get; set; }
        public string NewStartingPoint { get; set; }
        public IEnumerable<IAcctStatement> Statement { get; set; }
        public IPayeeAcct[] Accounts { get; set; }
        public string Step { get; set; }
        public string ContactSetupData { get; set; }
        public IContact Contact { get; set; }
        public ISetupButton[] Buttons { get; set; }
        public ISetupField[] Fields { get; set; }
        public IPortfListEntry[] Items { get; set; }

        public void Dispose()
        {
        }
    }

    public class LtAcctStatement : IAcctStatement
    {
        public string BinaryData { get; set; }
        public string Format { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int? StatementNumber { get; set; }
    }

    public class LtPayeeAcct : IPayeeAcct
    {
        public string BIC { get; set; }
        public string IBAN { get; set; }
        public string Name { get; set; }
        public string NationalAccountNumber { get; set; }
        public string NationalBankCode { get; set; }
        public string ProductName { get; set; }
    }

    public class LtSetupButton : ISetupButton
    {
        public string Id { get; set; }
        public string Text { get; set; }
    }

    public class LtSetupField : ISetupField
    {
        public string Id { get; set; }
        public string Label { get; set; }
        public string Value { get; set; }
        public bool IsPassword { get; set; }
    }

    /// <summary>Inhalt der Geldkarte; ohne Kartenleser meldet der Kern, dass keine Karte eingelegt ist.</summary>
    public class LtGeldkarteContent : IGeldkarteContent
    {
        public string Message { get; set; }
        public string BankCode { get; set; }
        public string CardNumber { get; set; }
        public decimal Balance { get; set; }
        public string CardType { get; set; }
        public DateTime ExpiryDate { get; set; }
        public decimal MaxAmount { get; set; }
        public decimal MaxTransactionAmount { get; set; }
        public string PurseAccountID { get; set; }
        public IGKTransaction[] GKTransactions { get; set; }

        public void Dispose()
        {
        }
    }

    #endregion
}
