using System.Linq;
using DevExpress.XtraReports.UI;
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Services.Interface;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Reports
{
    /// <summary>
    /// Gemeinsame Teile der Finanzierungsreports: baut die Spalten der Tabelle aus der
    /// Spaltenliste des PrintHelpers und zeigt den Report in der Druckvorschau.
    /// </summary>
    public class FinanzierungReportHelper
    {
        #region Member

        private readonly XtraReport _report;

        #endregion

        #region Constructors

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="report">der Report, dessen Tabelle und Vorschau der Helper bedient</param>
        public FinanzierungReportHelper(XtraReport report)
        {
            _report = report;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Erzeugt je Spalte des PrintHelpers eine Kopfzelle und eine gebundene Detailzelle. Die
        /// Zellen des Designers dienen als Vorlage für Schrift, Ausrichtung und Abstand und werden
        /// ersetzt; ein erneuter Aufruf (jeder Druck) baut die Spalten neu auf.
        /// </summary>
        public void CreateColumns(XRTableRow headerRow, XRTableRow detailsRow, PrintHelper printHelper, XRTableCell headerTemplate, XRTableCell detailsTemplate)
        {
            foreach (var cell in headerRow.Cells.OfType<XRTableCell>().ToList())
            {
                headerRow.Cells.Remove(cell);
            }
            foreach (var cell in detailsRow.Cells.OfType<XRTableCell>().ToList())
            {
                detailsRow.Cells.Remove(cell);
            }

            foreach (IPrintableGridItem column in printHelper.ColumnCollection)
            {
                var headerCell = new XRTableCell
                {
                    Text = column.Header,
                    Font = headerTemplate.Font,
                    Padding = headerTemplate.Padding,
                    TextAlignment = detailsTemplate.TextAlignment,
                    Weight = 1d
                };
                headerRow.Cells.Add(headerCell);

                var detailsCell = new XRTableCell
                {
                    Font = detailsTemplate.Font,
                    Padding = detailsTemplate.Padding,
                    TextAlignment = detailsTemplate.TextAlignment,
                    Weight = 1d
                };
                if (string.IsNullOrEmpty(column.StringFormat))
                {
                    detailsCell.DataBindings.Add("Text", null, column.PropertyName);
                }
                else
                {
                    detailsCell.DataBindings.Add("Text", null, column.PropertyName, column.StringFormat);
                }
                detailsRow.Cells.Add(detailsCell);
            }
        }

        /// <summary>
        /// Erstellt das Dokument und zeigt es modal in der Druckvorschau.
        /// </summary>
        public void ShowReport()
        {
            _report.CreateDocument(false);

            using (var printPreview = new Rendazo.MeinGeld.Services.Dialogs.PrintPreview.PrintPreview(_report))
            {
                printPreview.ShowDialog();
            }
        }

        #endregion
    }
}
