/*
 * Sends a scheduled SEPA collective transfer for the basket's date, one posting per sub-basket in
 * SammlerSet. The batch-booking flag is fixed in the constructor from the account setting and
 * CmeSammler. HandleAusgangskorb records the order as Termin entries if the basket has none yet:
 * one main Termin plus one child per sub-basket, all marked UnknownWaitForAccept. It then removes
 * the bookings and baskets.
 */
using System;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntities;
using LT5Banking.Interface;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class SepaSammelueberweisungTerminiert : AuftragSammlerEinrichtenBase
    {
        private readonly bool _sendBatchBookings;

        public SepaSammelueberweisungTerminiert(Konto konto, TransactionType type, Ausgangskorb korb)
            : base(konto, type, korb)
        {
            TypeDescription = "Terminierte SEPA-Sammelüberweisung";
            // Same rule as for the immediate collective transfer, but it checks CmeSammler; null
            // BatchBooking counts as true.
            _sendBatchBookings = (Konto.BatchBooking ?? true) || !Konto.SammlerHelper.CmeSammler.IsSingleBookingAllowed;
            Bezeichnung = TypeDescription + " (" + (_sendBatchBookings ? "ohne" : "mit") + " Einzelpositionen) versenden";
            IsTerminiert = true;
            konto.CheckBatchBooking();
        }

        protected override void HandleAusgangskorb()
        {
            var terminRepository = UnitOfWork.GetRepository<Termin>();
            var bookingRepository = UnitOfWork.GetRepository<Buchung>();

            // If the basket already has a Termin, no Termins are created and its sub-baskets are
            // left in place; only the main booking and the basket are deleted.
            if (Korb.Termin == null)
            {
                var mainTermin = Termin.CreateTermin(OrderType.MultiRemittance, Buchungsstandort.Extern, Korb, true);
                terminRepository.Add(mainTermin);
                // The status is set after Add, on the same object that was added.
                mainTermin.TerminStatus = TerminStatus.UnknownWaitForAccept;

                foreach (var workungskorb in Korb.SammlerSet.ToList())
                {
                    var termin = Termin.CreateTermin(OrderType.MultiRemittance, Buchungsstandort.Extern, workungskorb, true);
                    mainTermin.SammlerSet.Add(termin);
                    // The child is linked twice: through mainTermin.SammlerSet and through
                    // SammlerId, which takes the main Termin's id.
                    termin.SammlerId = mainTermin.TerminID;
                    terminRepository.Add(termin);
                    termin.TerminStatus = TerminStatus.UnknownWaitForAccept;
                    // Split sub-termins of each child get the same waiting status, so the whole
                    // tree starts in UnknownWaitForAccept.
                    foreach (var subTermin in termin.SplittTerminSet)
                    {
                        subTermin.TerminStatus = TerminStatus.UnknownWaitForAccept;
                    }

                    // Buchungen der Arbeitskörbe löschen
                    if (workungskorb.Buchung != null && bookingRepository != null)
                    {
                        bookingRepository.Delete(workungskorb.Buchung);
                    }
                    AusgangskorbRepository.Delete(workungskorb);
                }   
            }

            // Buchung des Ausgangkorbes löschen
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
                return new MultiTransactionsResponseImpl { TransactionResult = TransactionConst.Fehler, Message = Services.MeinGeldKonstanten.SignatureCheckFaild };
            }

            using (var request = adapter.CreateMultiTransactionRequest())
            {
                request.Account = Konto.GetLtAccount();
                request.SecurityFunction = GetTanMethod(Korb);
                request.BatchBooking = _sendBatchBookings;
                request.SingleBookingDesired = !request.BatchBooking;
                // A missing basket date schedules the order for today.
                request.ScheduledDate = Korb.Datum ?? DateTime.Today;
                // Postings line up one-to-one with SammlerSet by index.
                var postings = new IPosting[Korb.SammlerSet.Count];

                for (int i = 0; i < Korb.SammlerSet.Count; i++)
                {
                    var sammlerKorb = Korb.SammlerSet[i];
                    var posting = adapter.CreatePosting();
                    posting.PayeeAccount = adapter.CreateAccount();
                    posting.PayeeAccount.AccountHolder1 = sammlerKorb.AkEmpfName;
                    posting.PayeeAccount.IBAN = sammlerKorb.AkEmpfKtoNr;
                    posting.PayeeAccount.BIC = sammlerKorb.AkEmpfBlz;
                    if (sammlerKorb.AkBetrag.HasValue)
                    {
                        posting.Amount = adapter.CreateAmount();
                        posting.Amount.Currency = sammlerKorb.AkBetragWK;
                        // The amount is sent with its stored sign; unlike the immediate collective
                        // transfer, no Math.Abs is applied.
                        posting.Amount.Value = sammlerKorb.AkBetrag.Value;
                    }
                    posting.Purpose = sammlerKorb.AkText;
                    posting.PurposeCode = sammlerKorb.TextSchluessel;
                    postings[i] = posting;
                }

                request.Postings = postings;

                string xmlResponse;
                return adapter.SubmitPostdatedSEPAMultiRemitt(request, out xmlResponse);
            }
        }
    }
}
