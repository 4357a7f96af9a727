/*
 * Sends one transfer order from an outbox entry and records how it went. Senden awaits
 * SchickeUeberweisung, which runs the overridable MakeRemitt on a background task and writes the
 * response to the history. On failure or user cancel it flags the outbox entry; on success it
 * creates a one-off schedule entry, books it, deletes the outbox entry and saves. Senden then maps
 * the response to a result, passing errors to HandleErrorAsync and exceptions to HandleException.
 * GetRequestForUeberweisungUmbuchung builds a single-posting request from the outbox fields for
 * subclasses.
 */
using System;
using System.Threading.Tasks;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.Utils.Classes;
using Rendazo.UI.Controls;


namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege {
	public class UeberweisungBase : AuftragBase {
		public UeberweisungBase(Konto konto, TransactionType type, Ausgangskorb korb)
			: base(konto, type, korb) {
			}

		public override bool ValidForBelegdruck {
			get { return true; }
		}
		public string TypeDescription { get; set; }

		protected override async Task<TransactionResult> Senden() {
			LT5Banking.Response.IBaseResponse response = null;
			try{
				response = await SchickeUeberweisung().ConfigureAwait(false);
				// The base MakeRemitt always returns null, so without an override every send ends
				// here as Error and never reaches HandleErrorAsync.
				if (response == null) {
					return TransactionResult.Error;
				}
				var res = GetTransactionResult(response);
				if (res == TransactionResult.Error) {
					return await HandleErrorAsync(response).ConfigureAwait(false);
				}
				if (res == TransactionResult.Canceled) {
					return res;
				}
				return HandleOkay();
			}catch(Exception e){
				return HandleException(e);
			}finally{
				// This runs on every path, including early returns and exceptions, and only after
				// the result has been read from the response.
				response?.Dispose();
			}
		}

		private async Task<LT5Banking.Response.IBaseResponse> SchickeUeberweisung() {
			var resp = await MakeRemittAsync().ConfigureAwait(true);
			if (resp == null) {
				return null;
			}
			AddToHistory(resp, Korb);
			if(ErrorOccured(resp)){
				HandleBuchungForError();
				// A failure sets AkAktiv to 0. A user cancel below replaces it with 2 and switches
				// to the cancel texts and a Warning status.
				Korb.AkAktiv = 0;
				var text = AuftragKonnteNichtGesendetWerden;
				var userNote = resp.Message + Environment.NewLine + AuftragImAuftragscenterHinterlegt; 
				HistoryMessageType updState = HistoryMessageType.Status;
				if(UserCanceled(resp)){
					Korb.AkAktiv = 2;
					text = AusfuehrungUnterbrochen;
					userNote = TransaktionLiegtImAuftragscenter;
					updState = HistoryMessageType.Warning;
				}
				UnitOfWork.Save();
				StatusbarProvider.ShowMessage(updState, Korb.KontoID, text, string.Empty, userNote);
				// The response is returned even on failure so that Senden can still classify it as
				// Error or Canceled.
				return resp;	
			}
			// alles ok -> Termin für diese Überweisung anlegen
			CreateTerminIntern();
			HandleBuchungForOk();
			Korb.Konto.CalculateAccountBalance(false);
			// The outbox entry is deleted only on success, in the same save as the new schedule
			// entry and the booking.
			AusgangskorbRepository.Delete(Korb);
			CheckChangeContacts(resp);
			UnitOfWork.Save();
			ShowUsedTanMessage(resp);
			ShowSuccessMessage();
			ResultString = TypeDescription + " erfolgreich versandt.";
			return resp;
		}

		private void CreateTerminIntern(){
			IEntityRepository<Termin> terminRepo = UnitOfWork.GetRepository<Termin>();
			Termin t = Termin.CreateTermin(OrderType.Oneoff, Buchungsstandort.Unknown, Korb, true, false);
			t.TerminStatus = TerminStatus.TerminOK;
			// The one-off entry is dated today for both its next and last run. Each split part
			// gets the same status and dates.
			t.NextTermin = DateTime.Today;
			t.LetzteAusfuehrung = DateTime.Today;
			foreach(var tu in t.SplittTerminSet) {
				tu.TerminStatus = TerminStatus.TerminOK;
				tu.NextTermin = DateTime.Today;
				tu.LetzteAusfuehrung = DateTime.Today;
			}
			if(Korb.Buchung != null) Korb.Buchung.Termin = t;
			terminRepo.Add(t);
		}
		
		
		public async Task<LT5Banking.Response.IBaseResponse> MakeRemittAsync() {
			LT5Banking.Response.IBaseResponse response = null;
			// MakeRemitt runs on a thread-pool thread, and its result comes back through the
			// captured variable.
			await Task.Run(()=>{response = MakeRemitt();}).ConfigureAwait(false);
			return response;
		}
		
		protected virtual LT5Banking.Response.IBaseResponse MakeRemitt() {
			return null;
		}
		
		protected virtual LT5Banking.Request.ISinglePostingRequest GetRequestForUeberweisungUmbuchung(IMGGlobalAdapterInterface singRemitt) {
			var req = singRemitt.CreateSinglePostingRequest();
			req.Account = Konto.GetLtAccount();
			req.SecurityFunction = GetTanMethod(Korb);
			req.Posting = singRemitt.CreatePosting();
			
			// Without an amount, the posting's Amount is never created and stays unset.
			if(Korb.AkBetrag.HasValue){		
				req.Posting.Amount = singRemitt.CreateAmount();
				req.Posting.Amount.Currency = Korb.AkBetragWK;
				req.Posting.Amount.Value = (decimal) Korb.AkBetrag.Value;
			}
			req.Posting.PayeeAccount = singRemitt.CreateAccount();
			req.Posting.PayeeAccount.AccountHolder1 = Korb.AkEmpfName;
			req.Posting.PayeeAccount.AccountNumber = Korb.AkEmpfKtoNr;
			req.Posting.PayeeAccount.BankCode = Korb.AkEmpfBlz;
			// The country code is fixed for every payee and does not depend on the outbox entry.
			req.Posting.PayeeAccount.CountryCode = "280";
			var purposeList = GetPurposeList(Korb);
			// The purpose lines are copied into a new array of the same length, so an empty list
			// gives an empty array.
			req.Posting.PurposeLines = new string[purposeList.Count];
			for(int i = 0; i < purposeList.Count; i++ ) {
				req.Posting.PurposeLines[i] = purposeList[i];
			}
			req.Posting.TextKey = Korb.TextSchluessel;
			req.Posting.TextKeySublement = Korb.TsErgaenzung;
			return req;
		}
	}
}
