/*
 * Loads a prepaid mobile phone card for a basket entry. Senden calls SchickeHandyKarteLaden, which
 * runs the blocking adapter call MakeHandyLaden on a worker thread, writes history, updates Korb
 * and its booking, saves and shows a status bar message. Senden then maps that same response to a
 * TransactionResult and disposes it. On failure the booking becomes a manual turnover and the
 * entry stays in the basket, placed in the order center after a user cancel or marked rejected
 * otherwise.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.UI.Controls;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Interfaces;
using LT5Banking.Request;
using LT5Banking.Response;
using Microsoft.Practices.Unity;
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
  /// <summary>
  ///   Auftrag zum Laden der Handykarte
  /// </summary>
  public class HandyKarteLaden : AuftragBase
  {
    #region public

    public HandyKarteLaden(Konto konto, TransactionType type, Ausgangskorb korb)
      : base(konto, type, korb)
    {
      Bezeichnung = "Handy-Karte laden versenden";
    }

    /// <summary>
    /// SchickeHandyKarteLaden has already updated and saved Korb before this mapping. Exceptions,
    /// including a non-numeric provider id in MakeHandyLaden, end in HandleException.
    /// </summary>
    protected override async Task<TransactionResult> Senden()
    {
      IBaseResponse httpResponse = null;

      try
      {
        httpResponse = await this.SchickeHandyKarteLaden().ConfigureAwait(false);

        if (httpResponse == null)
        {
          return TransactionResult.Error;
        }

        TransactionResult ergebnis = this.GetTransactionResult(httpResponse);

        if (ergebnis == TransactionResult.Error)
        {
          return await HandleErrorAsync(httpResponse).ConfigureAwait(false);
        }

        if (ergebnis == TransactionResult.Canceled)
        {
          return ergebnis;
        }

        return HandleOkay();
      }
      catch (Exception ex)
      {
        return HandleException(ex);
      }
      finally
      {
        // Runs on every path; the null check covers an exception thrown before any response was
        // assigned.
        httpResponse?.Dispose();
      }
    }

    public async Task<IBaseResponse> SchickeHandyKarteLaden()
    {
      // ConfigureAwait(true) resumes on the captured context, so the Korb changes and the status
      // bar call below run there.
      IBaseResponse httpResponse = await this.MakeHandyLadenAsync().ConfigureAwait(true);
      // History is written before the error check, so failed and canceled attempts are recorded
      // too.
      this.AddToHistory(httpResponse, this.Korb);

      if (ErrorOccured(httpResponse))
      {
        Korb.Buchung.Buchungstyp = (int)BuchungsTyp.ManuellerUmsatz;
        string meldung;
        string error;
        HistoryMessageType type = HistoryMessageType.Error;

        if (UserCanceled(httpResponse))
        {
          // A user cancel parks the order in the order center and is reported as information, not
          // as an error.
          Korb.AkAktiv = (int)AuftragsArt.Auftragscenter;
          meldung = AusfuehrungUnterbrochen;
          error = TransaktionLiegtImAuftragscenter;
          type = HistoryMessageType.Information;
        }
        else
        {
          Korb.AkAktiv = (int)AuftragsArt.Abgelehnt;

          meldung = AuftragKonnteNichtGesendetWerden;
          error = httpResponse.Message + Environment.NewLine + AuftragImAuftragscenterHinterlegt;
        }

        UnitOfWork.Save();
        StatusbarProvider.ShowMessage(type, Konto.KontoID, meldung, string.Empty, error);
        return httpResponse;
      }

      // Success path: the booking type is set before the balance is recalculated, and the basket
      // entry is deleted within the same save.
      Korb.Buchung.Buchungstyp = (int)BuchungsTyp.Ueberweisung;
      Korb.Konto.CalculateAccountBalance();
      Korb.Buchung.ManuellErwartet = false;

      this.AusgangskorbRepository.Delete(this.Korb);
      this.CheckChangeContacts(httpResponse);
      UnitOfWork.Save();
      StatusbarProvider.ShowMessage(HistoryMessageType.SuccessFull, this.Korb.KontoID, "Der Auftrag wurde erfolgreich abgeschickt!");
      ResultString = "Auftrag erfolgreich versandt.";

      return httpResponse;
    }
    #endregion

    #region private

    private async Task<IBaseResponse> MakeHandyLadenAsync()
    {
      IBaseResponse httpResponse = null;
      // The adapter call is synchronous, so it runs on the thread pool and the lambda captures its
      // result.
      await Task.Run(() => { httpResponse = this.MakeHandyLaden(); }).ConfigureAwait(false);
      return httpResponse;
    }

    private IBaseResponse MakeHandyLaden()
    {
      IMGGlobalAdapterInterface imgAdap = LetsTradeApp.Instance.GetAdapter();

      if (imgAdap == null)
      {
        return new BaseResponseImpl { TransactionResult = TransactionConst.Fehler, Message = MeinGeldKonstanten.SignatureCheckFaild };
      }

      ILoadPrepaidCellPhoneRequest request = imgAdap.CreateLoadPrepaidCellPhoneRequest();

      request.Account = this.Konto.GetLtAccount();

      if (Korb.AkBetrag.HasValue)
      {
        request.Betrag = imgAdap.CreateAmount();
        request.Betrag.Value = Korb.AkBetrag.Value;
        request.Betrag.Currency = Korb.AkBetragWK;
      }

      // For this order type the payee account number field holds the phone number and the bank
      // code field holds the numeric provider id; int.Parse throws on a non-numeric value.
      request.Mobilfunknummer = Korb.AkEmpfKtoNr;
      request.Mobilfunkprovider = int.Parse(Korb.AkEmpfBlz, CultureInfo.InvariantCulture);

      string error;
      ILoadPrepaidCellPhoneResponse response = imgAdap.PrepaidLoad(request, out error);

      if (response == null)
      {
        return new BaseResponseImpl { TransactionResult = TransactionConst.Fehler, Message = error };
      }

      request.Dispose();

      return response;
    }
    #endregion
  }
}
