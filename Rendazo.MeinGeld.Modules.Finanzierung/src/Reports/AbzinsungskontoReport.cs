/*
 * Builds a landscape A4 report of a discounting account in code and shows it in a print preview
 * through the shared finance report helper. The constructor stores the view model, builds the
 * bands from its amounts, then binds its Collection, so the detail band prints one row per item.
 * The page header repeats the column titles on each page.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Rendazo.MeinGeld.Modules.Finanzierung.Dialogs;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Reports
{
    /// <summary>
    /// Querformat-A4-Ausdruck des Abzinsungskontos: Kopfbereich mit den Beträgen der
    /// Vorfälligkeitsberechnung, eine Tabellenzeile je Zahlung und Seitenzahlen im Fuß.
    /// </summary>
    public class AbzinsungskontoReport : XtraReport
    {
        #region Member

        private readonly AbzinsungskontoViewModel _viewModel;
        private readonly FinanzierungReportHelper _reportHelper;

        /// <summary>
        /// These are ten columns, each with equal weight across the 969-unit table width. Each
        /// property name is bound on the collection items, and a null format binds the raw value.
        /// </summary>
        private static readonly (string Header, string PropertyName, string Format)[] Spalten =
        {
            ("Datum", "Datum", "{0:dd.MM.yyyy}"),
            ("Zinstage", "Zinstage", null),
            ("Typ", "Typ", null),
            ("Bewegung", "Bewegung", "{0:N2}"),
            ("Kapitalrest", "Kapitalrest", "{0:N2}"),
            ("Zinssatz", "Zinssatz", "{0:N3}"),
            ("Diskontfaktor", "Diskontfaktor", "{0:N6}"),
            ("Rate", "Rate", "{0:N2}"),
            ("RSP", "Rsp", "{0:N2}"),
            ("Zahllast", "Zahllast", "{0:N2}")
        };

        #endregion

        #region Constructors

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="viewModel">das Abzinsungskonto, dessen Zeilen und Beträge gedruckt werden</param>
        public AbzinsungskontoReport(AbzinsungskontoViewModel viewModel)
        {
            // This must come before InitializeComponent, which reads the amounts from the view
            // model. It turns them into fixed label text at construction, so later changes to the
            // amounts are not printed.
            _viewModel = viewModel;
            InitializeComponent();
            DataSource = _viewModel.Collection;
            _reportHelper = new FinanzierungReportHelper(this);
        }

        #endregion

        #region Methods

        public void ShowReport()
        {
            _reportHelper.ShowReport();
        }

        /// <summary>
        /// The header amounts are laid out in two columns. The first four sit at x 10 and the rest
        /// at x 480, in rows 25 apart starting at y 40. For example, index 5 (Bearbeitungsgebühr)
        /// lands at x 480, y 65, with its right-aligned amount at x 710.
        /// </summary>
        private void InitializeComponent()
        {
            var topMargin = new TopMarginBand { Name = "TopMargin", HeightF = 100f };
            var bottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 37f };

            // Kopfbereich mit den Beträgen
            var panel = new XRPanel
            {
                Name = "xrPanel1",
                BackColor = Color.LightGray,
                Borders = BorderSide.All,
                BorderWidth = 2f,
                LocationFloat = new PointFloat(0f, 0f),
                SizeF = new SizeF(969f, 150f)
            };
            panel.StylePriority.UseBackColor = false;
            panel.StylePriority.UseBorders = false;
            panel.StylePriority.UseBorderWidth = false;

            var werte = new (string Text, double Betrag)[]
            {
                ("Restschuld", _viewModel.Restschuld),
                ("Zahllast", _viewModel.Zahllast),
                ("Verwaltungskosten", _viewModel.Verwaltungskosten),
                ("Risikokosten", _viewModel.Risikokosten),
                ("Vorfälligkeitsentschädigung", _viewModel.Vorfaelligkeit),
                ("Bearbeitungsgebühr", _viewModel.Bearbeitungsgebuehr),
                ("Ablösebetrag", _viewModel.Abloesebetrag)
            };
            var titel = CreateLabel("Abzinsungskonto", 10f, 10f, 400f, true);
            panel.Controls.Add(titel);
            for (int i = 0; i < werte.Length; i++)
            {
                float x = i < 4 ? 10f : 480f;
                float y = 40f + (i % 4) * 25f;
                panel.Controls.Add(CreateLabel(werte[i].Text, x, y, 220f, true));
                var betrag = CreateLabel(werte[i].Betrag.ToString("#,#0.00 EUR", CultureInfo.CurrentCulture), x + 230f, y, 200f, false);
                betrag.TextAlignment = TextAlignment.MiddleRight;
                panel.Controls.Add(betrag);
            }

            var reportHeader = new ReportHeaderBand { Name = "ReportHeader", HeightF = 170f };
            reportHeader.Controls.AddRange(new XRControl[] { panel });

            // Spaltenköpfe und Detailzeile
            var headerRow = new XRTableRow { Name = "headerRow", Weight = 1d };
            var detailsRow = new XRTableRow { Name = "detailsRow", Weight = 1d };
            foreach (var spalte in Spalten)
            {
                var headerCell = new XRTableCell
                {
                    Text = spalte.Header,
                    Font = new Font("Verdana", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0),
                    TextAlignment = TextAlignment.MiddleRight,
                    Weight = 1d
                };
                headerRow.Cells.Add(headerCell);

                var detailsCell = new XRTableCell { TextAlignment = TextAlignment.MiddleRight, Weight = 1d };
                if (spalte.Format == null)
                {
                    detailsCell.DataBindings.Add("Text", null, spalte.PropertyName);
                }
                else
                {
                    detailsCell.DataBindings.Add("Text", null, spalte.PropertyName, spalte.Format);
                }
                detailsRow.Cells.Add(detailsCell);
            }

            var headerTable = new XRTable { Name = "xrTable1", LocationFloat = new PointFloat(0f, 0f), SizeF = new SizeF(969f, 25f) };
            headerTable.Rows.AddRange(new[] { headerRow });
            var pageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 25f };
            pageHeader.Controls.AddRange(new XRControl[] { headerTable });

            var detailsTable = new XRTable { Name = "xrTable2", LocationFloat = new PointFloat(0f, 0f), SizeF = new SizeF(969f, 25f) };
            detailsTable.Rows.AddRange(new[] { detailsRow });
            var detail = new DetailBand { Name = "Detail", HeightF = 25f };
            detail.Controls.AddRange(new XRControl[] { detailsTable });

            var pageInfo = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new PointFloat(869f, 0f), SizeF = new SizeF(100f, 23f) };
            var pageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 30f };
            pageFooter.Controls.AddRange(new XRControl[] { pageInfo });

            Bands.AddRange(new Band[] { detail, topMargin, bottomMargin, reportHeader, pageHeader, pageFooter });
            Landscape = true;
            Margins = new Margins(100, 100, 100, 37);
            PageHeight = 827;
            PageWidth = 1169;
            PaperKind = PaperKind.A4;
        }

        private static XRLabel CreateLabel(string text, float x, float y, float width, bool fett)
        {
            var label = new XRLabel
            {
                Text = text,
                Borders = BorderSide.None,
                LocationFloat = new PointFloat(x, y),
                SizeF = new SizeF(width, 23f),
                Padding = new PaddingInfo(2, 2, 0, 0, 100f),
                TextAlignment = TextAlignment.MiddleLeft
            };
            if (fett)
            {
                label.Font = new Font("Verdana", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            }
            return label;
        }

        #endregion
    }
}
