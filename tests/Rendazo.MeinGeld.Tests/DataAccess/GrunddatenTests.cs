using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services;
using Rendazo.MeinGeld.Services.Dialogs.SplitDialog;
using Rendazo.MeinGeld.Services.LetsTradeInterface;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Tests.LetsTrade;
using Xunit;

namespace Rendazo.MeinGeld.Tests.DataAccess
{
    /// <summary>
    /// The base rows of a new database file, as the jobs that look them up by fixed key find them; the tests add
    /// none of them.
    /// </summary>
    [Collection(TestStore.Collection)]
    public class GrunddatenTests
    {
        /// <summary>
        /// The split booking grid of a new booking opens with its lines on the "no category" (KategorieID 0) of tree 1.
        /// </summary>
        [Fact]
        public void Splitbuchung_NeueDatenbank_ZeilenOhneKategorie()
        {
            using var store = new TestStore();
            var buchung = store.UnitOfWork.CreateObject<Buchung>();
            buchung.Betrag = -50m;

            using var grid = new SplitbuchungGridControlViewModel(buchung, store.UnitOfWork, null, true);

            Assert.Equal(0, grid.KeineKategorie.KategorieID);
            Assert.Contains(grid.KeineKategorie, grid.Baum1Kategorien);
            Assert.NotEmpty(grid.Splitbuchungen);
            Assert.All(grid.Splitbuchungen, z => Assert.Same(grid.KeineKategorie, z.Kategorie));
        }

        /// <summary>
        /// A statement fetched from the bank into the statement folder is filed under the statement document type
        /// (SysID 1) with its number under "Auszug Nr." (SysID 1).
        /// </summary>
        [Fact]
        public async Task Kontoauszug_NeueDatenbank_UnterSeinerDokumentartMitNummer()
        {
            using var store = new TestStore();
            using var bank = new TestBank();
            var konto = bank.KontoAnlegen(store.UnitOfWork, "1234567", AccountType.Girokonto,
                s => s.AddPosting(TestBank.Blz, "1234567", DateTime.Today, -80m, "Stadtwerke", "Abschlag"));
            konto.AuszugOrdner = store.UnitOfWork.GetRepository<DokumentOrdner>()
                .Single(o => o.Name == MeinGeldKonstanten.DefaultKontoauszugFolderName).DokumentOrdnerID;

            await new AccountStatementManager(konto, store.UnitOfWork).CreateAccountStatement(konto);

            var dokument = Assert.Single(store.NeueArbeitseinheit().GetRepository<Dokument>().GetAll());
            File.Delete(Path.Combine(dokument.DateiPfad, dokument.Dateiname));
            Assert.Equal(1, dokument.DokumentArt.SysID);
            Assert.Equal("1", dokument.DokumentKeywords.Single(k => k.Keyword.SysID == 1).Wert);
        }
    }
}
