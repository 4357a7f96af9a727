/*
 * Sends an immediate SEPA collective transfer: every sub-basket in the basket's SammlerSet becomes
 * one posting in a single multi-transaction request. The constructor decides once whether the bank
 * books the transfer as one batch or as single items, and that flag drives both the label and the
 * request. HandleAusgangskorb links each sub-basket's booking to the collector guid and processes
 * it as successful. It then deletes the sub-baskets, the main basket's booking and the main
 * basket.
 */
using System;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.PocoEntities;
using LT5Banking.Interface;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class SepaSammelueberweisung : AuftragSammlerEinrichtenBase
    {
        /// <summary>
        /// Fixed at construction and shared by the label text and the request flags.
        /// </summary>
        private readonly bool _sendBatchBookings;

        public SepaSammelueberweisung(Konto konto, TransactionType type, Ausgangskorb korb)
            : base(konto, type, korb)
        {
            TypeDescription = "SEPA-Sammelüberweisung";
            // True if the account has no setting (null counts as true) or asks for batch booking,
            // or if CcmSammler disallows single bookings; for example, BatchBooking false with
            // single booking allowed gives false, and the label reads "mit Einzelpositionen".
            _sendBatchBookings = (Konto.BatchBooking ?? true) || !Konto.SammlerHelper.CcmSammler.IsSingleBookingAllowed;
            Bezeichnung = TypeDescription + " (" + (_sendBatchBookings ? "ohne" : "mit") + " Einzelpositionen) versenden";
            IsTerminiert = false;
            // The flag above reads Konto.BatchBooking before this call runs.
            konto.CheckBatchBooking();
        }

        public override bool ValidForBelegdruck
        {
            get { return true; }
        }

        protected override void HandleAusgangskorb()
        {
            var bookingRepository = UnitOfWork.GetRepository<Buchung>();

            // A copied list is enumerated, so the loop is not disturbed if deleting a sub-basket
            // changes SammlerSet.
            foreach (var workungskorb in Korb.SammlerSet.ToList())
            {
                if (workungskorb.Buchung != null)
                {
                    // The guid is stamped onto the booking before HandleBuchungForOk, so the
                    // booking carries its link to the collective order while it is processed.
                    workungskorb.Buchung.SammlerGuid = Korb.SammlerGuid;
                    HandleBuchungForOk(workungskorb.Buchung);
                }
                AusgangskorbRepository.Delete(workungskorb);
            }

            // Only the main basket's own booking is deleted; the sub-basket bookings were handled
            // as successful above instead.
            if (Korb.Buchung != null && bookingRepository != null)
            {
                bookingRepository.Delete(Korb.Buchung);
            }

            AusgangskorbRepository.Delete(Korb);
        }

        protected override IMultiTransactionsResponse Execute()
        {
            var adapter = LetsTradeApp.Instance.GetAdapter();
            if (adapter == null)
            {
                var response = new MultiTransactionsResponseImpl();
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

            using (var request = adapter.CreateMultiTransactionRequest())
            {
                request.Account = Konto.GetLtAccount();
                request.SecurityFunction = GetTanMethod(Korb);
                request.BatchBooking = _sendBatchBookings;
                // SingleBookingDesired is always the inverse of BatchBooking.
                request.SingleBookingDesired = !request.BatchBooking;
                // Postings line up one-to-one with SammlerSet by index; an empty set sends an
                // empty array.
                IPosting[] postings = new IPosting[Korb.SammlerSet.Count];
                for (int i = 0; i < Korb.SammlerSet.Count; i++)
                {
                    var sammlerKorb = Korb.SammlerSet[i];
                    IPosting posting = adapter.CreatePosting();
                    posting.PayeeAccount = adapter.CreateAccount();
                    posting.PayeeAccount.AccountHolder1 = sammlerKorb.AkEmpfName;
                    posting.PayeeAccount.IBAN = sammlerKorb.AkEmpfKtoNr;
                    posting.PayeeAccount.BIC = sammlerKorb.AkEmpfBlz;
                    if (sammlerKorb.AkBetrag != null)
                    {
                        posting.Amount = adapter.CreateAmount();
                        posting.Amount.Currency = sammlerKorb.AkBetragWK;
                        // Amounts are sent unsigned; a stored -25.00 goes out as 25.00.
                        posting.Amount.Value = Math.Abs((decimal) sammlerKorb.AkBetrag);
                    }
                    posting.Purpose = sammlerKorb.AkText;
                    posting.PurposeCode = sammlerKorb.TextSchluessel;
                    postings[i] = posting;
                }

                request.Postings = postings;

                string xmlResponse;
                var response = adapter.SEPAMultiRemitt(request, out xmlResponse);
                return response;
            }
        }
    }
}
