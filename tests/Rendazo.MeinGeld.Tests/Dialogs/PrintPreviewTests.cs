using System;
using System.Drawing.Printing;
using System.IO;
using DevExpress.XtraReports.UI;
using Rendazo.MeinGeld.Services.Configurations;
using Xunit;

namespace Rendazo.MeinGeld.Tests.Dialogs
{
    /// <summary>
    /// The print preview (Windows Forms, runs under Xvfb): it shows a report with the margins stored
    /// for the report type and stores the margins changed while it was open.
    /// </summary>
    [Collection(TestStore.Collection)]
    public class PrintPreviewTests : IDisposable
    {
        private readonly string _configDirectory = Path.Combine(Path.GetTempPath(), "MeinGeldConfig_" + Guid.NewGuid().ToString("N"));

        public PrintPreviewTests()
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
        public void PrintPreview_ZeigtDenBerichtMitGespeichertenRaendernUndSpeichertGeaenderte()
        {
            var report = new XtraReport { Margins = new Margins(60, 60, 60, 60) };
            Config.SetProperty(Config.Scope.Local, "PrintPreview", "XtraReport.Left", 80);

            using (var preview = new Services.Dialogs.PrintPreview.PrintPreview(report))
            {
                preview.Show();
                // Left comes from the stored value, the other sides keep the report's own margins.
                Assert.Equal(80, report.PrintingSystem.PageSettings.LeftMargin);
                Assert.Equal(60, report.PrintingSystem.PageSettings.TopMargin);

                report.PrintingSystem.PageSettings.TopMargin = 40;
                preview.Close();
            }

            Assert.Equal(40, Config.GetIntProperty("PrintPreview", "XtraReport.Top", 0));
            Assert.Equal(80, Config.GetIntProperty("PrintPreview", "XtraReport.Left", 0));
            // An unchanged margin is not written.
            Assert.Equal(-1, Config.GetIntProperty("PrintPreview", "XtraReport.Right", -1));
        }
    }
}
