using System;
using System.IO;
using Rendazo.MeinGeld.Services.Configurations;
using Rendazo.MeinGeld.Services.Dialogs.UmbuchungDialog;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Xunit;

namespace Rendazo.MeinGeld.Tests.Dialogs
{
    /// <summary>
    /// The column settings of the rebooking list (UmbuchungSettings): what the user changes in the grid is
    /// stored and comes back the next time the list opens.
    /// </summary>
    [Collection(TestStore.Collection)]
    public class SpalteneinstellungenTests : IDisposable
    {
        private readonly string _configDirectory = Path.Combine(Path.GetTempPath(), "MeinGeldConfig_" + Guid.NewGuid().ToString("N"));

        public SpalteneinstellungenTests()
        {
            Config.Directory = _configDirectory;
        }

        public void Dispose()
        {
            if (Directory.Exists(_configDirectory))
            {
                Directory.Delete(_configDirectory, true);
            }
        }

        [Fact]
        public void UmbuchungSettings_SpeichertImGridGeaenderteSpaltenUndLiestSieWieder()
        {
            // The category columns are a licensed feature; without a licence the list has none.
            Assert.False(LicenseService.ProduktConfig.Features.IsAllowed(BasicFeatures.EDVKategorien));
            var settings = new UmbuchungSettings();
            Assert.Null(settings.Kategorie1);

            var grid = settings.GetColumnSettings();
            var betrag = Assert.Single(grid.Columns, c => c.ColumnId == settings.Betrag.ColumnId);
            betrag.VisibleIndex = 0;
            betrag.SortIndex = 0;
            betrag.SortDirection = System.ComponentModel.ListSortDirection.Descending;
            grid.OnColumnSettingChanged();
            settings.CheckSaveSettings();

            var wieder = new UmbuchungSettings();
            Assert.Equal(0, wieder.Betrag.DisplayIndex);
            Assert.Equal(DevExpress.Data.ColumnSortOrder.Descending, wieder.Betrag.SortOrder);
            // The default sort column stays as it was.
            Assert.Equal(DevExpress.Data.ColumnSortOrder.Ascending, wieder.KontonameValuta.SortOrder);
        }
    }
}
