using DevExpress.XtraReports.UI;
using Rendazo.MeinGeld.Services.Hinweise;

namespace Rendazo.MeinGeld.Services.Export
{
    /// <summary>
    /// Gibt Berichte in Dateien aus.
    /// </summary>
    public class ExportHelper
    {
        /// <summary>
        /// Fragt nach dem Pfad und schreibt den Bericht als PDF dorthin.
        /// </summary>
        /// <returns>true, wenn geschrieben wurde (false, wenn der Benutzer abbricht)</returns>
        public bool ExportToPdf(XtraReport report)
        {
            string path = FileDialog.Save(".pdf", "PDF Dateien(*.pdf)|*.pdf");
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            report.ExportToPdf(path, null);
            return true;
        }

        /// <summary>
        /// Öffnet die Datei mit dem Programm, das das System für ihre Art vorsieht.
        /// </summary>
        public static void OpenDocument(string path)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(path) { UseShellExecute = true });
        }
    }
}
