/*
 * Sends a single SEPA instant transfer built from the basket's payee, amount and purpose fields.
 * After the bank answers, it turns the returned cancellation code and order status into German
 * texts and error flags. These are exposed as properties that raise change notifications for
 * display and for the report. ShowCancelCode and ShowOrderStatus are derived from the texts, so
 * each text setter also notifies the matching Show property. Without an adapter, no request is
 * built and a prepared error response is returned instead.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.PocoEntities;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class SepaInstantUeberweisung : UeberweisungBase
    {
        /// <summary>
        /// Backing fields for the four status properties; they are only written through the
        /// setters, which CheckResponse calls.
        /// </summary>
        private string _cancelCode;
        private bool _cancelCodeError;
        private string _orderStatus;
        private bool _orderStatusError;

        public SepaInstantUeberweisung(Konto konto, TransactionType type, Ausgangskorb korb)
            : base(konto, type, korb)
        {
            TypeDescription = "SEPA-Echtzeit-Überweisung";
            Bezeichnung = TypeDescription + " versenden";
        }

        /// <summary>
        /// Setting an unchanged value raises nothing; a changed value notifies both CancelCode and
        /// the derived ShowCancelCode.
        /// </summary>
        public string CancelCode
        {
            get { return _cancelCode; }
            set
            {
                if (value != _cancelCode)
                {
                    _cancelCode = value;
                    OnPropertyChanged();
                    OnPropertyChanged("ShowCancelCode");
                }
            }
        }

        /// <summary>
        /// True whenever the bank returned any cancellation code other than Empty.
        /// </summary>
        public bool CancelCodeError
        {
            get { return _cancelCodeError; }
            set
            {
                if (value != _cancelCodeError)
                {
                    _cancelCodeError = value;
                    OnPropertyChanged();
                }
            }
        }
        
        /// <summary>
        /// Eine true liefernde Implementierung wird im XtraReport::Sepa_Echtzeit_Ueberweisung_1 benötigt, 
        /// um den Bereich mit dem CancellationCode einblenden zu können.
        /// </summary>
        public bool ShowCancelCode
        {
            get { return string.IsNullOrEmpty(CancelCode) == false; }
        }
        
        /// <summary>
        /// As with CancelCode, a change also notifies ShowOrderStatus, which is computed from this
        /// text.
        /// </summary>
        public string OrderStatus
        {
            get { return _orderStatus; }
            set
            {
                if (value != _orderStatus)
                {
                    _orderStatus = value;
                    OnPropertyChanged();
                    OnPropertyChanged("ShowOrderStatus");
                }
            }
        }
        
        /// <summary>
        /// Set by CheckResponse to true only for the four rejection or failure states.
        /// </summary>
        public bool OrderStatusError
        {
            get { return _orderStatusError; }
            set
            {
                if (value != _orderStatusError)
                {
                    _orderStatusError = value;
                    OnPropertyChanged();
                }
            }
        }
        
        /// <summary>
        /// Eine true liefernde Implementierung wird im XtraReport::Sepa_Echtzeit_Ueberweisung_1 benötigt, 
        /// um den Bereich mit dem OrderStatus einblenden zu können.
        /// </summary>
        public bool ShowOrderStatus
        {
            get { return string.IsNullOrEmpty(OrderStatus) == false; }
        }

        /// <summary>
        /// Returns the bank response uncaught and undisposed; CheckResponse fills the status
        /// properties first.
        /// </summary>
        protected override IBaseResponse MakeRemitt()
        {
            var adapter = LetsTradeApp.Instance.GetAdapter();
            
            // Without an adapter, the bank is not contacted; the returned response carries
            // TransactionConst.Fehler and the signature-check message, and the catch disposes it
            // only if filling it throws.
            if (adapter == null)
            {
                var response = new SinglePostingInstantResponseImpl();
                
                try
                {
                    response.TransactionResult = TransactionConst.Fehler;
                    response.Message = Services.MeinGeldKonstanten.SignatureCheckFaild;
                }
                catch
                {
                    response.Dispose();
                    throw;
                }
                
                return response;
            }
            
            // Only the request is disposed when the block ends; the response created inside it is
            // returned.
            using (var request = adapter.CreateSinglePostingRequest())
            {
                request.Account = Konto.GetLtAccount();
                request.SecurityFunction = GetTanMethod(Korb);
                request.Posting = adapter.CreatePosting();

                // Amount is set only when the basket has one; otherwise this method leaves
                // Posting.Amount as CreatePosting produced it.
                if (Korb.AkBetrag != null)
                {
                    request.Posting.Amount = adapter.CreateAmount();
                    request.Posting.Amount.Currency = Korb.AkBetragWK;
                    request.Posting.Amount.Value = (decimal) Korb.AkBetrag;
                }

                request.Posting.PayeeAccount = adapter.CreateAccount();
                request.Posting.PayeeAccount.AccountHolder1 = Korb.AkEmpfName;
                request.Posting.PayeeAccount.IBAN = Korb.AkEmpfKtoNr;
                request.Posting.PayeeAccount.BIC = Korb.AkEmpfBlz;
                // The payee country code is a fixed literal, not taken from the basket.
                request.Posting.PayeeAccount.CountryCode = "280";
                request.Posting.Purpose = Korb.AkText;
                // This order type uses PurposeCode, whereas SepaUmbuchung sends TextKey and its
                // supplement instead.
                request.Posting.PurposeCode = Korb.TextSchluessel;
                request.Posting.EndToEndId = Korb.EndToEndID;

                string xmlResponse;
                var response = adapter.SepaSingleRemittInstant(request, out xmlResponse);
                CheckResponse(response);
                return response;
            }
        }

        /// <summary>
        /// Example: cancellation code OrderRevoked gives CancelCode "Auftrag widerrufen",
        /// CancelCodeError true and ShowCancelCode true. Order status InProgress gives "in
        /// Bearbeitung" with OrderStatusError false.
        /// </summary>
        protected void CheckResponse(ISinglePostingInstantResponse response)
        {
            CancelCode = GetCancellationCodeDescription(response.CancellationCode);
            // The flag compares against Empty, not against the text, so a code missing from the
            // switch below gives an error flag of true with an empty text and a hidden cancel
            // section.
            CancelCodeError = response.CancellationCode != SepaCancellationCode.Empty;

            OrderStatus = GetOrderStatusDescription(response.OrderStatus);
            // InScheduling, InProgress, TransactionProcessed, RTransactionInit and ExecutedOrder
            // leave this false.
            OrderStatusError =
                response.OrderStatus == SepaOrderStatus.RejectedByPayersBanksPSP
                || response.OrderStatus == SepaOrderStatus.RejectedByFirstClearingCenter
                || response.OrderStatus == SepaOrderStatus.RejectedByPayeesBanksPSP
                || response.OrderStatus == SepaOrderStatus.FailedOrder
                ;
        }

        /// <summary>
        /// Codes without a case, including Empty, return an empty string, which makes
        /// ShowCancelCode false.
        /// </summary>
        private string GetCancellationCodeDescription(SepaCancellationCode cancellationCode)
        {
            var description = "";

            switch (cancellationCode)
            {
                case SepaCancellationCode.OrderCanceled:
                    description = "Auftrag storniert";
                    break;
                case SepaCancellationCode.OrderRevoked:
                    description = "Auftrag widerrufen";
                    break;
                case SepaCancellationCode.OrderDeleted:
                    description = "Auftrag gelöscht";
                    break;
                case SepaCancellationCode.OrderRecalled:
                    description = "Auftrag zurückgerufen";
                    break;
            }

            return description;
        }

        /// <summary>
        /// Statuses without a case return an empty string, which makes ShowOrderStatus false.
        /// </summary>
        private string GetOrderStatusDescription(SepaOrderStatus responseOrderStatus)
        {
            var description = "";
            switch (responseOrderStatus)
            {
                case SepaOrderStatus.InScheduling:
                    description = "in Terminierung";
                    break;
                case SepaOrderStatus.RejectedByFirstClearingCenter:
                    description = "abgelehnt von erster Inkassostelle";
                    break;
                case SepaOrderStatus.InProgress:
                    description = "in Bearbeitung";
                    break;
                case SepaOrderStatus.TransactionProcessed:
                    description = "Creditoren-seitig verarbeitet, Buchung veranlasst";
                    break;
                case SepaOrderStatus.RTransactionInit:
                    description = "R-Transaktion wurde veranlasst";
                    break;
                case SepaOrderStatus.FailedOrder:
                    description = "Auftrag fehlgeschagen";
                    break;
                case SepaOrderStatus.ExecutedOrder:
                    description = "Auftrag ausgeführt; Geld für den Zahlungsempfänger verfügbar";
                    break;
                case SepaOrderStatus.RejectedByPayersBanksPSP:
                    description = "Abgelehnt durch Zahlungsdienstleister des Zahlers";
                    break;
                case SepaOrderStatus.RejectedByPayeesBanksPSP:
                    description = "Abgelehnt durch Zahlungsdienstleister des Zahlungsempfängers";
                    break;
            }

            return description;
        }
    }
}
