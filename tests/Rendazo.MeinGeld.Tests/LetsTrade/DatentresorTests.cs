/*
 * Both tests point Config.Directory at a fresh temporary folder, then restore the setting and
 * delete the folder in finally. The first test creates a vault file with the shared LetsTradeApp
 * adapter, opens it through the registered DatentresorService, stores an account PIN and can read
 * it back only after reopening. The second test places two existing vault files next to the test
 * database. It checks that CreateOrInitDt picks the next free numbered name without touching them.
 */
using System;
using System.IO;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.Configurations;
using Rendazo.MeinGeld.Services.Configurations.Einstellungen;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.LetsTradeInterface;
using Rendazo.MeinGeld.Tests.Entities;
using Rendazo.Utils.Classes;
using Xunit;

namespace Rendazo.MeinGeld.Tests.LetsTrade
{
    /// <summary>
    /// Der Datentresor (J6) über den Dienst, den der Start registriert.
    /// </summary>
    [Collection(TestStore.Collection)]
    public class DatentresorTests
    {
        /// <summary>
        /// Der Tresor öffnet nur mit seinem Kennwort; eine übernommene PIN gibt er erst nach dem Öffnen wieder heraus.
        /// </summary>
        [Fact]
        public void PinImTresor_NurNachOeffnenMitKennwort()
        {
            // A GUID in N format makes the folder name unique, so separate runs do not share vault
            // files.
            var ordner = Path.Combine(Path.GetTempPath(), "MeinGeldTresor_" + Guid.NewGuid().ToString("N"));
            var alterConfigOrdner = Config.Directory;
            Config.Directory = ordner;
            try
            {
                using var store = new TestStore();
                var konto = EntityTestData.Konto(store.UnitOfWork, "Girokonto", EntityTestData.Euro(store.UnitOfWork));
                konto.OnlineZugang = 1;
                konto.BLZ = "10020030";
                konto.Kontonummer = "1234567890";
                var tresorDatei = Path.Combine(ordner, "test.trs");
                var kern = (IMGDatentresorAdapter)LetsTradeApp.Instance.GetAdapter();
                kern.Generate();
                // The test expects 0 from SaveAs. Closing the vault afterwards leaves the file for
                // the service to open itself.
                Assert.Equal(0, kern.SaveAs(tresorDatei, "Kennwort123"));
                kern.Close();

                var dienst = (DatentresorService)store.Container.Resolve<IDatentresorService>();
                dienst.SetDatentresorDatei(tresorDatei);

                Assert.NotEqual(0, dienst.OpenDt("falsch"));
                Assert.False(dienst.IsDtOpen);
                Assert.Equal(0, dienst.OpenDt("Kennwort123"));
                dienst.KontoInDtUebernehmen(konto, "12345");
                // kern is the same adapter the service works through, so closing it also closes
                // the vault the service opened. GetPinSilent then returns an empty string until
                // the vault is reopened.
                kern.Close();

                Assert.Equal(string.Empty, dienst.GetPinSilent(konto));
                Assert.Equal(0, dienst.OpenDt("Kennwort123"));
                Assert.Equal("12345", dienst.GetPinSilent(konto));
                kern.Close();
            }
            finally
            {
                Config.Directory = alterConfigOrdner;
                if (Directory.Exists(ordner))
                {
                    Directory.Delete(ordner, true);
                }
            }
        }

        /// <summary>
        /// Liegen neben der Datenbank schon die Tresore "name" und "name(2)", legt der Dienst den neuen Tresor als "name(3)" an und
        /// lässt die vorhandenen unberührt.
        /// </summary>
        [Fact]
        public void NeuerTresor_UeberschreibtKeinenVorhandenen()
        {
            var ordner = Path.Combine(Path.GetTempPath(), "MeinGeldTresor_" + Guid.NewGuid().ToString("N"));
            var alterConfigOrdner = Config.Directory;
            Config.Directory = ordner;
            string tresorOrdner = null, name = null;
            try
            {
                using var store = new TestStore();
                ProgrammEinstellungen.SaveLoginDataInDT = true;
                tresorOrdner = SpecialFolders.GetDatentresorDirectory(store.DatenbankPfad);
                name = Path.GetFileNameWithoutExtension(store.DatenbankPfad);
                // The distinct contents let the test tell afterwards whether an existing file was
                // overwritten.
                File.WriteAllText(Path.Combine(tresorOrdner, name + ".trs"), "erster");
                File.WriteAllText(Path.Combine(tresorOrdner, name + "(2).trs"), "zweiter");

                var dienst = (DatentresorService)store.Container.Resolve<IDatentresorService>();
                dienst.CreateOrInitDt();
                ((IMGDatentresorAdapter)LetsTradeApp.Instance.GetAdapter()).Close();

                // With name.trs and name(2).trs taken, the next free name is name(3).trs.
                Assert.Equal(Path.Combine(tresorOrdner, name + "(3).trs"), dienst.GetDatentresorDatei());
                Assert.Equal("zweiter", File.ReadAllText(Path.Combine(tresorOrdner, name + "(2).trs")));
            }
            finally
            {
                Config.Directory = alterConfigOrdner;
                if (Directory.Exists(ordner))
                {
                    Directory.Delete(ordner, true);
                }
                // The vault folder is derived from the database path, so it need not lie inside
                // the temporary folder removed above. Files there starting with the database name
                // are deleted separately. If setup failed before the folder was known, nothing is
                // deleted.
                foreach (var datei in tresorOrdner == null ? new string[0] : Directory.GetFiles(tresorOrdner, name + "*"))
                {
                    File.Delete(datei);
                }
            }
        }
    }
}
