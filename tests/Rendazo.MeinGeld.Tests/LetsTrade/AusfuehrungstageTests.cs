/*
 * Creates an account at the test bank and checks the execution-date rules of
 * AusfuehrungstageProMonatHelper for a postdated SEPA transfer. It covers a date that is too
 * early, one that is too far ahead, a day the bank does not offer, and the day-of-month lookup. A
 * subclass overrides the bank's list of days with "99" to check that a month-end date is judged by
 * its own month.
 */
using System;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.LetsTradeInterface.Zahlungsverkehr;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.Utils.Classes;
using Xunit;

namespace Rendazo.MeinGeld.Tests.LetsTrade
{
    /// <summary>
    /// Die Prüfung des Ausführungsdatums eines Terminauftrags (J12) gegen die Geschäftsvorfallparameter der Bank des Ersatzkerns
    /// (Ausführungstage 1 bis 30, Vorlaufzeit 1 bis 360 Tage).
    /// </summary>
    [Collection(TestStore.Collection)]
    public class AusfuehrungstageTests
    {
        [Fact]
        public void Ausfuehrungsdatum_PrueftTageUndVorlaufzeit()
        {
            using var store = new TestStore();
            using var bank = new TestBank();
            var konto = bank.KontoAnlegen(store.UnitOfWork, "1234567", AccountType.Girokonto, s => { });
            var helper = new AusfuehrungstageProMonatHelper();
            var typ = TransactionType.SEPAPostdatedSingRemitt;

            var gueltig = DateUtil.Today.AddDays(10);
            // The 31st is not among the offered days 1 to 30. A date ten days ahead that falls on
            // it is therefore moved to the 1st of the following month.
            if (gueltig.Day == 31)
            {
                gueltig = gueltig.AddDays(1);
            }

            Assert.Equal(string.Empty, helper.IsAusfuehrungsdatumValid(konto, gueltig, typ));
            Assert.Contains("Mindestvorlaufzeit", helper.IsAusfuehrungsdatumValid(konto, DateUtil.Today, typ));
            Assert.Contains("zu weit in der Zukunft", helper.IsAusfuehrungsdatumValid(konto, DateUtil.Today.AddDays(400), typ));

            var einunddreissigster = new DateTime(DateUtil.Today.Year + 1, 1, 31);
            Assert.Contains("gültige Ausführungstage", helper.IsAusfuehrungsdatumValid(konto, einunddreissigster, typ));
            // For a valid date, the lookup returns the day of the month: 15 for 15 March.
            Assert.Equal(15, helper.GetAusfuehrungByDate(konto, new DateTime(2027, 3, 15), typ));
        }

        /// <summary>
        /// Bietet die Bank nur den Monatsletzten (99) an, gilt der letzte Tag des Monats des Ausführungsdatums, auch wenn der
        /// laufende Monat anders viele Tage hat.
        /// </summary>
        [Fact]
        public void NurMonatsletzter_GiltImMonatDesAusfuehrungsdatums()
        {
            using var store = new TestStore();
            using var bank = new TestBank();
            var konto = bank.KontoAnlegen(store.UnitOfWork, "1234567", AccountType.Girokonto, s => { });
            var helper = new NurMonatsletzterHelper();

            var monatsletzter = DateUtil.Today.AddMonths(1).GetMonthEnd();
            // If next month ends on the same day number as this month, the month after is used
            // instead. For example, from July, August also ends on the 31st, so 30 September is
            // taken. This keeps the tested month-end's day different from the current month's.
            if (monatsletzter.Day == DateUtil.Today.GetMonthEnd().Day)
            {
                monatsletzter = DateUtil.Today.AddMonths(2).GetMonthEnd();
            }

            Assert.Equal(string.Empty, helper.IsAusfuehrungsdatumValid(konto, monatsletzter, TransactionType.SEPAPostdatedSingRemitt));
        }

        private sealed class NurMonatsletzterHelper : AusfuehrungstageProMonatHelper
        {
            protected override string GetAusfuehrungstageProMonat(Konto konto, TransactionType type) => "99";
        }
    }
}
