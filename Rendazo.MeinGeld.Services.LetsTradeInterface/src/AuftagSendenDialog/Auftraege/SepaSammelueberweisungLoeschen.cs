/*
 * Cancels a scheduled SEPA collective transfer at the bank and returns the bank's response. The
 * order is identified by the order id of the basket's Termin, and the count, dates and sum are
 * sent alongside it.
 */
using System;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntities;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class SepaSammelueberweisungLoeschen : SammlerLoeschenBase
    {
        public SepaSammelueberweisungLoeschen(Konto konto, TransactionType type, Ausgangskorb korb)
            : base(konto, type, korb)
        {
            Bezeichnung = "SEPA Sammelüberweisung löschen";
        }

        protected override IBaseResponse Execute()
        {
            var adapter = LetsTradeApp.Instance.GetAdapter();
            if (adapter == null)
            {
                // Without an adapter, the bank is not contacted and an error response with the
                // signature-check message is returned.
                return new BaseResponseImpl { TransactionResult = TransactionConst.Fehler, Message = Services.MeinGeldKonstanten.SignatureCheckFaild };
            }

            using (var request = adapter.CreateMultiTransactionRequest())
            {
                request.Account = Konto.GetLtAccount();
                request.SecurityFunction = GetTanMethod(Korb);
                // Missing values fall back to defaults: the count becomes 0, both dates become
                // today and the sum becomes 0.
                request.NumberOfOrders = Korb.AnzahlBuchungen ?? 0;
                request.ScheduledDate = Korb.Datum ?? DateTime.Today;
                request.SubmissionDate = Korb.Einreichungsdatum ?? DateTime.Today;
                request.SumAmount = adapter.CreateAmount();
                request.SumAmount.Value = Korb.AkBetrag ?? 0;
                // The currency comes from the account, not from the basket.
                request.SumAmount.Currency = Konto.Waehrungskuerzel;
                // Korb.Termin is dereferenced, so the basket must already have a Termin when this
                // runs.
                request.OrderId = Korb.Termin.OrderID;

                string xmlResponse;
                return adapter.CancelPostdatedSEPAMultiRemitt(request, out xmlResponse);
            }
        }
    }
}
