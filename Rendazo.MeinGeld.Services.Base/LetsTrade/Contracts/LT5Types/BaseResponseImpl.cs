using LT5Banking.Interface;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types
{
    /// <summary>
    /// Antwort, die MeinGeld selbst bildet, wenn ein Auftrag den Banking-Kern nicht erreicht (z.B. ohne Adapter).
    /// <see cref="TransactionResult"/> wie beim Kern: 0 erfolgreich, 1 Fehler, 2 abgebrochen, 3 Warnung.
    /// </summary>
    public class BaseResponseImpl : IBaseResponse
    {
        public int TransactionResult { get; set; }

        public string Message { get; set; }

        public string ContactBlob { get; set; }

        public string PreviousContactId { get; set; }

        public bool ContactChanged { get; set; }

        public IDialogParameters DialogParameters { get; set; }

        /// <summary>Der Bankdialog wurde eröffnet.</summary>
        public bool DialogBeginSuccess { get; set; }

        public void Dispose()
        {
        }
    }

    /// <summary>Antwort mit Dialogzustand, von MeinGeld gebildet.</summary>
    public class BaseResponseNewImpl : BaseResponseImpl, IBaseResponseNew
    {
    }

    /// <summary>Antwort auf einen Einzelauftrag, von MeinGeld gebildet.</summary>
    public class SinglePostingResponseImpl : BaseResponseImpl, ISinglePostingResponse
    {
        public string OrderId { get; set; }
    }

    /// <summary>Antwort auf eine SEPA-Echtzeitüberweisung, von MeinGeld gebildet.</summary>
    public class SinglePostingInstantResponseImpl : SinglePostingResponseImpl, ISinglePostingInstantResponse
    {
        public SepaOrderStatus OrderStatus { get; set; }

        public SepaCancellationCode CancellationCode { get; set; }
    }

    /// <summary>Antwort auf einen Sammelauftrag, von MeinGeld gebildet.</summary>
    public class MultiTransactionsResponseImpl : BaseResponseImpl, IMultiTransactionsResponse
    {
    }

    /// <summary>Auftragsbestand, von MeinGeld gebildet.</summary>
    public class OutstandingOrdersResponseImpl : BaseResponseImpl, IOutstandingOrdersResponse
    {
        public IPosting[] EntryList { get; set; }

        public IBankInfo[] InfoList { get; set; }
    }

    /// <summary>Depotaufstellung, von MeinGeld gebildet.</summary>
    public class PortfListResponseImpl : BaseResponseImpl, IPortfListResponse
    {
        public System.DateTime StatementPeriod { get; set; }

        public IBalance FinalAmount { get; set; }

        public IPortfListEntry[] StatementEntries { get; set; }
    }

    /// <summary>Elektronische Kontoauszüge, von MeinGeld gebildet.</summary>
    public class AcctStatementResponsesImpl : BaseResponseImpl, IAcctStatementResponses
    {
        public System.Collections.Generic.IEnumerable<IAcctStatement> Statement { get; set; }
    }
}
