/*
 * Sends a single order by running the overridable Execute on a worker thread, then maps the
 * response to a TransactionResult. InternalSend records history first. On failure it flags the
 * outbox entry as interrupted or display-only, shows a warning or an error, and saves. On success
 * it marks the linked appointment done, creating one through CreateTermin when the outbox entry
 * has none, deletes the linked booking and the outbox entry, saves once, and shows the TAN and
 * success messages.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.UI.Controls;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
  public class AuftragEinrichtenBase : AuftragBase
  {
    /// <summary>
    /// Prefix of the success ResultString.
    /// </summary>
    public string TypeDescription { get; set; }

    public AuftragEinrichtenBase(Konto konto, TransactionType type, Ausgangskorb korb)
        : base(konto, type, korb) { }

    /// <summary>
    /// A null response gives Error, an Error result goes to HandleErrorAsync and a cancel is
    /// returned as it is. Exceptions from any step go to HandleException, and the response is
    /// disposed on every path.
    /// </summary>
    protected override async Task<TransactionResult> Senden()
    {
      ISinglePostingResponse response = null;
      try
      {
        response = await InternalSend().ConfigureAwait(false);

        if (response == null)
          return TransactionResult.Error;

        TransactionResult result = GetTransactionResult(response);

        if (result == TransactionResult.Error)
          return await HandleErrorAsync(response).ConfigureAwait(false);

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
        response?.Dispose();
      }
    }

    private async Task<ISinglePostingResponse> InternalSend()
    {
      // ConfigureAwait(true) resumes on the captured context, so the history, status bar and
      // UnitOfWork calls below run there.
      ISinglePostingResponse response = await ExecuteAsync().ConfigureAwait(true);

      // History is recorded before the error check, so both failed and successful sends are
      // logged.
      AddToHistory(response, Korb);

      IEntityRepository<Termin> repository;
      Termin termin;

      if (ErrorOccured(response))
      {
        HistoryMessageType type = HistoryMessageType.ErrorRegion;

        string headline;
        string description;

        // This path needs Korb to be set. A user cancel becomes a warning with the interrupted
        // flag, while any other error shows the bank message and leaves the order for display
        // only.
        if (UserCanceled(response))
        {
          Korb.AkAktiv = (int)AkAktiv.AusfuehrungUnterbrochen;

          headline = AusfuehrungUnterbrochen;
          description = TransaktionLiegtImAuftragscenter;

          type = HistoryMessageType.WarningRegion;
        }
        else
        {
          Korb.AkAktiv = (int)AkAktiv.IrgendWannUndNurNochAnzeige;

          headline = AuftragKonnteNichtGesendetWerden;
          description = response.Message + Environment.NewLine + AuftragImAuftragscenterHinterlegt;
        }

        StatusbarProvider.ShowMessage(type, Konto.KontoID, headline, string.Empty, description);

        UnitOfWork.Save();

        return response;
      }

      repository = UnitOfWork.GetRepository<Termin>();

      // Without a TerminID, a new appointment comes from CreateTermin. With one, the existing
      // appointment is looked up, and if none is found termin stays null and the status update is
      // skipped.
      if (!Korb.TerminID.HasValue)
      {
        termin = CreateTermin();

        repository.Add(termin);
      }
      else //(e.g. Standingorder Edit or Delete)
      {
        termin = repository.FirstOrDefault(t => t.TerminID == Korb.TerminID.Value);
      }

      if (termin != null)
      {
        termin.TerminStatus = TerminStatus.Erledigt;
      }

      if (Korb.Buchung != null)
        UnitOfWork.GetRepository<Buchung>().Delete(Korb.Buchung);

      AusgangskorbRepository.Delete(Korb);

      CheckChangeContacts(response);

      // One Save commits the appointment status, both deletions and the contact changes together.
      UnitOfWork.Save();

      ShowUsedTanMessage(response);
      ShowSuccessMessage();

      ResultString = TypeDescription + " erfolgreich versandt.";

      return response;
    }

    protected virtual Termin CreateTermin()
    {
      return null;
    }

    protected async Task<ISinglePostingResponse> ExecuteAsync()
    {
      ISinglePostingResponse response = null;

      // Execute runs on the thread pool, and its result reaches the caller through the captured
      // local.
      await Task.Run(() =>
        {
          response = Execute();
        }).ConfigureAwait(false);

      return response;


    }

    /// <summary>
    /// The default returns null, which Senden maps to Error.
    /// </summary>
    protected virtual ISinglePostingResponse Execute()
    {
      return null;
    }

  }
}
