/*
 * Fetches an electronic account statement through AccountStatementManager and routes its
 * hold-connection callbacks to this order's base class events for the duration of the call.
 * Afterwards it copies the manager's result text and warning flag and writes a history entry.
 * Senden maps the response: an error marks any basket entry rejected and saves before error
 * handling, a cancel returns directly, and success optionally stamps the auto-statement date,
 * deletes the basket entry and saves. Korb may be null, and each access to it is checked.
 */
using Rendazo.Banking.Utils;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Base.Extensions;
using Rendazo.MeinGeld.Services.Dialogs;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.Printing.Extension;
using Rendazo.Utils.Extensions;
using LT5Banking.Response;
using Microsoft.Practices.Unity;
using System;
using System.Threading.Tasks;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
  /// <summary>
  ///   Auftrag zum Kontoauszug holen
  /// </summary>
  public class KontoauszugAbholen : AuftragBase
  {
    #region fields
    /// <summary>
    /// Copied from AccountStatementManager.ShowWarning in CreateAccountStatement; when set, a
    /// successful run ends with Status Warning and Ok instead of going through HandleOkay.
    /// </summary>
    private bool _showWarning;
    #endregion

    #region public

    public KontoauszugAbholen(Konto konto, TransactionType type, Ausgangskorb korb)
      : base(konto, type, korb)
    {
      Bezeichnung = "Elektronischen Kontoauszug abholen";
    }

    public override bool IsTanOrder
    {
      get { return false; }
    }

    public bool AutoAccountStatement { get; set; }

    protected override async Task<TransactionResult> Senden()
    {
      IAcctStatementResponses httpResponse = null;

      try
      {
        httpResponse = await CreateAccountStatement(this.Konto).ConfigureAwait(false);

        if (httpResponse == null)
        {
          return TransactionResult.Error;
        }

        TransactionResult ergebnis = this.GetTransactionResult(httpResponse);

        if (ergebnis == TransactionResult.Error)
        {
          if (Korb != null)
          {
            Korb.AkAktiv = (int)AuftragsArt.Abgelehnt;
            UnitOfWork.Save();
          }

          return await HandleErrorAsync(httpResponse).ConfigureAwait(false);
        }

        if (ergebnis == TransactionResult.Canceled)
        {
          return ergebnis;
        }

        // Stamped only for automatic fetches; the save below persists it.
        if (AutoAccountStatement)
        {
          Konto.LastAutoAccountStatement = DateTime.Today;
        }

        if (Korb != null)
        {
          UnitOfWork.GetRepository<Ausgangskorb>().Delete(Korb);
        }

        UnitOfWork.Save();

        if (_showWarning)
        {
          Status = StatusType.Warning;
          return TransactionResult.Ok;
        }

        return this.HandleOkay();
      }
      catch (Exception ex)
      {
        return this.HandleException(ex);
      }
      finally
      {
        httpResponse?.Dispose();
      }
    }

    /// <summary>
    /// Elektronischer Kontoauszug anfordern
    /// </summary>
    private async Task<IAcctStatementResponses> CreateAccountStatement(Konto account)
    {
      AccountStatementManager accountStatementManager = new AccountStatementManager(account, UnitOfWork);
      // Handlers are attached only around the request and removed afterwards, so the manager's
      // events no longer reference this order.
      accountStatementManager.GetHoldConnectionParameters += this.OnGetHoldConnectionParameters;
      accountStatementManager.SaveHoldConnectionParameters += this.OnSaveHoldConnectionParameters;

      IAcctStatementResponses httpResponse = await accountStatementManager.CreateAccountStatement(account).ConfigureAwait(true);

      accountStatementManager.GetHoldConnectionParameters -= this.OnGetHoldConnectionParameters;
      accountStatementManager.SaveHoldConnectionParameters -= this.OnSaveHoldConnectionParameters;

      //Inhalt merken
      this.ResultString = accountStatementManager.ResultString;
      this._showWarning = accountStatementManager.ShowWarning;

      ITransactionServices intService = this.Container.Resolve<ITransactionServices>();
      // Written for every response, including errors and cancels, with the current
      // Konto.Kontostand as the balance.
      intService.AddToHistory(HistoryType.KontoauszugAbfragenElektronisch, httpResponse, Konto, Konto.Kontostand);

      return httpResponse;
    }

    private void OnGetHoldConnectionParameters(object sender, HoldConnectionEventArgs e)
    {
      HoldConnectionEventArgs eventArgs = this.InvokeGetHoldConnectionParametersEvent();
      // The manager reads both values from its own event args, so they are copied over from the
      // base event's result.
      e.HoldConnection = eventArgs.HoldConnection;
      e.DialogParameters = eventArgs.DialogParameters;
    }

    private void OnSaveHoldConnectionParameters(object sender, SaveHoldConnectionEventArgs e)
    {
      // Only the dialog parameters are passed on to the base class save event.
      this.InvokeSaveHoldConnectionParametersEvent(e.DialogParameters);
    }
    #endregion
  }
}
