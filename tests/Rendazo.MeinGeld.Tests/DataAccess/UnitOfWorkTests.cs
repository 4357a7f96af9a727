using System;
using System.Data;
using System.Linq;
using Rendazo.MeinGeld.Services.PocoEntities;
using Xunit;

namespace Rendazo.MeinGeld.Tests.DataAccess
{
    /// <summary>
    /// The unit of work over SQLite, through the entities' own code: the store is opened as the start opens it
    /// (<see cref="TestStore"/>); a second unit of work on the same file sees only what was saved.
    /// </summary>
    [Collection(TestStore.Collection)]
    public class UnitOfWorkTests
    {
        /// <summary>
        /// An entity made by CreateObject, its currency cut to three characters by SetKursWaehrungSafe, is saved
        /// and read back with its date, amount and text in a fresh unit of work.
        /// </summary>
        [Fact]
        public void NeuerKurs_Gespeichert_InNeuerArbeitseinheitGelesen()
        {
            using (var store = new TestStore())
            {
                var kur = store.UnitOfWork.CreateObject<Kur>();
                Assert.True(kur.SetKursWaehrungSafe("EURO"));
                kur.Kursdatum = new DateTime(2024, 2, 29, 17, 30, 0);
                kur.Kurs = 1234.5678m;
                store.UnitOfWork.GetRepository<Kur>().Add(kur);
                store.UnitOfWork.Save();

                var gelesen = store.NeueArbeitseinheit().GetRepository<Kur>().GetById(kur.KursID);

                Assert.NotSame(kur, gelesen);
                Assert.Equal("EUR", gelesen.KursWaehrung);
                Assert.Equal(new DateTime(2024, 2, 29, 17, 30, 0), gelesen.Kursdatum);
                Assert.Equal(1234.5678m, gelesen.Kurs);
            }
        }

        /// <summary>
        /// A security's price set, read for the first time, holds a price that was added and pointed at it before
        /// anything was saved.
        /// </summary>
        [Fact]
        public void Navigationsmenge_FindetUngespeichertesKind()
        {
            using (var store = new TestStore())
            {
                var wertpapier = store.UnitOfWork.CreateObject<Wertpapier>();
                store.UnitOfWork.GetRepository<Wertpapier>().Add(wertpapier);
                var kur = store.UnitOfWork.CreateObject<Kur>();
                store.UnitOfWork.GetRepository<Kur>().Add(kur);

                kur.WertpapierID = wertpapier.WertpapierID;

                Assert.Same(kur, wertpapier.Kurs.Single());
            }
        }

        /// <summary>
        /// Deleting a security deletes its prices (its DoBeforeDelete); after Save the rows are gone from the file.
        /// </summary>
        [Fact]
        public void LoeschenDesWertpapiers_LoeschtSeineKurse()
        {
            using (var store = new TestStore())
            {
                var wertpapier = store.UnitOfWork.CreateObject<Wertpapier>();
                store.UnitOfWork.GetRepository<Wertpapier>().Add(wertpapier);
                for (var i = 0; i < 2; i++)
                {
                    var kur = store.UnitOfWork.CreateObject<Kur>();
                    kur.Wertpapier = wertpapier;
                    store.UnitOfWork.GetRepository<Kur>().Add(kur);
                }
                store.UnitOfWork.Save();

                var arbeitseinheit = store.NeueArbeitseinheit();
                var geladen = arbeitseinheit.GetRepository<Wertpapier>().GetById(wertpapier.WertpapierID);
                Assert.Equal(2, geladen.Kurs.Count);
                arbeitseinheit.GetRepository<Wertpapier>().Delete(geladen);
                Assert.Empty(arbeitseinheit.GetRepository<Kur>().GetAll());
                arbeitseinheit.Save();

                var danach = store.NeueArbeitseinheit();
                Assert.Empty(danach.GetRepository<Kur>().GetAll());
                Assert.Empty(danach.GetRepository<Wertpapier>().GetAll());
            }
        }

        /// <summary>
        /// Deleting a country in a unit of work that never read its securities clears the security's country:
        /// read back in a new unit of work, it no longer holds the deleted key.
        /// </summary>
        [Fact]
        public void LoeschenDesLandes_LoestSeineWertpapiere()
        {
            using (var store = new TestStore())
            {
                var land = store.UnitOfWork.CreateObject<Land>();
                store.UnitOfWork.GetRepository<Land>().Add(land);
                var wertpapier = store.UnitOfWork.CreateObject<Wertpapier>();
                wertpapier.Land = land;
                store.UnitOfWork.GetRepository<Wertpapier>().Add(wertpapier);
                store.UnitOfWork.Save();

                var arbeitseinheit = store.NeueArbeitseinheit();
                arbeitseinheit.GetRepository<Land>().Delete(arbeitseinheit.GetRepository<Land>().GetById(land.LandID));
                arbeitseinheit.Save();

                Assert.Null(store.NeueArbeitseinheit().GetRepository<Wertpapier>().GetById(wertpapier.WertpapierID).LandID);
            }
        }

        /// <summary>
        /// CancelEdit restores a changed value, drops an added entity and brings a deleted one back; nothing is
        /// left to save.
        /// </summary>
        [Fact]
        public void CancelEdit_StelltUrsprungWiederHer()
        {
            using (var store = new TestStore())
            {
                var kur = store.UnitOfWork.CreateObject<Kur>();
                kur.Kurs = 10m;
                var geloescht = store.UnitOfWork.CreateObject<Kur>();
                store.UnitOfWork.GetRepository<Kur>().Add(kur);
                store.UnitOfWork.GetRepository<Kur>().Add(geloescht);
                store.UnitOfWork.Save();

                kur.Kurs = 20m;
                store.UnitOfWork.GetRepository<Kur>().Delete(geloescht);
                store.UnitOfWork.GetRepository<Kur>().Add(store.UnitOfWork.CreateObject<Kur>());
                store.UnitOfWork.CancelEdit();

                Assert.Equal(10m, kur.Kurs);
                Assert.False(store.UnitOfWork.Changed());
                Assert.Equal(new[] { kur, geloescht }.OrderBy(k => k.KursID),
                    store.UnitOfWork.GetRepository<Kur>().GetAll().OrderBy(k => k.KursID));
            }
        }

        /// <summary>
        /// Two units of work change the same row: the second Save finds the row version (SSMA_TimeStamp) changed,
        /// fails and leaves the first one's value in the file.
        /// </summary>
        [Fact]
        public void GeaenderteZeile_ZweitesSpeichernScheitert()
        {
            using (var store = new TestStore())
            {
                var kur = store.UnitOfWork.CreateObject<Kur>();
                kur.Kurs = 1m;
                store.UnitOfWork.GetRepository<Kur>().Add(kur);
                store.UnitOfWork.Save();
                var andere = store.NeueArbeitseinheit();
                var kopie = andere.GetRepository<Kur>().GetById(kur.KursID);

                kur.Kurs = 2m;
                store.UnitOfWork.Save();
                kopie.Kurs = 3m;

                Assert.Throws<DBConcurrencyException>(() => andere.Save());
                Assert.Equal(2m, store.NeueArbeitseinheit().GetRepository<Kur>().GetById(kur.KursID).Kurs);
            }
        }

        /// <summary>
        /// A price made by CreateObject and only put into the set of a loaded security (not added to its
        /// repository) counts as a change and is saved with the security's key.
        /// </summary>
        [Fact]
        public void NurInMengeGelegt_WirdGespeichert()
        {
            using (var store = new TestStore())
            {
                var wertpapier = store.UnitOfWork.CreateObject<Wertpapier>();
                store.UnitOfWork.GetRepository<Wertpapier>().Add(wertpapier);
                store.UnitOfWork.Save();

                var arbeitseinheit = store.NeueArbeitseinheit();
                var kur = arbeitseinheit.CreateObject<Kur>();
                kur.Kurs = 5m;
                arbeitseinheit.GetRepository<Wertpapier>().GetById(wertpapier.WertpapierID).Kurs.Add(kur);
                Assert.True(arbeitseinheit.Changed());
                arbeitseinheit.Save();

                Assert.Equal(wertpapier.WertpapierID, store.NeueArbeitseinheit().GetRepository<Kur>().Single().WertpapierID);
            }
        }

        /// <summary>
        /// Two units of work on the same file draw different keys for their new rows, so both rows are saved.
        /// </summary>
        [Fact]
        public void ZweiArbeitseinheiten_VergebenVerschiedeneSchluessel()
        {
            using (var store = new TestStore())
            {
                var erste = store.UnitOfWork.CreateObject<Kur>();
                var andere = store.NeueArbeitseinheit();
                var zweite = andere.CreateObject<Kur>();
                store.UnitOfWork.GetRepository<Kur>().Add(erste);
                andere.GetRepository<Kur>().Add(zweite);

                store.UnitOfWork.Save();
                andere.Save();

                Assert.NotEqual(erste.KursID, zweite.KursID);
                Assert.Equal(2, store.NeueArbeitseinheit().GetRepository<Kur>().Count());
            }
        }

        /// <summary>
        /// The bulk preload gives each country the securities that point at it, also when a security points at a
        /// country that does not exist (between two that do), and returns how many it placed.
        /// </summary>
        [Fact]
        public void Vorabladen_OrdnetJedemLandSeineWertpapiereZu()
        {
            using (var store = new TestStore())
            {
                foreach (var landId in new[] { 10, 30 })
                {
                    var land = store.UnitOfWork.CreateObject<Land>();
                    land.LandID = landId;
                    store.UnitOfWork.GetRepository<Land>().Add(land);
                }
                foreach (var landId in new[] { 30, 20, 10, 30 })
                {
                    var wertpapier = store.UnitOfWork.CreateObject<Wertpapier>();
                    wertpapier.LandID = landId;
                    store.UnitOfWork.GetRepository<Wertpapier>().Add(wertpapier);
                }
                store.UnitOfWork.Save();

                var arbeitseinheit = store.NeueArbeitseinheit();
                Assert.Equal(3, Land.PreloadWertpapiers(arbeitseinheit));

                var laender = arbeitseinheit.GetRepository<Land>();
                Assert.Equal(new[] { 1, 2 }, new[] { 10, 30 }.Select(id => laender.GetById(id).Wertpapiers.Count));
                Assert.All(laender.GetById(30).Wertpapiers, w => Assert.Same(laender.GetById(30), w.PreloadLand));
            }
        }
    }
}
