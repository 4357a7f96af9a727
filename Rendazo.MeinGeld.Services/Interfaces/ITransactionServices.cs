using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LT5Banking.Interface;
using LT5Banking.Response;
using Rendazo.Banking.Adapter.Interfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.Interfaces
{
    /// <summary>
    /// Die Abfragen des Onlinebankings für ein Konto und das Senden von Aufträgen für mehrere Konten.
    /// </summary>
    public interface ITransactionServices
    {
        /// <summary>
        /// Statusmeldungen der laufenden Abfrage
        /// </summary>
        event EventHandler<ReportProgressEventArgs> ReportProgress;

        /// <summary>
        /// Holt die neuen Umsätze des Kontos, übernimmt sie als Buchungen und gleicht erwartete Buchungen ab
        /// </summary>
        Task<IMovementResponse> FetchBuchungenByIdAsync(Konto konto, bool holdConnection);

        /// <summary>
        /// Holt den Depotbestand und übernimmt Wertpapiere und Kurse
        /// </summary>
        IPortfListResponse FetchPortfolioById(Konto konto, bool holdConnection, IDialogParameters dialogParameters);

        /// <summary>
        /// Holt die Daueraufträge und gleicht sie mit den Terminen ab
        /// </summary>
        IOutstandingOrdersResponse HoleDauerauftrag(Konto konto, bool showStatusbarMessage, bool holdConnection, IDialogParameters dialogParameters);

        /// <summary>
        /// Holt die terminierten Überweisungen und gleicht sie mit den Terminen ab
        /// </summary>
        IOutstandingOrdersResponse HoleTerminauftrag(Konto konto, bool showStatusbarMessage, bool holdConnection, IDialogParameters dialogParameters);

        /// <summary>
        /// Holt die terminierten SEPA-Basislastschriften
        /// </summary>
        IOutstandingOrdersResponse HoleSepaBasislastschriftauftrag(Konto konto, bool showStatusbarMessage, bool holdConnection, IDialogParameters dialogParameters);

        /// <summary>
        /// Holt die terminierten SEPA-Firmenlastschriften
        /// </summary>
        IOutstandingOrdersResponse HoleSepaFirmenlastschriftauftrag(Konto konto, bool holdConnection, IDialogParameters dialogParameters);

        /// <summary>
        /// Holt die terminierten SEPA-Basissammellastschriften
        /// </summary>
        IOutstandingOrdersResponse HoleSepaBasisSammellastschriftauftrag(Konto konto, bool holdConnection, IDialogParameters dialogParameters);

        /// <summary>
        /// Holt die terminierten SEPA-Firmensammellastschriften
        /// </summary>
        IOutstandingOrdersResponse HoleSepaFirmenSammellastschriftauftrag(Konto konto, bool holdConnection, IDialogParameters dialogParameters);

        /// <summary>
        /// Holt die terminierten SEPA-Sammelüberweisungen
        /// </summary>
        IOutstandingOrdersResponse HoleSepaSammelueberweisungauftrag(Konto konto, bool holdConnection, IDialogParameters dialogParameters);

        /// <summary>
        /// Übernimmt die Mitteilungen der Bank als Infos
        /// </summary>
        void AddBankInfo(IEnumerable<IBankNote> bankNotes, Konto konto);

        /// <summary>
        /// Schreibt das Ergebnis einer Abfrage des Banking-Adapters in die Onlinehistorie
        /// </summary>
        void AddToHistory(HistoryType type, IBankingBaseResponse response, Konto konto, decimal? kontostandAlt);

        /// <summary>
        /// Schreibt das Ergebnis einer Abfrage der Onlinebanking-Komponente in die Onlinehistorie
        /// </summary>
        void AddToHistory(HistoryType type, IBaseResponse response, Konto konto, decimal? kontostandAlt);

        /// <summary>
        /// Holt die bankseitig hinterlegten SEPA-Empfänger
        /// </summary>
        IExistentPayeeAcctResponse GetSepaBankseitigeEmpfaenger(Konto konto, bool holdConnection);

        /// <summary>
        /// Speichert die bankseitig hinterlegten SEPA-Empfänger zum Konto
        /// </summary>
        void MakeSepaBankseitigeEmpfaenger(Konto konto, IExistentPayeeAcctResponse response);

        /// <summary>
        /// Sendet Abfragen für mehrere Konten (mit Kontenauswahl) im Auftrag-senden-Dialog
        /// </summary>
        void MakeMultiKontoRequest(MakeMultiKontoRequestParameter parameter);

        /// <summary>
        /// Sendet die Abfragen <paramref name="transactionTypes"/> für ein Konto im Auftrag-senden-Dialog
        /// </summary>
        void MakeSingleKontoRequest(Konto konto, TransactionType[] transactionTypes);
    }
}
