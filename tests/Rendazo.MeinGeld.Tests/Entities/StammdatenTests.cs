/*
 * Covers master data. Bank connections are checked through the static IBAN and BIC tests and
 * through Passt. Category trees are built through ChildKategorieSet and then walked, moved and
 * replaced. The default markers are created lazily and only once. Dashboard settings must survive
 * a serialize round trip. Deleting a start page block must also delete the period it uses.
 * ModelSetInfos maps tables to primary columns. Store-based tests each open their own TestStore
 * and dispose it at the end.
 */
using System;
using System.Linq;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntities.DashboardSettings;
using Rendazo.Utils.Classes;
using Xunit;

namespace Rendazo.MeinGeld.Tests.Entities
{
    /// <summary>
    /// Bank connections (J10), category trees (J11), markers (J16), dashboard settings (J20), model registry (J2).
    /// </summary>
    [Collection(TestStore.Collection)]
    public class StammdatenTests
    {
        [Fact]
        public void Bankverbindung_RejectsWrongIbanCheckDigit()
        {
            // Spaces are accepted. The next IBAN differs only in its check digits, so only the
            // check-digit test can reject it.
            Assert.True(Bankverbindung.IsIbanValid("DE89 3704 0044 0532 0130 00"));
            Assert.False(Bankverbindung.IsIbanValid("DE88 3704 0044 0532 0130 00"));
            // Wrong length for the country, and not an IBAN at all.
            Assert.False(Bankverbindung.IsIbanValid("DE89 3704 0044 0532 0130 0"));
            Assert.False(Bankverbindung.IsIbanValid("0532013000"));
        }

        [Fact]
        public void Bankverbindung_BicMayBeEmptyOnlyForValidGermanIban()
        {
            // A missing BIC is acceptable with the German IBAN but not with the Austrian one.
            Assert.True(Bankverbindung.IsBicValid(null, "DE89370400440532013000"));
            Assert.False(Bankverbindung.IsBicValid(null, "AT611904300234573201"));
            Assert.True(Bankverbindung.IsBicValid("COBADEFFXXX"));
            // A full eleven-character BIC passes. In COBA1EFF the country-code position holds a
            // digit, so it fails the format.
            Assert.False(Bankverbindung.IsBicValid("COBA1EFF"));
        }

        [Fact]
        public void Bankverbindung_Passt_ComparesIbanWithNationalAccount()
        {
            var bv = new Bankverbindung { IBAN = "DE89370400440532013000", BIC = "COBADEFFXXX" };

            // The IBAN embeds bank code 37040044 and account 0532013000, so the account without
            // its leading zero still matches.
            Assert.True(bv.Passt("37040044", "532013000", null));
            // The eight-character BIC matches the stored eleven-character one, and the spaced IBAN
            // matches the unspaced one.
            Assert.True(bv.Passt("COBADEFF", "DE89 3704 0044 0532 0130 00", true));
            // Only the last digit of the account differs here, which is enough for a mismatch.
            Assert.False(bv.Passt("37040044", "532013001", null));
        }

        [Fact]
        public void Kategorie_IsChildOfAndMoveTo_FollowTheTree()
        {
            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var repo = uow.GetRepository<Kategorie>();
                Func<string, Kategorie, Kategorie> neu = (name, parent) =>
                {
                    var k = uow.CreateObject<Kategorie>();
                    k.Kategoriename = name;
                    repo.Add(k);
                    if (parent != null)
                    {
                        // Only the child is added to the parent's set; the assert below shows this
                        // also sets the child's ParentKategorie.
                        parent.ChildKategorieSet.Add(k);
                    }
                    return k;
                };
                var wohnen = neu("Wohnen", null);
                var miete = neu("Miete", wohnen);
                var nebenkosten = neu("Nebenkosten", miete);
                var freizeit = neu("Freizeit", null);

                Assert.Same(miete, nebenkosten.ParentKategorie);
                // IsChildOf and IsParentOf look through more than one level: Nebenkosten sits two
                // levels below Wohnen.
                Assert.True(nebenkosten.IsChildOf(wohnen));
                Assert.True(wohnen.IsParentOf(nebenkosten));
                Assert.False(freizeit.IsParentOf(miete));
                // Moving Miete under another root succeeds because Freizeit is not inside Miete's
                // own subtree.
                Assert.True(miete.MoveTo(freizeit));
            }
        }

        [Fact]
        public void Kategorie_ReplaceKategorieInDependencies_MovesBookingsAndOrders()
        {
            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var alt = uow.CreateObject<Kategorie>();
                alt.Kategoriename = "Umsatz (KZ 81)";
                uow.GetRepository<Kategorie>().Add(alt);
                var neu = uow.CreateObject<Kategorie>();
                neu.Kategoriename = "Erlöse";
                uow.GetRepository<Kategorie>().Add(neu);
                var konto = EntityTestData.Konto(uow, "Giro", EntityTestData.Euro(uow));
                var buchung = EntityTestData.Buchung(uow, konto, new DateTime(2024, 2, 1), 100m);
                buchung.Kategorie1 = alt;
                var termin = uow.CreateObject<Termin>();
                termin.Kategorie2 = alt;
                uow.GetRepository<Termin>().Add(termin);

                // The tax code is taken from the category name "Umsatz (KZ 81)".
                Assert.Equal("81", alt.UstKennzahl);
                Assert.True(alt.WirdVerwendet());
                // The booking and the scheduled order both refer to the old category, which is why
                // WirdVerwendet is true before the replacement and false after it.
                Assert.True(alt.ReplaceKategorieInDependencies(neu));

                Assert.Same(neu, buchung.Kategorie1);
                // The replacement sets the ID column as well as the navigation property, so both
                // stay consistent.
                Assert.Equal(neu.KategorieID, buchung.KategorieID1);
                Assert.Same(neu, termin.Kategorie2);
                Assert.False(alt.WirdVerwendet());
            }
        }

        [Fact]
        public void Kennzeichnung_GetByBereich_CreatesTheFiveDefaultsOnce()
        {
            using (var store = new TestStore())
            {
                var erste = Kennzeichnung.GetByBereich(store.UnitOfWork, BereichKennzeichnung.Buchungen);
                // The second call finds the markers made by the first. The repository count of
                // five proves that no duplicates were added.
                var zweite = Kennzeichnung.GetByBereich(store.UnitOfWork, BereichKennzeichnung.Buchungen);

                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, erste.Select(k => k.GrafikID ?? 0).OrderBy(i => i));
                Assert.Contains(erste, k => k.Bezeichnung == "Rote Kennzeichnung");
                Assert.Equal(5, zweite.Count);
                Assert.Equal(5, store.UnitOfWork.GetRepository<Kennzeichnung>().GetAll().Count());
                // A missing unit of work is refused with ValueNullException before anything is
                // looked up.
                Assert.Throws<ValueNullException>(() => Kennzeichnung.GetByBereich(null, BereichKennzeichnung.Buchungen));
            }
        }

        [Fact]
        public void DashboardSettings_SurviveSerializeAndDeserialize()
        {
            var settings = new AccountBlockSettings { CompactView = true, Sort = 3, KontoIds = "1;5;7" };

            var kopie = new AccountBlockSettings();
            // A fresh object filled only from the serialized string must end up with the same
            // values.
            kopie.DeserializeSettings(settings.SerializeSettings());

            Assert.True(kopie.CompactView);
            Assert.Equal(3, kopie.Sort);
            Assert.Equal("1;5;7", kopie.KontoIds);
        }

        [Fact]
        public void StartseitenBlock_Delete_DeletesItsHelperPeriod()
        {
            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var zeitraum = uow.CreateObject<Zeitraum>();
                zeitraum.Bezeichnung = "Offene Zahlungen";
                uow.GetRepository<Zeitraum>().Add(zeitraum);
                var block = uow.CreateObject<StartseitenBlock>();
                block.BlockTypeEnum = BlockType.PendingPayments;
                // The block points to its period only through the ID kept in its serialized
                // settings.
                block.Einstellungen = new PendingPaymentsBlockSettings { EmptyPeriodId = zeitraum.ZeitraumID }.SerializeSettings();
                uow.GetRepository<StartseitenBlock>().Add(block);
                // The block is saved before it is deleted, so the deletion applies to a stored
                // row.
                uow.Save();

                uow.GetRepository<StartseitenBlock>().Delete(block);
                uow.Save();

                // The check runs in a new unit of work, so cached objects in the first one cannot
                // hide whether the period is really gone.
                Assert.Empty(store.NeueArbeitseinheit().GetRepository<Zeitraum>().GetAll());
            }
        }

        [Fact]
        public void ModelSetInfos_NamesThePrimaryColumnOfEachTable()
        {
            var infos = new ModelSetInfos();

            Assert.Equal("KontoID", infos.GetNameOfPrimaryColumn("Konto"));
            // Steuerschaetzer's key column is not named after its table, so the mapping cannot be
            // derived from table names.
            Assert.Equal("steuerjahrID", infos.GetNameOfPrimaryColumn("Steuerschaetzer"));
            // An unknown table gives an empty string, not null.
            Assert.Equal(string.Empty, infos.GetNameOfPrimaryColumn("Unbekannt"));
            // The test pins the number of registered tables at 102.
            Assert.Equal(102, infos.Count());
        }
    }
}
