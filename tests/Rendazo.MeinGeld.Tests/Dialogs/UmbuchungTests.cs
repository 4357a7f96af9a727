/*
 * Rebooking tests on UmbuchungsModel: booking a rebooking with a counter-booking and undoing it,
 * the confirmation needed before a booking already rebooked elsewhere is taken as a
 * counter-booking, the counter-bookings the picker suggests, and split rebookings whose
 * counter-booking uses a manual rate. Each test builds accounts and bookings in its own TestStore.
 * The unit of work is saved between steps so that each step works on stored state.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Buchungsgrid.Model;
using Rendazo.MeinGeld.Services.Dialogs.SplitDialog;
using Rendazo.MeinGeld.Services.Dialogs.UmbuchungDialog;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Tests.Entities;
using Xunit;

namespace Rendazo.MeinGeld.Tests.Dialogs
{
    /// <summary>
    /// Rebooking (D13/D14, UmbuchungsModel): booking a rebooking with its counter-booking and undoing it,
    /// and the counter-bookings the rebooking picker proposes.
    /// </summary>
    [Collection(TestStore.Collection)]
    public class UmbuchungTests
    {
        [Fact]
        public void UmbuchungsModel_BuchtUmbuchungMitGegenbuchungUndMachtSieRueckgaengig()
        {
            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var eur = EntityTestData.Euro(uow);
                var giro = EntityTestData.Konto(uow, "Giro", eur);
                var spar = EntityTestData.Konto(uow, "Spar", eur);
                var buchung = EntityTestData.Buchung(uow, giro, new DateTime(2024, 3, 1), -100m);
                uow.Save();
                // The model gets the container, the unit of work, the active Buchung set and a
                // currency calculator resolved from the container; the other tests set only the
                // parts their calls use.
                var model = new UmbuchungsModel
                {
                    Container = store.Container,
                    UnitOfWork = uow,
                    Buchungen = uow.CreateActiveEntities<Buchung>(),
                    WaehrungsCalculator = store.Container.Resolve<IWaehrungsCalculator>()
                };

                // With GegenbuchungErzeugen set, the model creates the counter-booking itself. The
                // checks below show it lands in Spar with the opposite sign: 100 for the -100
                // booking. Both sides are also linked through GegenBuchung and GegenKonto.
                Assert.True(model.HandleUmbuchung(new RebookingHelper { Gegenkonto = spar, GegenbuchungErzeugen = true }, new[] { buchung }));
                uow.Save();

                var gegenbuchung = buchung.GegenBuchung;
                Assert.NotNull(gegenbuchung);
                Assert.Same(spar, gegenbuchung.Konto);
                Assert.Equal(100m, gegenbuchung.Betrag);
                Assert.Same(spar, buchung.GegenKonto);

                // "Zurücksetzen" in the undo dialog: both bookings become normal bookings again.
                model.HandleUndoUmbuchung(DeleteUmbuchungResults.UpdateAndUndo, new[] { buchung });
                uow.Save();

                Assert.Null(buchung.GegenBuchung);
                Assert.Null(buchung.GegenKonto);
                Assert.Null(gegenbuchung.GegenKonto);
                Assert.Equal(Buchungsart.Unbekannt, gegenbuchung.ArtEnum);
            }
        }

        [Fact]
        public void GegenbuchungZuweisen_UmbuchungZuEinemAnderenKonto_NurNachRueckfrage()
        {
            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var eur = EntityTestData.Euro(uow);
                var giro = EntityTestData.Konto(uow, "Giro", eur);
                var spar = EntityTestData.Konto(uow, "Spar", eur);
                var tagesgeld = EntityTestData.Konto(uow, "Tagesgeld", eur);
                var fremd = EntityTestData.Buchung(uow, spar, new DateTime(2024, 3, 1), 100m);
                uow.Save();
                // fremd is turned into a rebooking to Tagesgeld before it is offered as the
                // counter-booking for Giro, so taking it would change the account it rebooks to.
                fremd.MakeUmbuchung(tagesgeld);
                Hinweis gefragt = null;
                try
                {
                    // HinweisProvider.Anzeige is replaced by a delegate that records the hint
                    // shown and answers No. The check then gives Cancel, and the hint asked is
                    // HUmbuchungZuAnderemKonto.
                    HinweisProvider.Anzeige = (hinweis, wert) => { gefragt = hinweis; return HinweisResult.No; };
                    Assert.Equal(ValidateGegenbuchungType.Cancel, UmbuchungsModel.ValidateAndHandleGegenbuchungZuweisen(giro, fremd));
                    Assert.Same(HinweisKonstanten.HUmbuchungZuAnderemKonto, gefragt);

                    // Answering Yes to the same question turns the result into UpdateGegenbuchung.
                    HinweisProvider.Anzeige = (hinweis, wert) => HinweisResult.Yes;
                    Assert.Equal(ValidateGegenbuchungType.UpdateGegenbuchung, UmbuchungsModel.ValidateAndHandleGegenbuchungZuweisen(giro, fremd));
                }
                finally
                {
                    // Anzeige is static, so it is reset in finally to keep the stubbed answer out
                    // of other tests.
                    HinweisProvider.Anzeige = null;
                }
            }
        }

        [Fact]
        public void UmbuchungItemFactory_SchlaegtGegenbuchungMitGegenbetragInnerhalbVonFuenfTagenVor()
        {
            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var eur = EntityTestData.Euro(uow);
                var giro = EntityTestData.Konto(uow, "Giro", eur);
                var spar = EntityTestData.Konto(uow, "Spar", eur);
                // The target is a -100 booking on 10 March. Three Spar bookings are candidates:
                // +100 on 13 March (3 days later), +100 on 15 March (5 days later) and +90 on 11
                // March. Only the first one is expected to be suggested.
                var passend = EntityTestData.Buchung(uow, spar, new DateTime(2024, 3, 13), 100m);
                EntityTestData.Buchung(uow, spar, new DateTime(2024, 3, 15), 100m);
                EntityTestData.Buchung(uow, spar, new DateTime(2024, 3, 11), 90m);
                foreach (var b in uow.GetRepository<Buchung>().GetAll())
                {
                    // Every booking gets its home-currency amounts set and saved before the
                    // factory reads the bookings.
                    b.SetHauswaehrungsBetraege();
                }
                uow.Save();

                // The items form a tree. Rows with ParentId 0 are account rows, and each
                // suggestion points to its account row through ParentId.
                var items = new UmbuchungItemFactory(uow).GetItems(new[] { giro }, new DateTime(2024, 3, 10), -100m).ToList();

                // Exactly one account row and one suggestion come back. So neither the 15 March
                // booking nor the 90 booking is proposed.
                var kontoZeile = Assert.Single(items, i => i.ParentId == 0);
                Assert.Same(spar, kontoZeile.Konto);
                var vorschlag = Assert.Single(items, i => i.ParentId == kontoZeile.Id);
                Assert.Same(passend, vorschlag.Buchung);
            }
        }

        [Fact]
        public void MakeSplittUmbuchungen_GeaenderterSplitMitManuellemKurs_GegenbuchungBehaeltIhrVorzeichen()
        {
            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var eur = EntityTestData.Euro(uow);
                var giro = EntityTestData.Konto(uow, "Giro", eur);
                var spar = EntityTestData.Konto(uow, "Spar", eur);
                // The split and the counter-booking start at -30 and +30 with rate 1. The
                // counter-booking's rate is marked manual, and the split item then changes the
                // split to -40.
                var split = EntityTestData.Buchung(uow, giro, new DateTime(2024, 3, 1), -30m);
                split.Kurs = 1m;
                var gegenbuchung = EntityTestData.Buchung(uow, spar, new DateTime(2024, 3, 1), 30m);
                gegenbuchung.Kurs = 1m;
                gegenbuchung.KursManuell = true;
                uow.Save();
                var item = new SplitItem(new SplitItemParameter
                {
                    Betrag = -40m,
                    Konto = giro,
                    Gegenkonto = spar,
                    Gegenbuchung = gegenbuchung,
                    Buchung = split
                });
                var model = new UmbuchungsModel { Container = store.Container, UnitOfWork = uow };

                // After the call the counter-booking follows the new split amount with the
                // opposite sign, 40, despite its manual rate. It is also linked as the split's
                // counter-booking.
                model.MakeSplittUmbuchungen(new ObservableCollection<SplitItem> { item }, false, false, true);

                Assert.Equal(40m, gegenbuchung.Betrag);
                Assert.Same(gegenbuchung, split.GegenBuchung);
            }
        }
    }
}
