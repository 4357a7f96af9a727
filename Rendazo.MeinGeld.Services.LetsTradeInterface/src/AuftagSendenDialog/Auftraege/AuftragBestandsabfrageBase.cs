/*
 * Runs a query for outstanding orders through the overridable Execute and turns the response into
 * a TransactionResult, showing progress events as status text while the query runs. On error it
 * flags the outbox entry for display only, shows a status bar error and records history. On cancel
 * it only records history. On success it builds a count sentence, deletes the outbox entry, saves,
 * rechecks pending appointments and then calls the base Senden. Subclasses supply Execute and the
 * singular and plural descriptions.
 */
using System;
using System.Threading.Tasks;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.UI.Controls;
using LT5Banking.Response;
using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
  public class AuftragBestandsabfrageBase : AuftragBase
  {
    /// <summary>
    /// Singular wording, used only when exactly one entry comes back.
    /// </summary>
    public string TypeDescription { get; set; }

    /// <summary>
    /// Plural wording, used for zero or several entries and in the error headline.
    /// </summary>
    public string TypeDescriptionMulti { get; set; }

    public AuftragBestandsabfrageBase(Konto konto, TransactionType type, Ausgangskorb korb)
      : base(konto, type, korb) { }

    #region IAuftrag Member

    public override bool IsTanOrder
    {
      get { return false; }
    }

    protected override Task<TransactionResult> Senden()
    {
      IOutstandingOrdersResponse response = null;
      try
      {
        try
        {
          // The handler is attached only around Execute, and the finally detaches it even when
          // Execute throws.
          Container.Resolve<ITransactionServices>().ReportProgress += OnReportProgress;

          response = Execute();
        }
        finally
        {
          Container.Resolve<ITransactionServices>().ReportProgress -= OnReportProgress;
        }

        // A null response, which is what the default Execute returns, ends as Error and adds no
        // history entry.
        if (response == null)
          return MakeTask(TransactionResult.Error);

        TransactionResult result = GetTransactionResult(response);

        if (result == TransactionResult.Error)
        {
          if (Korb != null)
          {
            // On error the outbox entry is kept but flagged, and the flag is saved at once.
            Korb.AkAktiv = (int)AkAktiv.IrgendWannUndNurNochAnzeige;
            UnitOfWork.Save();
          }

          string message = "Es ist ein Fehler bei der Abfrage von Bestandsaufträgen aufgetreten:" + Environment.NewLine
            + response.Message;

          StatusbarProvider.ShowMessage(HistoryMessageType.ErrorRegion, Konto.KontoID, "Fehler bei der Bestandsabfrage (" + TypeDescriptionMulti + ")", string.Empty, message);

          AddToHistory(response);

          return HandleErrorAsync(response);
        }

        if (result == TransactionResult.Canceled)
        {
          AddToHistory(response);

          return MakeTask(TransactionResult.Canceled);
        }

        // Example: 0 entries gives the "keine" sentence, 1 entry uses TypeDescription, and 3
        // entries give the count 3 inside bold tags followed by TypeDescriptionMulti.
        if (response.EntryList.Length == 0)
        {
          ResultString = "Es wurden keine " + TypeDescriptionMulti + " abgerufen.";
        }
        else if (response.EntryList.Length == 1)
        {
          ResultString = "Es wurde [b]1[/b] " + TypeDescription + " abgerufen.";
        }
        else
        {
          ResultString = "Es wurden [b]" + response.EntryList.Length + "[/b] " + TypeDescriptionMulti + " abgerufen.";
        }


        // Korb may be null, so the outbox entry is deleted only when one exists.
        if (Korb != null)
          AusgangskorbRepository.Delete(Korb);

        AddToHistory(ResultString, Konto.Kontoname, false);

        UnitOfWork.Save();

        // This uses the default unit of work rather than this order's UnitOfWork.
        Container.Resolve<ICheckTermine>().PruefeAusstehendeTermine(true, DataProviderContainer.DefaultUnitOfWork);

        return base.Senden();
      }
      catch (Exception e)
      {
        return HandleExceptionAsync(e);
      }
      finally
      {
        // The response is disposed on every path, including when an exception is thrown.
        response?.Dispose();
      }
    }

    private void OnReportProgress(object sender, ReportProgressEventArgs e)
    {
      SetStatusMeldung(e.StatusMeldung);
    }

    /// <summary>
    /// The default returns null, so a subclass that does not override this always ends as Error.
    /// </summary>
    protected virtual IOutstandingOrdersResponse Execute()
    {
      return null;
    }

    #endregion

    protected override void InternalClean()
    {
      TypeDescription = null;
      TypeDescriptionMulti = null;
    }
  }
}
