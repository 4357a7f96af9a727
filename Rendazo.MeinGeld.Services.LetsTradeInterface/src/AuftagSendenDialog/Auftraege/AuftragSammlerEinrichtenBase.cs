/*
 * Sends a collective order whose entries sit in Korb.SammlerSet. It runs the overridable Execute
 * on a worker thread and maps the response to a TransactionResult the same way a single order
 * does. On failure, every entry's booking type goes back to Normal, every entry and the outbox
 * entry get the interrupted or display-only flag, and a warning or an error is shown. On success,
 * a count-and-sum line goes to history, the HandleAusgangskorb hook runs, the account balance is
 * recalculated, and one Save commits everything before the TAN and success messages appear.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.UI.Controls;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
  public class AuftragSammlerEinrichtenBase : AuftragBase
  {
    public bool IsTerminiert { get; set; }

    /// <summary>
    /// Prefix of the success ResultString.
    /// </summary>
    public string TypeDescription { get; set; }

    public AuftragSammlerEinrichtenBase(Konto konto, TransactionType type, Ausgangskorb korb)
        : base(konto, type, korb) { }

    #region IMultiTransactionAuftrag Member

    /// <summary>
    /// A null response gives Error, an Error result goes to HandleErrorAsync, and a cancel is
    /// returned unchanged. Exceptions go to HandleException, and the response is disposed on every
    /// path.
    /// </summary>
    protected override async Task<TransactionResult> Senden()
    {
      IMultiTransactionsResponse baseResponse = null;
      try
      {
        baseResponse = await InternalSend().ConfigureAwait(false);

        if (baseResponse == null)
          return TransactionResult.Error;

        TransactionResult result = GetTransactionResult(baseResponse);

        if (result == TransactionResult.Error)
          return await HandleErrorAsync(baseResponse).ConfigureAwait(false);

        if (result == TransactionResult.Canceled)
          return result;

        return HandleOkay();
      }

      catch (Exception e)
      {
        return HandleException(e);
      }
      finally
      {
        baseResponse?.Dispose();
      }
    }

    private async Task<IMultiTransactionsResponse> InternalSend()
    {
      // Resumes on the captured context, so the collection and UnitOfWork work below runs there.
      IMultiTransactionsResponse multiTransactionResponse = await ExecuteAsync().ConfigureAwait(true);

      if (ErrorOccured(multiTransactionResponse))
      {
        // The failure is written to history with the response message, and the last argument is
        // true here, unlike on the success path.
        AddToHistory(multiTransactionResponse.Message, Konto.Kontoname, true);

        // Bookings are reset on any failure, cancel included, before the flags are chosen.
        foreach (var item in Korb.SammlerSet)
        {
          if (item.Buchung != null)
            item.Buchung.Buchungstyp = (int)BuchungsTyp.Normal;
        }

        HistoryMessageType type = HistoryMessageType.ErrorRegion;

        string headline;
        string description;

        // The same flag is written to each entry and to the outbox entry, so they stay consistent.
        if (UserCanceled(multiTransactionResponse))
        {

          foreach (var item in Korb.SammlerSet)
            item.AkAktiv = (int)AkAktiv.AusfuehrungUnterbrochen;

          Korb.AkAktiv = (int)AkAktiv.AusfuehrungUnterbrochen;

          headline = AusfuehrungUnterbrochen;
          description = TransaktionLiegtImAuftragscenter;

          type = HistoryMessageType.WarningRegion;
        }
        else
        {
          foreach (var item in Korb.SammlerSet)
            item.AkAktiv = (int)AkAktiv.IrgendWannUndNurNochAnzeige;

          Korb.AkAktiv = (int)AkAktiv.IrgendWannUndNurNochAnzeige;

          headline = AuftragKonnteNichtGesendetWerden;
          description = multiTransactionResponse.Message + Environment.NewLine + AuftragImAuftragscenterHinterlegt;
        }

        UnitOfWork.Save();

        // Unlike the single order, no account id is passed to the status bar.
        StatusbarProvider.ShowMessage(type, null, headline, string.Empty, description);

        return multiTransactionResponse;
      }

      // Null amounts count as 0. Example: three entries of 10.00, 20.50 and null give a count of 3
      // and a sum of 30.50. The sum is printed with N2 in the current culture (30,50 under German)
      // and followed by the account's currency symbol.
      var summary = Korb.SammlerSet.Count + " Aufträge in Summe "
          + Korb.SammlerSet.Sum(s => s.AkBetrag ?? 0).ToString("N2", System.Globalization.CultureInfo.CurrentCulture) + " " + Konto.WaehrungSymbol;

      AddToHistory(summary, Konto.Kontoname, false);

      // Empty by default. Any changes a subclass makes to the outbox are committed by the Save
      // below.
      HandleAusgangskorb();

      // The balance is recalculated before the Save, after the hook has run.
      Konto.CalculateAccountBalance(false);

      CheckChangeContacts(multiTransactionResponse);

      UnitOfWork.Save();

      ShowUsedTanMessage(multiTransactionResponse);
      ShowSuccessMessage();

      ResultString = TypeDescription + " erfolgreich versandt.";

      return multiTransactionResponse;
    }

    protected virtual void HandleAusgangskorb()
    {
    }

    private async Task<IMultiTransactionsResponse> ExecuteAsync()
    {
      IMultiTransactionsResponse response = null;

      // Execute runs on the thread pool, and its result comes back through the captured local.
      await Task.Run(() =>
      {

        response = Execute();

      }).ConfigureAwait(false);

      return response;
    }

    /// <summary>
    /// The default returns null, which Senden maps to Error.
    /// </summary>
    protected virtual IMultiTransactionsResponse Execute()
    {
      return null;
    }

    #endregion
  }
}
