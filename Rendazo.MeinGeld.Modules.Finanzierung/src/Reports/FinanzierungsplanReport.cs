/*
 * Builds a landscape A4 report of a financing plan: a grey header panel with summary totals, a
 * one-cell header row and detail row, and a page number in the footer. The PrintHelper given to
 * the constructor supplies both the rows (as DataSource) and the summary values. BeforeReportPrint
 * copies the summary values into the labels, then lets FinanzierungReportHelper create the table
 * columns. The parameterless constructor only builds the layout, so printing needs the PrintHelper
 * overload.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Reports
{
    public class FinanzierungsplanReport : XtraReport
    {
        private readonly PrintHelper _printHelper;
        private readonly FinanzierungReportHelper _reportHelper;

        private IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private XRPanel xrPanel1;
        private XRLabel xrLabel3;
        private XRLabel xrLabel2;
        private XRLabel _name;
        private XRTable xrTable2;
        private XRTableRow detailsRow;
        private XRTableCell xrTableCell4;
        private XRLabel _barwert;
        private XRLabel _mischeffektivzins;
        private XRLabel xrLabel15;
        private XRLabel xrLabel14;
        private XRLabel _restschuld;
        private XRLabel _zinsen;
        private XRLabel _disagio;
        private XRLabel xrLabel9;
        private XRLabel xrLabel8;
        private XRLabel xrLabel7;
        private XRLabel _gesamtaufwand;
        private XRLabel _effAuszahlung;
        private PageHeaderBand PageHeader;
        private XRTable xrTable1;
        private XRTableRow headerRow;
        private XRTableCell xrTableCell1;
        private PageFooterBand PageFooter;
        private XRPageInfo xrPageInfo1;

        public FinanzierungsplanReport() =>
            InitializeComponent();

        public FinanzierungsplanReport(PrintHelper printHelper) : this()
        {
            if (printHelper == null)
            {
                throw new ArgumentNullException(nameof(printHelper));
            }

            _printHelper = printHelper;
            // The data source is set before the helper is created, and the helper is given this
            // report.
            DataSource = _printHelper.Data;
            _reportHelper = new FinanzierungReportHelper(this);
        }

        protected override void BeforeReportPrint()
        {
            base.BeforeReportPrint();

            _name.Text = _printHelper.Name;
            // The group and decimal separators come from the current culture, so 1234.5 prints as
            // "1,234.50 EUR" under en-US and "1.234,50 EUR" under de-DE.
            _effAuszahlung.Text = _printHelper.EffAuszahlung.ToString("#,#0.00 EUR", CultureInfo.CurrentCulture);
            _gesamtaufwand.Text = _printHelper.Gesamtaufwand.ToString("#,#0.00 EUR", CultureInfo.CurrentCulture);
            _disagio.Text = _printHelper.Disagio.ToString("#,#0.00 EUR", CultureInfo.CurrentCulture);
            _zinsen.Text = _printHelper.Zinsen.ToString("#,#0.00 EUR", CultureInfo.CurrentCulture);
            _restschuld.Text = _printHelper.Restschuld.ToString("#,#0.00 EUR", CultureInfo.CurrentCulture);
            // The percent sign is appended as text because the % format specifier would multiply
            // by 100. For example, 4.5 prints as "4.500%".
            _mischeffektivzins.Text = _printHelper.Mischeeffektivzins.ToString("0.000", CultureInfo.CurrentCulture) + "%";
            _barwert.Text = _printHelper.Barwert.ToString("#,#0.00 EUR", CultureInfo.CurrentCulture);
            // This runs after the labels are filled. It passes the single designer cell of each
            // row as the starting point for the columns.
            _reportHelper.CreateColumns(headerRow, detailsRow, _printHelper, xrTableCell1, xrTableCell4);
        }

        public void ShowReport() =>
            _reportHelper.ShowReport();

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The page is 1169 wide with margins of 100 on each side, which leaves the 969 width used
        /// by the panel and both tables.
        /// </summary>
        private void InitializeComponent()
        {
            Detail = new DetailBand();
            xrTable2 = new XRTable();
            detailsRow = new XRTableRow();
            xrTableCell4 = new XRTableCell();
            TopMargin = new TopMarginBand();
            BottomMargin = new BottomMarginBand();
            ReportHeader = new ReportHeaderBand();
            xrPanel1 = new XRPanel();
            _barwert = new XRLabel();
            _mischeffektivzins = new XRLabel();
            xrLabel15 = new XRLabel();
            xrLabel14 = new XRLabel();
            _restschuld = new XRLabel();
            _zinsen = new XRLabel();
            _disagio = new XRLabel();
            xrLabel9 = new XRLabel();
            xrLabel8 = new XRLabel();
            xrLabel7 = new XRLabel();
            _gesamtaufwand = new XRLabel();
            _effAuszahlung = new XRLabel();
            xrLabel3 = new XRLabel();
            xrLabel2 = new XRLabel();
            _name = new XRLabel();
            PageHeader = new PageHeaderBand();
            xrTable1 = new XRTable();
            headerRow = new XRTableRow();
            xrTableCell1 = new XRTableCell();
            PageFooter = new PageFooterBand();
            xrPageInfo1 = new XRPageInfo();
            ((ISupportInitialize)xrTable2).BeginInit();
            ((ISupportInitialize)xrTable1).BeginInit();
            ((ISupportInitialize)this).BeginInit();

            // Detail
            Detail.Controls.AddRange(new XRControl[] { xrTable2 });
            Detail.HeightF = 34.375f;
            Detail.Name = "Detail";
            Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
            Detail.TextAlignment = TextAlignment.TopLeft;

            // xrTable2
            xrTable2.LocationFloat = new PointFloat(0f, 0f);
            xrTable2.Name = "xrTable2";
            xrTable2.Rows.AddRange(new XRTableRow[] { detailsRow });
            xrTable2.SizeF = new SizeF(968.9999f, 34.375f);

            // detailsRow
            detailsRow.Cells.AddRange(new XRTableCell[] { xrTableCell4 });
            detailsRow.Name = "detailsRow";
            detailsRow.Weight = 1d;

            // xrTableCell4
            xrTableCell4.Name = "xrTableCell4";
            xrTableCell4.StylePriority.UseTextAlignment = false;
            xrTableCell4.Text = "xrTableCell4";
            xrTableCell4.TextAlignment = TextAlignment.MiddleRight;
            xrTableCell4.Weight = 3d;

            // TopMargin
            TopMargin.Name = "TopMargin";
            TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
            TopMargin.TextAlignment = TextAlignment.TopLeft;

            // BottomMargin
            BottomMargin.HeightF = 37.45829f;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
            BottomMargin.TextAlignment = TextAlignment.TopLeft;

            // ReportHeader
            ReportHeader.Controls.AddRange(new XRControl[] { xrPanel1 });
            ReportHeader.HeightF = 194.7917f;
            ReportHeader.Name = "ReportHeader";

            // xrPanel1
            xrPanel1.BackColor = Color.LightGray;
            xrPanel1.Borders = BorderSide.All;
            xrPanel1.BorderWidth = 2f;
            xrPanel1.Controls.AddRange(new XRControl[]
            {
                _barwert, _mischeffektivzins, xrLabel15, xrLabel14, _restschuld, _zinsen, _disagio,
                xrLabel9, xrLabel8, xrLabel7, _gesamtaufwand, _effAuszahlung, xrLabel3, xrLabel2, _name
            });
            xrPanel1.LocationFloat = new PointFloat(0f, 0f);
            xrPanel1.Name = "xrPanel1";
            xrPanel1.SizeF = new SizeF(968.9999f, 194.7917f);
            xrPanel1.StylePriority.UseBackColor = false;
            xrPanel1.StylePriority.UseBorders = false;
            xrPanel1.StylePriority.UseBorderWidth = false;

            // _barwert
            _barwert.Borders = BorderSide.None;
            _barwert.LocationFloat = new PointFloat(811.0833f, 99.95829f);
            _barwert.Name = "_barwert";
            _barwert.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            _barwert.SizeF = new SizeF(143.7501f, 23f);
            _barwert.StylePriority.UseBorders = false;
            _barwert.StylePriority.UseTextAlignment = false;
            _barwert.Text = "xrLabel6";
            _barwert.TextAlignment = TextAlignment.MiddleLeft;

            // _mischeffektivzins
            _mischeffektivzins.Borders = BorderSide.None;
            _mischeffektivzins.LocationFloat = new PointFloat(811.0833f, 62.45832f);
            _mischeffektivzins.Name = "_mischeffektivzins";
            _mischeffektivzins.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            _mischeffektivzins.SizeF = new SizeF(143.7501f, 23f);
            _mischeffektivzins.StylePriority.UseBorders = false;
            _mischeffektivzins.StylePriority.UseTextAlignment = false;
            _mischeffektivzins.Text = "xrLabel5";
            _mischeffektivzins.TextAlignment = TextAlignment.MiddleLeft;

            // xrLabel15
            xrLabel15.Borders = BorderSide.None;
            xrLabel15.Font = new Font("Verdana", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            xrLabel15.LocationFloat = new PointFloat(655.7292f, 99.95829f);
            xrLabel15.Name = "xrLabel15";
            xrLabel15.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel15.SizeF = new SizeF(142.7083f, 23f);
            xrLabel15.StylePriority.UseBorders = false;
            xrLabel15.StylePriority.UseFont = false;
            xrLabel15.StylePriority.UseTextAlignment = false;
            xrLabel15.Text = "Barwert";
            xrLabel15.TextAlignment = TextAlignment.MiddleRight;

            // xrLabel14
            xrLabel14.Borders = BorderSide.None;
            xrLabel14.Font = new Font("Verdana", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            xrLabel14.LocationFloat = new PointFloat(655.7292f, 62.45832f);
            xrLabel14.Name = "xrLabel14";
            xrLabel14.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel14.SizeF = new SizeF(142.7083f, 23f);
            xrLabel14.StylePriority.UseBorders = false;
            xrLabel14.StylePriority.UseFont = false;
            xrLabel14.StylePriority.UseTextAlignment = false;
            xrLabel14.Text = "Mischeffektivzins";
            xrLabel14.TextAlignment = TextAlignment.MiddleRight;

            // _restschuld
            _restschuld.Borders = BorderSide.None;
            _restschuld.LocationFloat = new PointFloat(169.7917f, 136.4166f);
            _restschuld.Name = "_restschuld";
            _restschuld.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            _restschuld.SizeF = new SizeF(123.9584f, 23f);
            _restschuld.StylePriority.UseBorders = false;
            _restschuld.StylePriority.UseTextAlignment = false;
            _restschuld.Text = "xrLabel6";
            _restschuld.TextAlignment = TextAlignment.MiddleRight;

            // _zinsen
            _zinsen.Borders = BorderSide.None;
            _zinsen.LocationFloat = new PointFloat(485.4167f, 98.91663f);
            _zinsen.Name = "_zinsen";
            _zinsen.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            _zinsen.SizeF = new SizeF(131.2499f, 23f);
            _zinsen.StylePriority.UseBorders = false;
            _zinsen.StylePriority.UseTextAlignment = false;
            _zinsen.Text = "xrLabel5";
            _zinsen.TextAlignment = TextAlignment.MiddleRight;

            // _disagio
            _disagio.Borders = BorderSide.None;
            _disagio.LocationFloat = new PointFloat(485.4167f, 62.45832f);
            _disagio.Name = "_disagio";
            _disagio.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            _disagio.SizeF = new SizeF(131.25f, 23f);
            _disagio.StylePriority.UseBorders = false;
            _disagio.StylePriority.UseTextAlignment = false;
            _disagio.Text = "xrLabel4";
            _disagio.TextAlignment = TextAlignment.MiddleRight;

            // xrLabel9
            xrLabel9.Borders = BorderSide.None;
            xrLabel9.Font = new Font("Verdana", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            xrLabel9.LocationFloat = new PointFloat(11.04167f, 136.4166f);
            xrLabel9.Name = "xrLabel9";
            xrLabel9.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel9.SizeF = new SizeF(142.7083f, 23f);
            xrLabel9.StylePriority.UseBorders = false;
            xrLabel9.StylePriority.UseFont = false;
            xrLabel9.StylePriority.UseTextAlignment = false;
            xrLabel9.Text = "Restschuld";
            xrLabel9.TextAlignment = TextAlignment.MiddleRight;

            // xrLabel8
            xrLabel8.Borders = BorderSide.None;
            xrLabel8.Font = new Font("Verdana", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            xrLabel8.LocationFloat = new PointFloat(321.875f, 98.91663f);
            xrLabel8.Name = "xrLabel8";
            xrLabel8.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel8.SizeF = new SizeF(153.125f, 23f);
            xrLabel8.StylePriority.UseBorders = false;
            xrLabel8.StylePriority.UseFont = false;
            xrLabel8.StylePriority.UseTextAlignment = false;
            xrLabel8.Text = "Zinsen";
            xrLabel8.TextAlignment = TextAlignment.MiddleRight;

            // xrLabel7
            xrLabel7.Borders = BorderSide.None;
            xrLabel7.Font = new Font("Verdana", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            xrLabel7.LocationFloat = new PointFloat(321.875f, 62.45832f);
            xrLabel7.Name = "xrLabel7";
            xrLabel7.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel7.SizeF = new SizeF(153.125f, 23f);
            xrLabel7.StylePriority.UseBorders = false;
            xrLabel7.StylePriority.UseFont = false;
            xrLabel7.StylePriority.UseTextAlignment = false;
            xrLabel7.Text = "Disagio/Gebühren";
            xrLabel7.TextAlignment = TextAlignment.MiddleRight;

            // _gesamtaufwand
            _gesamtaufwand.Borders = BorderSide.None;
            _gesamtaufwand.LocationFloat = new PointFloat(169.7917f, 98.91663f);
            _gesamtaufwand.Name = "_gesamtaufwand";
            _gesamtaufwand.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            _gesamtaufwand.SizeF = new SizeF(123.9584f, 23f);
            _gesamtaufwand.StylePriority.UseBorders = false;
            _gesamtaufwand.StylePriority.UseTextAlignment = false;
            _gesamtaufwand.Text = "_gesamtaufwand";
            _gesamtaufwand.TextAlignment = TextAlignment.MiddleRight;

            // _effAuszahlung
            _effAuszahlung.Borders = BorderSide.None;
            _effAuszahlung.LocationFloat = new PointFloat(169.7917f, 62.45832f);
            _effAuszahlung.Name = "_effAuszahlung";
            _effAuszahlung.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            _effAuszahlung.SizeF = new SizeF(123.9584f, 23f);
            _effAuszahlung.StylePriority.UseBorders = false;
            _effAuszahlung.StylePriority.UseTextAlignment = false;
            _effAuszahlung.Text = "_effAuszahlung";
            _effAuszahlung.TextAlignment = TextAlignment.MiddleRight;

            // xrLabel3
            xrLabel3.Borders = BorderSide.None;
            xrLabel3.Font = new Font("Verdana", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            xrLabel3.LocationFloat = new PointFloat(11.04167f, 98.91663f);
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel3.SizeF = new SizeF(142.7083f, 23f);
            xrLabel3.StylePriority.UseBorders = false;
            xrLabel3.StylePriority.UseFont = false;
            xrLabel3.StylePriority.UseTextAlignment = false;
            xrLabel3.Text = "Gesamtaufwand";
            xrLabel3.TextAlignment = TextAlignment.MiddleRight;

            // xrLabel2
            xrLabel2.Borders = BorderSide.None;
            xrLabel2.Font = new Font("Verdana", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            xrLabel2.LocationFloat = new PointFloat(11.04167f, 62.45832f);
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel2.SizeF = new SizeF(142.7083f, 23f);
            xrLabel2.StylePriority.UseBorders = false;
            xrLabel2.StylePriority.UseFont = false;
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.Text = "eff. Auszahlung";
            xrLabel2.TextAlignment = TextAlignment.MiddleRight;

            // _name
            _name.Borders = BorderSide.None;
            _name.Font = new Font("Verdana", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            _name.LocationFloat = new PointFloat(352.0833f, 10.00001f);
            _name.Name = "_name";
            _name.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            _name.SizeF = new SizeF(194.7917f, 23f);
            _name.StylePriority.UseBorders = false;
            _name.StylePriority.UseFont = false;
            _name.Text = "_name";

            // PageHeader
            PageHeader.Controls.AddRange(new XRControl[] { xrTable1 });
            PageHeader.HeightF = 34.375f;
            PageHeader.Name = "PageHeader";

            // xrTable1
            xrTable1.AnchorVertical = VerticalAnchorStyles.Bottom;
            xrTable1.LocationFloat = new PointFloat(0.4166921f, 0f);
            xrTable1.Name = "xrTable1";
            xrTable1.Rows.AddRange(new XRTableRow[] { headerRow });
            xrTable1.SizeF = new SizeF(968.5833f, 34.375f);

            // headerRow
            headerRow.Cells.AddRange(new XRTableCell[] { xrTableCell1 });
            headerRow.Name = "headerRow";
            headerRow.Weight = 1d;

            // xrTableCell1
            xrTableCell1.CanGrow = false;
            xrTableCell1.Font = new Font("Verdana", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            xrTableCell1.Name = "xrTableCell1";
            xrTableCell1.Padding = new PaddingInfo(0, 10, 0, 0, 100f);
            xrTableCell1.StylePriority.UseFont = false;
            xrTableCell1.StylePriority.UsePadding = false;
            xrTableCell1.StylePriority.UseTextAlignment = false;
            xrTableCell1.Text = "xrTableCell1";
            xrTableCell1.TextAlignment = TextAlignment.MiddleRight;
            xrTableCell1.Weight = 3d;

            // PageFooter
            PageFooter.Controls.AddRange(new XRControl[] { xrPageInfo1 });
            PageFooter.HeightF = 45.87502f;
            PageFooter.Name = "PageFooter";

            // xrPageInfo1
            xrPageInfo1.LocationFloat = new PointFloat(869f, 22.87502f);
            xrPageInfo1.Name = "xrPageInfo1";
            xrPageInfo1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            xrPageInfo1.SizeF = new SizeF(100f, 23f);
            xrPageInfo1.StylePriority.UseTextAlignment = false;
            xrPageInfo1.TextAlignment = TextAlignment.MiddleRight;

            // FinanzierungsplanReport
            Bands.AddRange(new Band[] { Detail, TopMargin, BottomMargin, ReportHeader, PageHeader, PageFooter });
            Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Landscape = true;
            Margins = new Margins(100, 100, 100, 37);
            PageHeight = 827;
            PageWidth = 1169;
            PaperKind = PaperKind.A4;
            Version = "11.2";
            ((ISupportInitialize)xrTable2).EndInit();
            ((ISupportInitialize)xrTable1).EndInit();
            ((ISupportInitialize)this).EndInit();
        }
    }
}
