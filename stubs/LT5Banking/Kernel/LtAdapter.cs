// Stand-in for the LT5 banking kernel (LETS-Trade 5): the kernel's adapter object with every business transaction
// the program calls, answered by the banks of BankStore (security prices and exchange rates by the price service's
// quotes and rates kept there). The state lives in the file BankStore.Dateiname in the
// kernel's working folder: the folder of SetStickPath (stick edition), otherwise the folder of SetLogPath.
// PIN and TAN are asked through the registered ILTCallback before an order is carried out (a PIN stored in the open
// data vault is used without asking; a held bank dialog asks no PIN again). Results: 0 ok, 1 error, 2 cancelled.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using LT5Banking.Callback;
using LT5Banking.Interface;
using LT5Banking.Request;
using LT5Banking.Response;

namespace LT5Banking
{
    /// <summary>
    /// Adapter des Banking-Kerns.
    /// </summary>
    public class LtAdapter : MarshalByRefObject
    {
        #region Fields

        private readonly Dictionary<string, object> _features = new Dictionary<string, object>();
        private readonly Dictionary<string, string> _properties = new Dictionary<string, string>();
        private readonly Datentresor _tresor = new Datentresor();
        private ILTCallback _callback;
        private string _logPath;
        private string _stickPath;
        private bool _log;

        #endregion

        #region Events

        /// <summary>Der Kern fragt beim Öffnen des Kontaktspeichers den Namen der technischen Datenbank ab.</summary>
        public event LoadTechDBHandler LoadTechDB;

        /// <summary>Der Kern fragt Proxy-Anmeldedaten ab.</summary>
        public event ProxyAuthentificationHandler ProxyAuthentification;

        #endregion

        #region Properties

        /// <summary>Arbeitsordner des Kerns mit dem Zustand der Banken; null vor SetLogPath/SetStickPath.</summary>
        public string Arbeitsordner => _stickPath ?? _logPath;

        #endregion

        #region Einrichtung

        public void SetLogPath(string path)
        {
            _logPath = path;
        }

        public void EnableLog()
        {
            _log = true;
        }

        public void SetFeature(string name, bool value)
        {
            _features[name] = value;
        }

        public void SetFeature(string name, int value)
        {
            _features[name] = value;
        }

        public void SetFeature(string name, string value)
        {
            _features[name] = value;
        }

        public void SetProperties(string name, string value)
        {
            _properties[name] = value;
        }

        public void RegisterCallback(ILTCallback callback)
        {
            _callback = callback;
        }

        public void UnRegisterCallback()
        {
            _callback = null;
        }

        public void SetStickPath(string path)
        {
            _stickPath = path;
        }

        /// <summary>
        /// Öffnet den Kontaktspeicher im Arbeitsordner (legt ihn an, wenn es ihn noch nicht gibt).
        /// </summary>
        public void InitContactStore()
        {
            if (Arbeitsordner == null)
            {
                throw new InvalidOperationException("Der Arbeitsordner des Banking-Kerns ist nicht gesetzt.");
            }
            Directory.CreateDirectory(Arbeitsordner);
            string techDb = null;
            LoadTechDB?.Invoke(out techDb);
            BankStore.Change(Arbeitsordner, s => s);
            Protokoll("InitContactStore", Arbeitsordner + (string.IsNullOrEmpty(techDb) ? string.Empty : " TechDb " + techDb));
        }

        #endregion

        #region Fabriken

        public ISinglePostingRequest CreateSinglePostingRequest() => new LtRequest();

        public IMultiTransactionsRequest CreateMultiTransactionRequest() => new LtRequest();

        public IOutstandingOrdersRequest CreateOutstandingOrdersRequest() => new LtRequest();

        public IPortfListRequest CreatePortfListRequest() => new LtRequest();

        public IAccountBalanceRequest CreateAccountBalanceRequest() => new LtRequest();

        public IAccountMovementsRequest CreateAccountMovementsRequest() => new LtRequest();

        public IAcctStatementRequest CreateAcctStatementRequest() => new LtRequest();

        public IExistentPayeeAcctRequest CreateExistentPayeeAcctRequest() => new LtRequest();

        public ICustMsgRequest CreateCustMsgRequest() => new LtRequest();

        public ILoadPrepaidCellPhoneRequest CreateLoadPrepaidCellPhoneRequest() => new LtRequest();

        public IGetSecurityPricesRequest CreateGetSecurityPricesRequest() => new LtRequest();

        public IGetExchangeRatesRequest CreateGetExchangeRatesRequest() => new LtRequest();

        public IContactSetupGuideRequest CreateContactSetupGuideRequest() => new LtContactSetupGuideRequest();

        public IPosting CreatePosting() => new LtPosting();

        public IAmount CreateAmount() => new LtAmount();

        public IAccount CreateAccount() => new LtAccount();

        public ICustomDictionary CreateCustomDictionary() => new LtCustomDictionary();

        #endregion

        #region Einzelaufträge

        public ISinglePostingResponse SingleRemitt(ISinglePostingRequest request, out string message) => Ueberweisen(request, nameof(SingleRemitt), out message);

        public ISinglePostingResponse SepaSingleRemitt(ISinglePostingRequest request, out string message) => Ueberweisen(request, nameof(SepaSingleRemitt), out message);

        public ISinglePostingInstantResponse SepaSingleRemittInstant(ISinglePostingRequest request, out string xml)
        {
            var response = Ueberweisen(request, nameof(SepaSingleRemittInstant), out xml);
            response.OrderStatus = response.TransactionResult == (int)TransactionResult.Ok ? SepaOrderStatus.ExecutedOrder : SepaOrderStatus.FailedOrder;
            response.CancellationCode = SepaCancellationCode.Empty;
            return response;
        }

        public ISinglePostingResponse EuroSTPPaymt(ISinglePostingRequest request, out string message) => Ueberweisen(request, nameof(EuroSTPPaymt), out message);

        public ISinglePostingResponse Reclassification(ISinglePostingRequest request, out string message) => Ueberweisen(request, nameof(Reclassification), out message);

        public ISinglePostingResponse SEPASingRemittPayeeAcct(ISinglePostingRequest request, out string message) => Ueberweisen(request, nameof(SEPASingRemittPayeeAcct), out message);

        public ISinglePostingResponse SetupStandingOrder(ISinglePostingRequest request, out string message) => AuftragAnlegen(request, nameof(SetupStandingOrder), out message);

        public ISinglePostingResponse SetupSEPAStandingOrder(ISinglePostingRequest request, out string message) => AuftragAnlegen(request, nameof(SetupSEPAStandingOrder), out message);

        public ISinglePostingResponse ModifyStandingOrder(ISinglePostingRequest request, out string message) => AuftragAendern(request, nameof(SetupStandingOrder), out message);

        public ISinglePostingResponse ModifySEPAStandingOrder(ISinglePostingRequest request, out string message) => AuftragAendern(request, nameof(SetupSEPAStandingOrder), out message);

        public ISinglePostingResponse CancelStandingOrder(ISinglePostingRequest request, out string message) => AuftragLoeschen(request, request.Posting?.OrderId, out message, nameof(SetupStandingOrder));

        public ISinglePostingResponse CancelSEPAStandingOrder(ISinglePostingRequest request, out string message) => AuftragLoeschen(request, request.Posting?.OrderId, out message, nameof(SetupSEPAStandingOrder));

        public ISinglePostingResponse SubmitPostdatedSingRemitt(ISinglePostingRequest request, out string message) => AuftragAnlegen(request, nameof(SubmitPostdatedSingRemitt), out message);

        public ISinglePostingResponse SubmitPostdatedSepaSingleRemitt(ISinglePostingRequest request, out string message) => AuftragAnlegen(request, nameof(SubmitPostdatedSepaSingleRemitt), out message);

        public ISinglePostingResponse ModifyPostdatedSingRemitt(ISinglePostingRequest request, out string message) => AuftragAendern(request, nameof(SubmitPostdatedSingRemitt), out message);

        public ISinglePostingResponse ModifyPostdatedSEPASingRemitt(ISinglePostingRequest request, out string message) => AuftragAendern(request, nameof(SubmitPostdatedSepaSingleRemitt), out message);

        public ISinglePostingResponse CancelPostdatedSingRemitt(ISinglePostingRequest request, out string message) => AuftragLoeschen(request, request.Posting?.OrderId, out message, nameof(SubmitPostdatedSingRemitt));

        public ISinglePostingResponse CancelPostdatedSEPASingRemitt(ISinglePostingRequest request, out string message) => AuftragLoeschen(request, request.Posting?.OrderId, out message, nameof(SubmitPostdatedSepaSingleRemitt));

        public ISinglePostingResponse SepaPostdatedSingleDirDeb(ISinglePostingRequest request, out string message)
            => AuftragAnlegen(request, nameof(SepaPostdatedSingleDirDeb) + (request.Posting?.B2B == true ? "B2B" : string.Empty), out message);

        public ISinglePostingResponse CancelPostdatedSEPASingDirDeb(ISinglePostingRequest request, out string message)
            => AuftragLoeschen(request, request.Posting?.OrderId, out message, nameof(SepaPostdatedSingleDirDeb));

        public ISinglePostingResponse CancelPostdatedSEPAB2BSingDirDeb(ISinglePostingRequest request, out string message)
            => AuftragLoeschen(request, request.Posting?.OrderId, out message, nameof(SepaPostdatedSingleDirDeb) + "B2B");

        /// <summary>Widerruf einer Lastschrift: die Bank schreibt den Betrag dem Konto wieder gut.</summary>
        public IBaseResponseNew SubmitSEPADirDebReject(ISinglePostingRequest request, out string message)
        {
            return Ausfuehren(request, nameof(SubmitSEPADirDebReject), true, out message, (store, konto, response) =>
            {
                var posting = request.Posting;
                Buchen(store, konto, posting.Amount.Value, posting.PayeeAccount, Zweck(posting), "Lastschriftrückgabe", posting.EndToEndId, posting.MandateId, posting.CreditorId);
                response.OrderId = store.NextNumber().ToString(CultureInfo.InvariantCulture);
            });
        }

        #endregion

        #region Sammelaufträge

        public IMultiTransactionsResponse MultiRemitt(IMultiTransactionsRequest request, out string message) => Sammelueberweisen(request, nameof(MultiRemitt), out message);

        public IMultiTransactionsResponse SEPAMultiRemitt(IMultiTransactionsRequest request, out string message) => Sammelueberweisen(request, nameof(SEPAMultiRemitt), out message);

        public IMultiTransactionsResponse SubmitPostdatedSEPAMultiRemitt(IMultiTransactionsRequest request, out string message) => SammlerAnlegen(request, nameof(SubmitPostdatedSEPAMultiRemitt), out message);

        public IMultiTransactionsResponse SubmitPostdatedSEPAMultiDirDeb(IMultiTransactionsRequest request, out string message)
            => SammlerAnlegen(request, nameof(SubmitPostdatedSEPAMultiDirDeb) + (request.B2B ? "B2B" : string.Empty), out message);

        public IMultiTransactionsResponse CancelPostdatedSEPAMultiRemitt(IMultiTransactionsRequest request, out string message)
            => AuftragLoeschen(request, request.OrderId, out message, nameof(SubmitPostdatedSEPAMultiRemitt));

        public IMultiTransactionsResponse CancelPostdatedSEPAMultiDirDeb(IMultiTransactionsRequest request, out string message)
            => AuftragLoeschen(request, request.OrderId, out message, nameof(SubmitPostdatedSEPAMultiDirDeb));

        public IMultiTransactionsResponse CancelPostdatedSEPAB2BMultiDirDeb(IMultiTransactionsRequest request, out string message)
            => AuftragLoeschen(request, request.OrderId, out message, nameof(SubmitPostdatedSEPAMultiDirDeb) + "B2B");

        #endregion

        #region Bestandsabfragen

        public IOutstandingOrdersResponse AllStandingOrders(IOutstandingOrdersRequest request, out string message) => Bestand(request, nameof(SetupStandingOrder), out message);

        public IOutstandingOrdersResponse AllSEPAStandingOrders(IOutstandingOrdersRequest request, out string message) => Bestand(request, nameof(SetupSEPAStandingOrder), out message);

        public IOutstandingOrdersResponse OutstandingPostdatedSingRemitt(IOutstandingOrdersRequest request, out string message) => Bestand(request, nameof(SubmitPostdatedSingRemitt), out message);

        public IOutstandingOrdersResponse OutstandingPostdatedSepaSingRemitt(IOutstandingOrdersRequest request, out string message) => Bestand(request, nameof(SubmitPostdatedSepaSingleRemitt), out message);

        public IOutstandingOrdersResponse OutstandingPostdatedSEPASingDirDeb(IOutstandingOrdersRequest request, out string message) => Bestand(request, nameof(SepaPostdatedSingleDirDeb), out message);

        public IOutstandingOrdersResponse OutstandingPostdatedSEPAB2BSingDirDeb(IOutstandingOrdersRequest request, out string message) => Bestand(request, nameof(SepaPostdatedSingleDirDeb) + "B2B", out message);

        public IOutstandingOrdersResponse OutstandingPostdatedSEPAMultiDirDeb(IOutstandingOrdersRequest request, out string message) => Bestand(request, nameof(SubmitPostdatedSEPAMultiDirDeb), out message);

        public IOutstandingOrdersResponse OutstandingPostdatedSEPAB2BMultiDirDeb(IOutstandingOrdersRequest request, out string message) => Bestand(request, nameof(SubmitPostdatedSEPAMultiDirDeb) + "B2B", out message);

        public IOutstandingOrdersResponse OutstandingPostdatedSEPAMultiRemitt(IOutstandingOrdersRequest request, out string message) => Bestand(request, nameof(SubmitPostdatedSEPAMultiRemitt), out message);

        #endregion

        #region Konto- und Depotabfragen

        public IAccountBalanceResponse AccountBalance(IAccountBalanceRequest request, out string message)
        {
            return Ausfuehren(request, nameof(AccountBalance), false, out message, (store, konto, response) =>
            {
                var jetzt = DateTime.Now;
                response.CurrentValutaBalance = Saldo(konto.Saldo, konto.Waehrung, jetzt);
                response.OverdraftLimit = konto.Dispo;
                response.InfoList = new IBankInfo[0];
            });
        }

        /// <summary>
        /// Umsätze seit dem Aufsetzpunkt (laufende Nummer der letzten gelieferten Buchung); der neue Aufsetzpunkt ist
        /// die Nummer der letzten jetzt gelieferten Buchung.
        /// </summary>
        public IAccountMovementsResponse AccountMovements(IAccountMovementsRequest request, out string message)
        {
            return Ausfuehren(request, nameof(AccountMovements), false, out message, (store, konto, response) =>
            {
                long.TryParse(request.StartingPoint, NumberStyles.Integer, CultureInfo.InvariantCulture, out var aufsetzpunkt);
                var neu = konto.Umsaetze.Where(u => u.Nummer > aufsetzpunkt).OrderBy(u => u.Nummer).ToList();
                var bank = store.BankOf(konto);
                response.BookedTransactions = neu.Select(u => (IBooking)ToBooking(u, bank, konto)).ToArray();
                response.NonBookedTransactions = new IBooking[0];
                response.ClosingBalance = Saldo(konto.Saldo, konto.Waehrung, DateTime.Now);
                response.OpeningBalance = Saldo(konto.Saldo - neu.Sum(u => u.Betrag), konto.Waehrung, neu.FirstOrDefault()?.Buchungstag ?? DateTime.Today);
                response.NewStartingPoint = (neu.Count > 0 ? neu.Last().Nummer : aufsetzpunkt).ToString(CultureInfo.InvariantCulture);
                response.InfoList = new IBankInfo[0];
            });
        }

        public IPortfListResponse PortfList(IPortfListRequest request, out string message)
        {
            return Ausfuehren(request, nameof(PortfList), false, out message, (store, konto, response) =>
            {
                response.StatementPeriod = DateTime.Today;
                response.StatementEntries = konto.Depot.Select(p => (IPortfListEntry)new LtPortfListEntry
                {
                    ISIN = p.ISIN,
                    WKN = p.WKN,
                    IdentificationOfSecurities = p.Bezeichnung,
                    SecuritiesQuantity = p.Stueck,
                    DateOfPrice = p.Kursdatum,
                    PricePerUnit = Saldo(p.Kurs, p.Waehrung, p.Kursdatum),
                    Value = Saldo(p.Stueck * p.Kurs, p.Waehrung, p.Kursdatum)
                }).ToArray();
                response.FinalAmount = Saldo(Math.Round(konto.Depot.Sum(p => p.Stueck * p.Kurs / KursJeEuro(store, p.Waehrung).Kurs)
                    * KursJeEuro(store, konto.Waehrung).Kurs, 2), konto.Waehrung, DateTime.Now);
            });
        }

        /// <summary>Elektronischer Kontoauszug im Format 1 (Buchungsliste) über die Umsätze eines Jahres.</summary>
        public IAcctStatementResponses AcctStatement(IAcctStatementRequest request, out string helpFileId)
        {
            return Ausfuehren(request, nameof(AcctStatement), false, out helpFileId, (store, konto, response) =>
            {
                var jahr = request.Year > 0 ? request.Year : DateTime.Today.Year;
                var umsaetze = konto.Umsaetze.Where(u => u.Buchungstag.Year == jahr).OrderBy(u => u.Buchungstag).ToList();
                var text = new StringBuilder();
                foreach (var umsatz in umsaetze)
                {
                    text.AppendLine(string.Format(CultureInfo.GetCultureInfo("de-DE"), "{0:dd.MM.yyyy};{1:dd.MM.yyyy};{2};{3};{4:N2}",
                        umsatz.Buchungstag, umsatz.Valuta, umsatz.Name, umsatz.Verwendungszweck, umsatz.Betrag));
                }
                response.Statement = new IAcctStatement[]
                {
                    new LtAcctStatement
                    {
                        Format = "1",
                        BinaryData = BitConverter.ToString(Encoding.UTF8.GetBytes(text.ToString())).Replace("-", string.Empty),
                        StartDate = umsaetze.FirstOrDefault()?.Buchungstag ?? new DateTime(jahr, 1, 1),
                        EndDate = umsaetze.LastOrDefault()?.Buchungstag ?? DateTime.Today,
                        StatementNumber = request.AcctStatementNo > 0 ? request.AcctStatementNo : 1
                    }
                };
            });
        }

        /// <summary>Bankseitige Empfänger: die Empfängerkonten bisheriger Überweisungen des Kontos.</summary>
        public IExistentPayeeAcctResponse ExistentPayeeAcct(IExistentPayeeAcctRequest request, out string message)
        {
            return Ausfuehren(request, nameof(ExistentPayeeAcct), false, out message, (store, konto, response) =>
            {
                response.Accounts = konto.Umsaetze.Where(u => u.Betrag < 0 && !string.IsNullOrEmpty(u.GegenKontonummer))
                    .GroupBy(u => u.GegenKontonummer)
                    .Select(g => (IPayeeAcct)new LtPayeeAcct
                    {
                        IBAN = g.Key,
                        BIC = g.First().GegenBankleitzahl,
                        Name = g.First().Name,
                        NationalAccountNumber = g.Key.Length == 22 ? g.Key.Substring(12) : string.Empty,
                        NationalBankCode = g.Key.Length == 22 ? g.Key.Substring(4, 8) : string.Empty
                    }).ToArray();
            });
        }

        /// <summary>Kundenmitteilung an die Bank; sie wird bei der Bank abgelegt.</summary>
        public IBaseResponseNew CustMsg(ICustMsgRequest request, out string message)
        {
            return Ausfuehren(request, nameof(CustMsg), true, out message, (store, konto, response) =>
            {
                store.BankOf(konto).Mitteilungen.Add(DateTime.Now.ToString("s", CultureInfo.InvariantCulture) + " " + konto.Kontonummer + ": " + request.CustomerMessageText);
            });
        }

        /// <summary>Aufladung einer Prepaid-Mobilfunkkarte zu Lasten des Kontos.</summary>
        public ILoadPrepaidCellPhoneResponse PrepaidLoad(ILoadPrepaidCellPhoneRequest request, out string message)
        {
            return Ausfuehren(request, nameof(PrepaidLoad), true, out message, (store, konto, response) =>
            {
                var betrag = request.Betrag?.Value ?? 0m;
                Abbuchen(store, konto, betrag, null, "Prepaid-Aufladung " + request.Mobilfunknummer, "Prepaid-Aufladung", null);
            });
        }

        #endregion

        #region Kursdienst

        /// <summary>
        /// Kurse des Kursdienstes für die Wertpapiere der Anfrage (ISIN oder WKN): je Wertpapier der jüngste Kurs der Kursliste
        /// oder eines Depotbestands der Banken. Wertpapiere ohne Kurs fehlen in der Antwort. Der Kursdienst fragt keine PIN.
        /// </summary>
        public IGetSecurityPricesResponse GetSecurityPrices(IGetSecurityPricesRequest request, out string message)
        {
            var response = new LtResponse();
            try
            {
                var store = BankStore.Open(OrdnerOderFehler());
                var kurse = store.Kurse.Concat(store.Banken.SelectMany(b => b.Konten).SelectMany(k => k.Depot)).ToList();
                response.Items = (request.Securities ?? new string[0])
                    .Select(id => kurse.Where(k => !string.IsNullOrEmpty(id) && (k.ISIN == id || k.WKN == id)).OrderByDescending(k => k.Kursdatum).FirstOrDefault())
                    .Where(k => k != null)
                    .Select(k => (IPortfListEntry)new LtPortfListEntry
                    {
                        ISIN = k.ISIN,
                        WKN = k.WKN,
                        IdentificationOfSecurities = k.Bezeichnung,
                        DateOfPrice = k.Kursdatum,
                        PricePerUnit = Saldo(k.Kurs, k.Waehrung, k.Kursdatum)
                    }).ToArray();
                return Ergebnis(response, (int)TransactionResult.Ok, "Es wurden " + response.Items.Length + " Kurse geliefert.", nameof(GetSecurityPrices), out message);
            }
            catch (Exception ex)
            {
                return Ergebnis(response, (int)TransactionResult.TechnicalError, ex.Message, nameof(GetSecurityPrices), out message);
            }
        }

        /// <summary>
        /// Devisenkurse des Kursdienstes: je Währung der Anfrage der jüngste Kurs, umgerechnet auf die Basiswährung (Einheiten
        /// der Währung je Einheit der Basiswährung). Währungen ohne Kurs fehlen in der Antwort.
        /// </summary>
        public IGetSecurityPricesResponse GetExchangeRates(IGetExchangeRatesRequest request, out string message)
        {
            var response = new LtResponse();
            try
            {
                var store = BankStore.Open(OrdnerOderFehler());
                var basis = KursJeEuro(store, request.BaseCurrency ?? "EUR");
                response.Items = (request.Currencies ?? new string[0])
                    .Select(waehrung => new { Waehrung = waehrung, Kurs = KursJeEuro(store, waehrung) })
                    .Where(x => basis != null && x.Kurs != null)
                    .Select(x => (IPortfListEntry)new LtPortfListEntry
                    {
                        ExchangeFirstCurrency = request.BaseCurrency ?? "EUR",
                        ExchangeSecondCurrency = x.Waehrung,
                        ExchangeRate = x.Kurs.Kurs / basis.Kurs,
                        DateOfPrice = x.Kurs.Datum
                    }).ToArray();
                return Ergebnis(response, (int)TransactionResult.Ok, "Es wurden " + response.Items.Length + " Devisenkurse geliefert.", nameof(GetExchangeRates), out message);
            }
            catch (Exception ex)
            {
                return Ergebnis(response, (int)TransactionResult.TechnicalError, ex.Message, nameof(GetExchangeRates), out message);
            }
        }

        /// <summary>Jüngster Devisenkurs einer Währung (Einheiten je Euro; der Euro hat 1); null, wenn es keinen gibt.</summary>
        private static DevisenkursDaten KursJeEuro(BankStore store, string waehrung)
        {
            return string.Equals(waehrung, "EUR", StringComparison.OrdinalIgnoreCase)
                ? new DevisenkursDaten { Waehrung = "EUR", Kurs = 1m, Datum = DateTime.Today }
                : store.Devisenkurse.Where(d => string.Equals(d.Waehrung, waehrung, StringComparison.OrdinalIgnoreCase) && d.Kurs > 0m)
                    .OrderByDescending(d => d.Datum).FirstOrDefault();
        }

        #endregion

        #region Kontakte

        /// <summary>
        /// Kontakteinrichtung in Runden: ohne Eingaben liefert der Kern die Anmeldefelder der Bank, mit Benutzerkennung und
        /// PIN prüft die Bank den Zugang und der Kern legt den Kontakt an (oder nimmt den vorhandenen).
        /// Eine Bank ohne Online-Zugang ergibt den Schritt "OFFLINE".
        /// </summary>
        public IContactSetupGuideResponse ContactSetupGuide(IContactSetupGuideRequest request, out string message)
        {
            var response = new LtResponse();
            var store = BankStore.Open(OrdnerOderFehler());
            var bank = store.FindBank(request.BankCode);
            var felder = request.FieldValues as LtCustomDictionary;
            var benutzerkennung = felder?.Get("Benutzerkennung");
            var pin = felder?.Get("PIN");
            if (bank == null)
            {
                response.TransactionResult = request.OfflineAvailable ? (int)TransactionResult.Ok : (int)TransactionResult.TechnicalError;
                response.Step = "OFFLINE";
                response.Message = "Für die Bankleitzahl " + request.BankCode + " ist kein Online-Zugang verfügbar.";
            }
            else if (request.ButtonId == "CANCEL")
            {
                response.TransactionResult = (int)TransactionResult.Canceled;
                response.Message = "Die Einrichtung wurde abgebrochen.";
            }
            else if (string.IsNullOrEmpty(benutzerkennung))
            {
                response.Step = "LOGIN";
                response.Message = "Anmeldung bei " + bank.Name;
                response.Fields = AnmeldeFelder();
                response.Buttons = new ISetupButton[] { new LtSetupButton { Id = "OK", Text = "Weiter" }, new LtSetupButton { Id = "CANCEL", Text = "Abbrechen" } };
            }
            else if (!bank.Kunden.Any(k => k.Benutzerkennung == benutzerkennung && k.Pin == pin))
            {
                response.TransactionResult = (int)TransactionResult.TechnicalError;
                response.Step = "LOGIN";
                response.Message = "Benutzerkennung oder PIN ist falsch.";
                response.Fields = AnmeldeFelder();
                response.Buttons = new ISetupButton[] { new LtSetupButton { Id = "OK", Text = "Weiter" }, new LtSetupButton { Id = "CANCEL", Text = "Abbrechen" } };
            }
            else
            {
                var kontakt = BankStore.Change(store.Ordner, s =>
                {
                    var daten = s.Kontakte.FirstOrDefault(k => k.Bankleitzahl == bank.Bankleitzahl && k.Benutzerkennung == benutzerkennung);
                    if (daten == null)
                    {
                        daten = new KontaktDaten
                        {
                            ContactId = "K" + s.NextNumber().ToString(CultureInfo.InvariantCulture),
                            Bankleitzahl = bank.Bankleitzahl,
                            Benutzerkennung = benutzerkennung,
                            Zugangsart = 1,
                            Sicherheitsfunktion = TanVerfahren[0].ID
                        };
                        s.Kontakte.Add(daten);
                    }
                    return new LtContact(daten, s);
                });
                response.Step = "FINISHED";
                response.Contact = kontakt;
                response.ContactBlob = kontakt.Blob;
                response.DialogParameters = request.HoldConnection ? new LtDialogParameters { ContactId = kontakt.ContactId } : null;
                response.Message = "Der Bankzugang wurde eingerichtet.";
            }
            // Eine Anmelderunde gibt ihren Stand (Schritt und Bank) mit; die nächste Runde bringt ihn zurück.
            response.ContactSetupData = response.Step == "LOGIN" ? "LOGIN;" + bank.Bankleitzahl : null;
            message = response.Message;
            Protokoll(nameof(ContactSetupGuide), request.BankCode + " " + response.TransactionResult);
            return response;
        }

        public IContact GetContactByBlob(string blob)
        {
            var ausBlob = LtContact.ParseBlob(blob);
            if (ausBlob == null || Arbeitsordner == null)
            {
                return null;
            }
            var store = BankStore.Open(Arbeitsordner);
            return new LtContact(store.Kontakte.FirstOrDefault(k => k.ContactId == ausBlob.ContactId) ?? ausBlob, store);
        }

        public bool EqualContactContent(IContact contact1, IContact contact2)
        {
            var a = contact1 as LtContact;
            var b = contact2 as LtContact;
            return a != null && b != null && a.Bankleitzahl == b.Bankleitzahl && a.Benutzerkennung == b.Benutzerkennung;
        }

        /// <summary>Der Kern hält keine Sicherheitsdaten außerhalb der Bankdialoge; es gibt nichts zurückzusetzen.</summary>
        public void ResetSecurityStore()
        {
            Protokoll(nameof(ResetSecurityStore), string.Empty);
        }

        #endregion

        #region Parameter

        /// <summary>Ein Geschäftsvorfall ist für ein Konto verfügbar, wenn seine Bank das Konto online führt.</summary>
        public bool TransactionAvailable(IAccount account, string transactionType)
        {
            if (account == null || Arbeitsordner == null || (transactionType ?? string.Empty).StartsWith("KeineSperranzeigen", StringComparison.Ordinal))
            {
                return false;
            }
            return BankStore.Open(Arbeitsordner).FindAccount(account.BankCode, account.AccountNumber, account.IBAN) != null;
        }

        /// <summary>Geschäftsvorfallparameter der Banken (Kontoauszugformate, Ausführungstage, Vorlaufzeiten).</summary>
        public string GetTransactionParameter(IAccount account, string transactionType, string parameterName)
        {
            switch (parameterName)
            {
                case "Kontoauszugformate":
                    return "1";
                case "AusfuehrungstageProMonat":
                    return string.Concat(Enumerable.Range(1, 30).Select(t => t.ToString("00", CultureInfo.InvariantCulture)));
                case "MinVorlaufzeit":
                    return "1";
                case "MaxVorlaufzeit":
                    return "360";
                default:
                    return string.Empty;
            }
        }

        public IEnumerable<ITanMethod> GetAvailableTanMethodsExt(IContact contact, IAccount account)
        {
            return TanVerfahren;
        }

        public string GetActiveTanMethod(IContact contact, IAccount account)
        {
            var kontakt = contact as LtContact ?? GetContactByBlob(account?.ContactBLOB) as LtContact;
            return kontakt?.SecurityDescription ?? TanVerfahren[0].ID;
        }

        /// <summary>IBAN (Prüfziffern nach ISO 13616) und BIC der Bank zu Bankleitzahl und Kontonummer.</summary>
        public IIbanBicResult RetrieveIbanAndBic(string blz, string kontonummer)
        {
            var ergebnis = new LtIbanBicResult();
            if (blz == null || kontonummer == null || blz.Length != 8 || kontonummer.Length > 10 || !(blz + kontonummer).All(char.IsDigit))
            {
                return ergebnis;
            }
            var bban = blz + kontonummer.PadLeft(10, '0');
            var pruefziffer = 98 - (int)(BigInteger.Parse(bban + "131400", CultureInfo.InvariantCulture) % 97);
            ergebnis.IBAN = "DE" + pruefziffer.ToString("00", CultureInfo.InvariantCulture) + bban;
            ergebnis.BIC = Arbeitsordner == null ? string.Empty : BankStore.Open(Arbeitsordner).FindBank(blz)?.BIC ?? string.Empty;
            ergebnis.Success = true;
            return ergebnis;
        }

        #endregion

        #region Chipkarte

        /// <summary>Ohne Kartenleser meldet der Kern, dass keine Karte eingelegt ist.</summary>
        public IGeldkarteContent GetContentGeldkarte()
        {
            return new LtGeldkarteContent { Message = "Keine Karte eingelegt", GKTransactions = new IGKTransaction[0] };
        }

        /// <summary>Der Kern findet keinen Kartenleser, den er einrichten könnte.</summary>
        public void ChipcardReaderSetup()
        {
            Protokoll(nameof(ChipcardReaderSetup), "kein Kartenleser gefunden");
        }

        #endregion

        #region Datentresor

        public bool IsOpen() => _tresor.IsOpen();

        public int Open(string file, string pw) => _tresor.Open(file, pw);

        public void Close() => _tresor.Close();

        public void Save() => _tresor.Save();

        public void Generate() => _tresor.Generate();

        public int SaveAs(string file, string pw) => _tresor.SaveAs(file, pw);

        public int ChangePassword(string file, string oldPw, string newPw) => _tresor.ChangePassword(file, oldPw, newPw);

        public bool IsPinAvailable(string name, string kontonummer, string blz, string waehrung, int type, string iban, string bic)
            => _tresor.IsPinAvailable(name, kontonummer, blz, waehrung, type, iban, bic);

        public string GetPin(string name, string kontonummer, string blz, string waehrung, int type, string iban, string bic)
            => _tresor.GetPin(name, kontonummer, blz, waehrung, type, iban, bic);

        public bool IsAccountAvailable(string name, string kontonummer, string blz, string waehrung, int type, string iban, string bic)
            => _tresor.IsAccountAvailable(name, kontonummer, blz, waehrung, type, iban, bic);

        public bool AddAccount(string name, string kontonummer, string blz, string waehrung, int type, string iban, string bic, string pin, bool overwrite)
            => _tresor.AddAccount(name, kontonummer, blz, waehrung, type, iban, bic, pin, overwrite);

        public bool ChangePin(string name, string kontonummer, string blz, string waehrung, int type, string iban, string bic, string pin)
            => _tresor.ChangePin(name, kontonummer, blz, waehrung, type, iban, bic, pin);

        public bool RemoveAccount(string name, string kontonummer, string blz, string waehrung, int type, string iban, string bic)
            => _tresor.RemoveAccount(name, kontonummer, blz, waehrung, type, iban, bic);

        public bool ChangeAccount(string oldName, string oldKontonummer, string oldBlz, string oldWaehrung, int oldType, string oldIban, string oldBic,
            string newName, string newKontonummer, string newBlz, string newWaehrung, int newType, string newIban, string newBic)
            => _tresor.ChangeAccount(oldName, oldKontonummer, oldBlz, oldWaehrung, oldType, oldIban, oldBic, newName, newKontonummer, newBlz, newWaehrung, newType, newIban, newBic);

        #endregion

        #region Umwandlung

        /// <summary>Konto des Kerns zu einem Konto einer Bank.</summary>
        internal static LtAccount ToAccount(KontoDaten konto, BankDaten bank, LtContact kontakt)
        {
            return new LtAccount
            {
                AccessType = kontakt.AccessType,
                AccountHolder1 = konto.Inhaber,
                AccountNumber = konto.Kontonummer,
                AccountType = LtAccountType.Get(konto.Kontoart),
                BankCode = bank.Bankleitzahl,
                BIC = bank.BIC,
                IBAN = konto.IBAN,
                ContactId = kontakt.ContactId,
                ContactBLOB = kontakt.Blob,
                CountryCode = "280",
                Currency = konto.Waehrung,
                ProductName = bank.Name
            };
        }

        #endregion

        #region Private Methods

        private static readonly LtTanMethod[] TanVerfahren =
        {
            new LtTanMethod { ID = "921", Display = "pushTAN", Medium = "Mobilgerät" },
            new LtTanMethod { ID = "911", Display = "chipTAN optisch", Medium = "Karte" }
        };

        private static ISetupField[] AnmeldeFelder()
        {
            return new ISetupField[]
            {
                new LtSetupField { Id = "Benutzerkennung", Label = "Anmeldename / Legitimations-ID" },
                new LtSetupField { Id = "PIN", Label = "PIN", IsPassword = true }
            };
        }

        private string OrdnerOderFehler()
        {
            return Arbeitsordner ?? throw new InvalidOperationException("Der Kontaktspeicher des Banking-Kerns ist nicht geöffnet (InitContactStore).");
        }

        /// <summary>
        /// Führt einen Geschäftsvorfall für das Konto der Anfrage aus: Kontakt und Konto ermitteln, PIN (und bei Aufträgen
        /// die TAN) über den Rückruf abfragen, dann die Änderung am Zustand der Bank vornehmen.
        /// </summary>
        private LtResponse Ausfuehren(IBankRequest request, string geschaeftsvorfall, bool mitTan, out string message,
            Action<BankStore, KontoDaten, LtResponse> auftrag)
        {
            var response = new LtResponse();
            try
            {
                var store = BankStore.Open(OrdnerOderFehler());
                var account = request.Account;
                var kontaktDaten = LtContact.ParseBlob(account?.ContactBLOB);
                kontaktDaten = store.Kontakte.FirstOrDefault(k => k.ContactId == (kontaktDaten?.ContactId ?? account?.ContactId)) ?? kontaktDaten;
                var bank = kontaktDaten == null ? null : store.FindBank(kontaktDaten.Bankleitzahl);
                var kunde = bank?.Kunden.FirstOrDefault(k => k.Benutzerkennung == kontaktDaten.Benutzerkennung);
                var konto = account == null ? null : store.FindAccount(account.BankCode, account.AccountNumber, account.IBAN);
                if (kunde == null)
                {
                    return Ergebnis(response, (int)TransactionResult.TechnicalError, "Zum Konto ist kein Bankzugang eingerichtet.", geschaeftsvorfall, out message);
                }
                if (konto == null || !bank.Konten.Contains(konto) || konto.Benutzerkennung != kunde.Benutzerkennung)
                {
                    return Ergebnis(response, (int)TransactionResult.TechnicalError, "Das Konto " + account?.AccountNumber + " ist dem Bankzugang nicht zugeordnet.", geschaeftsvorfall, out message);
                }
                var kontakt = new LtContact(kontaktDaten, store);
                response.ContactBlob = kontakt.Blob;

                var offenerDialog = request.DialogParameters as LtDialogParameters;
                if (!(request.HoldConnection && offenerDialog?.ContactId == kontakt.ContactId))
                {
                    var pin = _tresor.GetPin(account.ProgramAccountName, account.AccountNumber, account.BankCode, account.Currency, 1, account.IBAN, account.BIC);
                    if (string.IsNullOrEmpty(pin))
                    {
                        var pinArgs = new LtQueryPinArgs { Account = account, Contact = kontakt };
                        if (_callback == null || !_callback.QueryPin(pinArgs) || pinArgs.Aborted)
                        {
                            return Ergebnis(response, (int)TransactionResult.Canceled, "Die PIN-Eingabe wurde abgebrochen.", geschaeftsvorfall, out message);
                        }
                        pin = pinArgs.Pin;
                    }
                    if (pin != kunde.Pin)
                    {
                        return Ergebnis(response, (int)TransactionResult.TechnicalError, "Die PIN ist falsch.", geschaeftsvorfall, out message);
                    }
                }

                if (mitTan)
                {
                    using (var tanArgs = new LtQueryTanArgs
                    {
                        Account = account,
                        Contact = kontakt,
                        TwoStepId = (request as ISinglePostingRequest)?.SecurityFunction ?? kontaktDaten.Sicherheitsfunktion,
                        TwoStepName = TanVerfahren.FirstOrDefault(t => t.ID == kontaktDaten.Sicherheitsfunktion)?.Display,
                        ChallengeText = "Bitte bestätigen Sie den Auftrag " + geschaeftsvorfall + " für das Konto " + konto.IBAN + ".",
                        StartCode = (store.LetzteNummer + 1).ToString("00000000", CultureInfo.InvariantCulture)
                    })
                    {
                        if (_callback == null || !_callback.QueryTan(tanArgs) || tanArgs.Aborted)
                        {
                            return Ergebnis(response, (int)TransactionResult.Canceled, "Die TAN-Eingabe wurde abgebrochen.", geschaeftsvorfall, out message);
                        }
                    }
                }

                // Lehnt die Bank den Auftrag ab (BankException), bleibt ihr Zustand ungeschrieben.
                BankStore.Change(store.Ordner, s =>
                {
                    FaelligeAuftraegeAusfuehren(s);
                    var kontoJetzt = s.FindAccount(bank.Bankleitzahl, konto.Kontonummer, null);
                    auftrag(s, kontoJetzt, response);
                    return kontoJetzt;
                });
                response.DialogParameters = request.HoldConnection ? new LtDialogParameters { ContactId = kontakt.ContactId } : null;
                return Ergebnis(response, (int)TransactionResult.Ok, "Der Auftrag wurde ausgeführt.", geschaeftsvorfall, out message);
            }
            catch (Exception ex)
            {
                return Ergebnis(response, (int)TransactionResult.TechnicalError, ex.Message, geschaeftsvorfall, out message);
            }
        }

        private LtResponse Ergebnis(LtResponse response, int ergebnis, string text, string geschaeftsvorfall, out string message)
        {
            response.TransactionResult = ergebnis;
            response.Message = text;
            message = text;
            Protokoll(geschaeftsvorfall, ergebnis + " " + text);
            return response;
        }

        private LtResponse Ueberweisen(ISinglePostingRequest request, string geschaeftsvorfall, out string message)
        {
            return Ausfuehren(request, geschaeftsvorfall, true, out message, (store, konto, response) =>
            {
                var posting = request.Posting;
                Abbuchen(store, konto, posting.Amount?.Value ?? 0m, posting.PayeeAccount, Zweck(posting), "Überweisung", posting.EndToEndId);
                response.OrderId = store.NextNumber().ToString(CultureInfo.InvariantCulture);
            });
        }

        private LtResponse Sammelueberweisen(IMultiTransactionsRequest request, string geschaeftsvorfall, out string message)
        {
            return Ausfuehren(request, geschaeftsvorfall, true, out message, (store, konto, response) =>
            {
                var summe = (request.Postings ?? new IPosting[0]).Sum(p => p.Amount?.Value ?? 0m);
                Deckung(konto, summe);
                foreach (var posting in request.Postings ?? new IPosting[0])
                {
                    Abbuchen(store, konto, posting.Amount?.Value ?? 0m, posting.PayeeAccount, Zweck(posting), "Sammelüberweisung", posting.EndToEndId);
                }
            });
        }

        private LtResponse AuftragAnlegen(ISinglePostingRequest request, string art, out string message)
        {
            return Ausfuehren(request, art, true, out message, (store, konto, response) =>
            {
                var auftrag = new AuftragDaten { AuftragsId = store.NextNumber().ToString(CultureInfo.InvariantCulture), Art = art, Einreichungsdatum = DateTime.Today };
                Uebernehmen(auftrag, request);
                konto.Auftraege.Add(auftrag);
                response.OrderId = auftrag.AuftragsId;
            });
        }

        private LtResponse AuftragAendern(ISinglePostingRequest request, string art, out string message, [CallerMemberName] string geschaeftsvorfall = null)
        {
            return Ausfuehren(request, geschaeftsvorfall, true, out message, (store, konto, response) =>
            {
                var auftrag = konto.Auftraege.FirstOrDefault(a => a.Art == art && a.AuftragsId == request.Posting?.OrderId)
                              ?? throw new BankException("Der Auftrag " + request.Posting?.OrderId + " ist bei der Bank nicht vorhanden.");
                Uebernehmen(auftrag, request);
                response.OrderId = auftrag.AuftragsId;
            });
        }

        private LtResponse AuftragLoeschen(IBankRequest request, string auftragsId, out string message, string art, [CallerMemberName] string geschaeftsvorfall = null)
        {
            return Ausfuehren(request, geschaeftsvorfall, true, out message, (store, konto, response) =>
            {
                var auftrag = konto.Auftraege.FirstOrDefault(a => a.Art == art && a.AuftragsId == auftragsId)
                              ?? throw new BankException("Der Auftrag " + auftragsId + " ist bei der Bank nicht vorhanden.");
                konto.Auftraege.Remove(auftrag);
                response.OrderId = auftrag.AuftragsId;
            });
        }

        private LtResponse SammlerAnlegen(IMultiTransactionsRequest request, string art, out string message)
        {
            return Ausfuehren(request, art, true, out message, (store, konto, response) =>
            {
                var postings = request.Postings ?? new IPosting[0];
                var auftrag = new AuftragDaten
                {
                    AuftragsId = store.NextNumber().ToString(CultureInfo.InvariantCulture),
                    Art = art,
                    Ausfuehrungsdatum = request.ScheduledDate.Date,
                    Einreichungsdatum = DateTime.Today,
                    Lastschriftart = request.DirDebType,
                    Anzahl = postings.Length,
                    Betrag = postings.Sum(p => p.Amount?.Value ?? 0m),
                    Waehrung = postings.FirstOrDefault()?.Amount?.Currency ?? konto.Waehrung
                };
                foreach (var posting in postings)
                {
                    var posten = new AuftragDaten();
                    Uebernehmen(posten, posting);
                    auftrag.Posten.Add(posten);
                }
                konto.Auftraege.Add(auftrag);
                response.OrderId = auftrag.AuftragsId;
            });
        }

        private LtResponse Bestand(IOutstandingOrdersRequest request, string art, out string message, [CallerMemberName] string geschaeftsvorfall = null)
        {
            return Ausfuehren(request, geschaeftsvorfall, false, out message, (store, konto, response) =>
            {
                response.EntryList = konto.Auftraege.Where(a => a.Art == art).Select(a => (IPosting)ToPosting(a)).ToArray();
                response.InfoList = new IBankInfo[0];
            });
        }

        private static void Uebernehmen(AuftragDaten auftrag, ISinglePostingRequest request)
        {
            Uebernehmen(auftrag, request.Posting);
            auftrag.Ausfuehrungsdatum = request.ScheduledDate.Date;
        }

        private static void Uebernehmen(AuftragDaten auftrag, IPosting posting)
        {
            auftrag.Betrag = posting.Amount?.Value ?? 0m;
            auftrag.Waehrung = posting.Amount?.Currency;
            auftrag.Name = posting.PayeeAccount?.AccountHolder1;
            auftrag.IBAN = posting.PayeeAccount?.IBAN;
            auftrag.BIC = posting.PayeeAccount?.BIC;
            auftrag.Kontonummer = posting.PayeeAccount?.AccountNumber;
            auftrag.Bankleitzahl = posting.PayeeAccount?.BankCode;
            auftrag.Verwendungszweck = Zweck(posting);
            auftrag.Textschluessel = posting.TextKey ?? posting.PurposeCode;
            auftrag.EndToEndId = posting.EndToEndId;
            auftrag.MandatId = posting.MandateId;
            auftrag.MandatDatum = posting.MandateDate;
            auftrag.GlaeubigerId = posting.CreditorId;
            auftrag.Lastschriftart = posting.DirDebType;
            auftrag.Erstmals = posting.FirstExecutionDate.Date;
            auftrag.Letztmals = posting.LastScheduledDate.Date;
            auftrag.Ausfuehrungstag = posting.ExecutionDay;
            auftrag.Turnus = posting.PeriodLen;
            auftrag.Zeiteinheit = posting.TimeUnit;
        }

        private static LtPosting ToPosting(AuftragDaten auftrag)
        {
            var dauerauftrag = auftrag.Turnus > 0;
            return new LtPosting
            {
                OrderId = auftrag.AuftragsId,
                Amount = new LtAmount { Value = auftrag.Betrag, Currency = auftrag.Waehrung },
                SumAmount = new LtAmount { Value = auftrag.Betrag, Currency = auftrag.Waehrung },
                PayeeAccount = new LtAccount { AccountHolder1 = auftrag.Name, IBAN = auftrag.IBAN, BIC = auftrag.BIC, AccountNumber = auftrag.Kontonummer, BankCode = auftrag.Bankleitzahl },
                Purpose = auftrag.Verwendungszweck,
                PurposeLines = (auftrag.Verwendungszweck ?? string.Empty).Split(new[] { Environment.NewLine }, StringSplitOptions.None),
                TextKey = auftrag.Textschluessel,
                EndToEndId = auftrag.EndToEndId,
                MandateId = auftrag.MandatId,
                MandateDate = auftrag.MandatDatum,
                CreditorId = auftrag.GlaeubigerId,
                DirDebType = auftrag.Lastschriftart,
                B2B = auftrag.Art.EndsWith("B2B", StringComparison.Ordinal),
                FirstExecutionDate = auftrag.Erstmals,
                LastScheduledDate = auftrag.Letztmals,
                ExecutionDate = dauerauftrag ? NaechsteAusfuehrung(auftrag, DateTime.Today) : auftrag.Ausfuehrungsdatum,
                ExecutionDay = auftrag.Ausfuehrungstag,
                PeriodLen = auftrag.Turnus,
                TimeUnit = auftrag.Zeiteinheit,
                SubmissionDate = auftrag.Einreichungsdatum,
                NumberOfOrders = auftrag.Posten.Count > 0 ? auftrag.Posten.Count : 1,
                CanChange = auftrag.Posten.Count == 0,
                CanDelete = true
            };
        }

        /// <summary>
        /// Führt fällige Aufträge aller Konten aus: terminierte Aufträge an ihrem Ausführungsdatum (danach sind sie nicht mehr
        /// im Bestand), Daueraufträge an jedem Ausführungstermin bis heute.
        /// </summary>
        private static void FaelligeAuftraegeAusfuehren(BankStore store)
        {
            foreach (var konto in store.Banken.SelectMany(b => b.Konten).ToList())
            {
                foreach (var auftrag in konto.Auftraege.ToList())
                {
                    var lastschrift = auftrag.Art.Contains("DirDeb");
                    if (auftrag.Turnus > 0)
                    {
                        for (var termin = NaechsteAusfuehrung(auftrag, auftrag.Einreichungsdatum); termin <= DateTime.Today
                             && (auftrag.Letztmals == default(DateTime) || termin <= auftrag.Letztmals); termin = NaechsteAusfuehrung(auftrag, termin.AddDays(1)))
                        {
                            AuftragBuchen(store, konto, auftrag, false, termin);
                            auftrag.Einreichungsdatum = termin.AddDays(1);
                        }
                    }
                    else if (auftrag.Ausfuehrungsdatum <= DateTime.Today)
                    {
                        foreach (var posten in auftrag.Posten.Count > 0 ? auftrag.Posten : new List<AuftragDaten> { auftrag })
                        {
                            AuftragBuchen(store, konto, posten, lastschrift, auftrag.Ausfuehrungsdatum);
                        }
                        konto.Auftraege.Remove(auftrag);
                    }
                }
            }
        }

        private static void AuftragBuchen(BankStore store, KontoDaten konto, AuftragDaten auftrag, bool lastschrift, DateTime tag)
        {
            var gegenkonto = new LtAccount { AccountHolder1 = auftrag.Name, IBAN = auftrag.IBAN, BIC = auftrag.BIC, AccountNumber = auftrag.Kontonummer, BankCode = auftrag.Bankleitzahl };
            var betrag = lastschrift ? auftrag.Betrag : -auftrag.Betrag;
            Buchen(store, konto, betrag, gegenkonto, auftrag.Verwendungszweck, lastschrift ? "Lastschrifteinzug" : "Dauerauftrag", auftrag.EndToEndId, auftrag.MandatId, auftrag.GlaeubigerId, tag);
        }

        /// <summary>Nächster Termin eines Dauerauftrags ab einem Tag (Turnus in Monaten "M" oder Wochen "W").</summary>
        private static DateTime NaechsteAusfuehrung(AuftragDaten auftrag, DateTime ab)
        {
            var termin = auftrag.Erstmals == default(DateTime) ? auftrag.Einreichungsdatum : auftrag.Erstmals;
            while (termin < ab.Date)
            {
                termin = auftrag.Zeiteinheit == "W" ? termin.AddDays(7 * auftrag.Turnus) : termin.AddMonths(auftrag.Turnus);
                if (auftrag.Zeiteinheit != "W" && auftrag.Ausfuehrungstag > 0)
                {
                    termin = new DateTime(termin.Year, termin.Month, Math.Min(auftrag.Ausfuehrungstag, DateTime.DaysInMonth(termin.Year, termin.Month)));
                }
            }
            return termin;
        }

        private static void Deckung(KontoDaten konto, decimal betrag)
        {
            if (betrag > konto.Saldo + (konto.Dispo ?? 0m))
            {
                throw new BankException("Die Kontodeckung reicht für den Auftrag nicht aus.");
            }
        }

        private static void Abbuchen(BankStore store, KontoDaten konto, decimal betrag, IAccount empfaenger, string zweck, string buchungstext, string endToEndId)
        {
            if (betrag <= 0m)
            {
                throw new BankException("Der Betrag muss größer als 0 sein.");
            }
            Deckung(konto, betrag);
            Buchen(store, konto, -betrag, empfaenger, zweck, buchungstext, endToEndId, null, null);
        }

        /// <summary>
        /// Bucht einen Betrag auf dem Konto und, wenn das Gegenkonto bei einer der Banken geführt wird, den Gegenbetrag dort.
        /// </summary>
        private static void Buchen(BankStore store, KontoDaten konto, decimal betrag, IAccount gegenkonto, string zweck, string buchungstext,
            string endToEndId, string mandatId, string glaeubigerId, DateTime? tag = null)
        {
            var buchungstag = tag ?? DateTime.Today;
            konto.Saldo += betrag;
            konto.Umsaetze.Add(new UmsatzDaten
            {
                Nummer = store.NextNumber(),
                Buchungstag = buchungstag,
                Valuta = buchungstag,
                Betrag = betrag,
                Name = gegenkonto?.AccountHolder1,
                Verwendungszweck = zweck,
                GegenKontonummer = gegenkonto?.IBAN ?? gegenkonto?.AccountNumber,
                GegenBankleitzahl = gegenkonto?.BIC ?? gegenkonto?.BankCode,
                Buchungstext = buchungstext,
                EndToEndId = endToEndId,
                MandatId = mandatId,
                GlaeubigerId = glaeubigerId
            });
            var gegen = gegenkonto == null ? null : store.FindAccount(gegenkonto.BankCode, gegenkonto.AccountNumber, gegenkonto.IBAN);
            if (gegen != null && gegen != konto)
            {
                gegen.Saldo -= betrag;
                gegen.Umsaetze.Add(new UmsatzDaten
                {
                    Nummer = store.NextNumber(),
                    Buchungstag = buchungstag,
                    Valuta = buchungstag,
                    Betrag = -betrag,
                    Name = konto.Inhaber,
                    Verwendungszweck = zweck,
                    GegenKontonummer = konto.IBAN,
                    GegenBankleitzahl = store.BankOf(konto).BIC,
                    Buchungstext = betrag < 0 ? "Gutschrift" : buchungstext,
                    EndToEndId = endToEndId,
                    MandatId = mandatId,
                    GlaeubigerId = glaeubigerId
                });
            }
        }

        /// <summary>
        /// Buchung des Kerns; die Kennung ist "01", Buchungstag und laufende Nummer (21 Zeichen) und ein Prüfwert des Inhalts.
        /// </summary>
        private static LtBooking ToBooking(UmsatzDaten umsatz, BankDaten bank, KontoDaten konto)
        {
            string pruefwert;
            using (var sha = SHA1.Create())
            {
                var inhalt = string.Join("|", umsatz.Valuta.ToString("yyyyMMdd", CultureInfo.InvariantCulture), umsatz.Betrag.ToString(CultureInfo.InvariantCulture),
                    umsatz.Name, umsatz.Verwendungszweck, umsatz.GegenKontonummer);
                pruefwert = BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(inhalt))).Replace("-", string.Empty);
            }
            return new LtBooking
            {
                Action = "Insert",
                AccountNumber = umsatz.GegenKontonummer,
                BankCode = umsatz.GegenBankleitzahl,
                EntryDate = umsatz.Buchungstag,
                ValidityDate = umsatz.Valuta,
                Amount = new LtAmount { Value = umsatz.Betrag, Currency = konto.Waehrung },
                Purpose = umsatz.Verwendungszweck,
                Name = umsatz.Name,
                BusinessTransactionCode = umsatz.Betrag < 0 ? "116" : "166",
                BusinessTransactionText = umsatz.Buchungstext,
                TextKeySupplement = umsatz.Textschluessel,
                EndToEndID = umsatz.EndToEndId,
                MandateReference = umsatz.MandatId,
                CreditorID = umsatz.GlaeubigerId,
                BookingIdentifier = "01" + umsatz.Buchungstag.ToString("yyyyMMdd", CultureInfo.InvariantCulture)
                                    + umsatz.Nummer.ToString("00000000000", CultureInfo.InvariantCulture) + pruefwert
            };
        }

        private static LtBalance Saldo(decimal betrag, string waehrung, DateTime zeitpunkt)
        {
            return new LtBalance { Amount = new LtAmount { Value = betrag, Currency = waehrung }, Timestamp = zeitpunkt };
        }

        private static string Zweck(IPosting posting)
        {
            return !string.IsNullOrEmpty(posting.Purpose) || posting.PurposeLines == null
                ? posting.Purpose
                : string.Join(Environment.NewLine, posting.PurposeLines.Where(z => !string.IsNullOrEmpty(z)));
        }

        private void Protokoll(string geschaeftsvorfall, string text)
        {
            if (_log && _logPath != null)
            {
                Directory.CreateDirectory(_logPath);
                File.AppendAllText(Path.Combine(_logPath, "lt5.log"),
                    DateTime.Now.ToString("s", CultureInfo.InvariantCulture) + " " + geschaeftsvorfall + " " + text + Environment.NewLine);
            }
        }

        #endregion

        /// <summary>Eine Bank lehnt einen Auftrag ab.</summary>
        private class BankException : Exception
        {
            public BankException(string message) : base(message)
            {
            }
        }
    }
}
