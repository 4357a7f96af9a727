/*
 * Queries an account balance. ExecuteSaldenabfrage records the program balance as the old balance
 * and hands the held connection parameters to Konto.GetBalanceAsync, then saves them back. On
 * success it updates the bank balance, balance timestamp and missing overdraft limit, creates a
 * balancing booking when enabled, and writes history. Senden turns the response status into a
 * result: an error marks any basket entry rejected, and a success shows the new bank balance in
 * the status bar and deletes the basket entry. Both balance properties notify only on an actual
 * change.
 */
using Rendazo.Banking.Adapter.Extensions;
using Rendazo.Banking.Adapter.Interfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Base.Extensions;
using Rendazo.MeinGeld.Services.Dialogs;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.UI.Controls;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Interfaces;
using Microsoft.Practices.Unity;
using System;
using System.Threading.Tasks;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
  /// <summary>
  ///   Auftrag für die Saldenabfrage
  /// </summary>
  public class Saldoabfrage : AuftragBase
  {
    #region private fields

    /// <summary>
    /// alter Kontostand
    /// </summary>
    private decimal _oldAccountBalance;

    /// <summary>
    /// neuer Kontostand
    /// </summary>
    private decimal _newAccountBalance;
    #endregion

    #region public

    public Saldoabfrage(Konto konto, TransactionType type, Ausgangskorb korb)
      : base(konto, type, korb)
    {
      Bezeichnung = "Saldoabfrage";
    }

    public override bool IsTanOrder
    {
      get { return false; }
    }
    /// <summary>
    /// alter Kontostand
    /// </summary>
    public decimal OldAccountBalance
    {
      get
      {
        return _oldAccountBalance;
      }
      set
      {
        // Setting the same value twice raises the notification only once.
        if (value != this._oldAccountBalance)
        {
          this._oldAccountBalance = value;
          this.OnPropertyChanged(null, "OldAccountBalance");
        }
      }
    }

    /// <summary>
    /// neuer Kontostand
    /// </summary>
    public decimal NewAccountBalance
    {
      get
      {
        return _newAccountBalance;
      }
      set
      {
        if (value != this._newAccountBalance)
        {
          this._newAccountBalance = value;
          this.OnPropertyChanged(null, "NewAccountBalance");
        }
      }
    }

    protected override async Task<TransactionResult> Senden()
    {
      try
      {
        IBankingBaseResponse httpResponse = await this.ExecuteSaldenabfrage().ConfigureAwait(false);

        if (httpResponse == null)
        {
          return TransactionResult.Error;
        }

        // Only Error and Canceled are treated specially; every other status counts as success.
        switch (httpResponse.Status)
        {
          case BankingResponseResult.Error:
            {
              if (Korb != null)
              {
                Korb.AkAktiv = (int)AuftragsArt.Abgelehnt;
              }
              // Saves even when there is no basket entry.
              this.UnitOfWork.Save();
              return await this.HandleErrorAsync(httpResponse).ConfigureAwait(false);
            }
          case BankingResponseResult.Canceled:
            return TransactionResult.Canceled;

          default:
            {
              // N2 always gives two decimals; under a German culture, for example, 1234.5 with
              // symbol € shows as "Kontostand: 1.234,50 €".
              StatusbarProvider.ShowMessage(HistoryMessageType.SuccessFull, this.Konto.KontoID,
              Bezeichnung + " (" + this.Konto.Kontoname + ")",
              string.Format("Kontostand: {0:N2} {1}", Konto.Bankkontostand, Konto.WaehrungSymbol));
              if (Korb != null)
              {
                AusgangskorbRepository.Delete(Korb);
              }
              UnitOfWork.Save();
              return this.HandleOkay();
            }
        }
      }
      catch (Exception ex)
      {
        return this.HandleException(ex);
      }
    }

    internal async Task<IBankingBaseResponse> ExecuteSaldenabfrage()
    {
      // A missing account yields null, which Senden turns into TransactionResult.Error.
      if (Konto == null)
      {
        return null;
      }

      // A missing program balance counts as 0; this value is captured before the request and later
      // goes to the history entry.
      OldAccountBalance = Konto.Programmkontostand ?? 0;

      HoldConnectionEventArgs eventArgs = InvokeGetHoldConnectionParametersEvent();

      // The stored parameters go onto the contact before the request and are read back afterwards,
      // so any changes made during the dialog are passed to the save event.
      Konto.Contact.DialogParameters = eventArgs.DialogParameters;

      IBalanceResponse httpResponse = await Konto.GetBalanceAsync(eventArgs.HoldConnection).ConfigureAwait(false);

      InvokeSaveHoldConnectionParametersEvent(Konto.Contact.DialogParameters as LT5Banking.Interface.IDialogParameters);

      // Errors and cancels return before any account balance field is changed, so the account
      // keeps its previous balance data.
      if ((httpResponse.Status == BankingResponseResult.Error) || (httpResponse.Status == BankingResponseResult.Canceled))
      {
        DefaultLogging.Log(RendazoLoggingCategory.Banking, "ExecuteSaldenabfrageverlassen, da Fehler bei Abfrage");

        return httpResponse;
      }

      DefaultLogging.Log(RendazoLoggingCategory.Banking, "ExecuteSaldenabfrageCurrentValutaBalance != null");
      DefaultLogging.Log(RendazoLoggingCategory.Banking, "ExecuteSaldenabfrageCurrentValutaBalance  == " + httpResponse.CurrentValutaBalance);

      Container.Resolve<ITransactionServices>().AddBankInfo(httpResponse.BankNotes, Konto);

      Konto.Bankkontostand = httpResponse.CurrentValutaBalance;
      NewAccountBalance = httpResponse.CurrentValutaBalance;
      Konto.SaldoVom = httpResponse.BalanceTimestamp;
      Konto.LetzteAktualisierungAm = DateTime.Now;
      // An existing overdraft limit is never overwritten; the bank's value fills it only when none
      // is set.
      if (!Konto.Dispolimit.HasValue && httpResponse.OverdraftLimit.HasValue)
      {
        Konto.Dispolimit = httpResponse.OverdraftLimit.Value;
      }

      // Ggf. Ausgleichsbuchung erstellen, wenn die Haken im BI-Menü gesetzt sind.
      if (Konto.AusgleichErstellen == true && Konto.SaldoDifference != 0)
      {
        // Reached only when AusgleichErstellen is true, not false or null; the difference itself
        // is the booking amount, dated today, and the balance is recalculated after the booking is
        // added.
        Konto.CreateAusgleichsbuchung(BuchungsAusgleichMode.Abstimmbuchung, "Automatische Ausgleichsbuchung", Konto.SaldoDifference, DateTime.Today);
        Konto.CalculateAccountBalance();
      }

      // Log NonBookedBalance is transmitted or not
      if (httpResponse.NonBookedBalance != null)
      {
        DefaultLogging.Log(RendazoLoggingCategory.Banking, "ExecuteSaldenabfrageIncludingPendingTransactionsBalance != null");
        DefaultLogging.Log(RendazoLoggingCategory.Banking, "ExecuteSaldenabfrageIncludingPendingTransactionsBalance  == " + httpResponse.NonBookedBalance.Value);
      }

      // The history entry receives the old program balance captured at the start, not the updated
      // values.
      Container.Resolve<ITransactionServices>().AddToHistory(HistoryType.Saldenabfrage, httpResponse, Konto, OldAccountBalance);

      return httpResponse;
    }
    #endregion
  }
}
