/*
 * A landscape A4 DevExpress report prints a grey summary box of financing figures, followed by a
 * table whose header and detail rows are handed to FinanzierungReportHelper at print time. The
 * constructor that takes a PrintHelper binds the helper's Data as the report's data source and
 * creates the report helper for this instance. ShowReport passes display on to that report helper.
 * Each time printing starts, BeforeReportPrint first fills the header labels from the PrintHelper
 * and then calls CreateColumns. InitializeComponent builds the bands, using three static methods
 * to style the value, caption and title labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Services.Base;
using System.Globalization;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Reports
{
    public class TilgungsplanReport : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Supplies every printed value. It and _reportHelper stay null when the parameterless
        /// constructor is used, so BeforeReportPrint and ShowReport need an instance built with a
        /// PrintHelper.
        /// </summary>
        private readonly PrintHelper _printHelper;
        private readonly FinanzierungReportHelper _reportHelper;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRPanel xrPanel1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRLabel _typ;
        private DevExpress.XtraReports.UI.XRLabel _name;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        /// <summary>
        /// Single-cell row that BeforeReportPrint passes to CreateColumns together with
        /// xrTableCell4.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableRow detailsRow;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRLabel _barwert;
        private DevExpress.XtraReports.UI.XRLabel _effektivzins;
        private DevExpress.XtraReports.UI.XRLabel _effektivzinsAlt;
        private DevExpress.XtraReports.UI.XRLabel xrLabel15;
        private DevExpress.XtraReports.UI.XRLabel xrLabel14;
        private DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private DevExpress.XtraReports.UI.XRLabel _restschuld;
        private DevExpress.XtraReports.UI.XRLabel _zinsen;
        private DevExpress.XtraReports.UI.XRLabel _disagio;
        private DevExpress.XtraReports.UI.XRLabel xrLabel9;
        private DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private DevExpress.XtraReports.UI.XRLabel _gesamtaufwand;
        private DevExpress.XtraReports.UI.XRLabel _effAuszahlung;
        private DevExpress.XtraReports.UI.XRLabel _nominalbetrag;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        /// <summary>
        /// Single-cell page header row that is passed to CreateColumns together with xrTableCell1.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableRow headerRow;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;

        #region Constructors

        /// <summary>
        /// Builds only the layout and binds no data.
        /// </summary>
        public TilgungsplanReport()
        {
            InitializeComponent();
        }

        public TilgungsplanReport(PrintHelper printHelper)
            : this()
        {
            // The argument is checked before anything is assigned, so a null argument never leaves
            // a report with a data source but no helper.
            if (printHelper == null)
            {
                throw new ArgumentNullException("printHelper");
            }

            _printHelper = printHelper;
            DataSource = _printHelper.Data;
            // Created last, so the helper receives a report whose DataSource is already set.
            _reportHelper = new FinanzierungReportHelper(this);
        }

        #endregion
        #region Event Delegates
        /// <summary>
        /// Daten müssen jedesmal neu ergänzt werden, da ein report mehrfach angezeigt bzw ausgedruck werden kann
        /// </summary>
        protected override void BeforeReportPrint()
        {
            base.BeforeReportPrint();
            _name.Text = _printHelper.Name;
            _typ.Text = _printHelper.Typ;

            // N2 uses the current culture, so 12345.6 prints as "12.345,60 EUR" under de-DE and
            // "12,345.60 EUR" under en-US.
            _nominalbetrag.Text = _printHelper.Nominalbetrag.ToString("N2", CultureInfo.CurrentCulture) + " EUR";
            _effAuszahlung.Text = _printHelper.EffAuszahlung.ToString("N2", CultureInfo.CurrentCulture) + " EUR";
            _gesamtaufwand.Text = _printHelper.Gesamtaufwand.ToString("N2", CultureInfo.CurrentCulture) + " EUR";

            _disagio.Text = _printHelper.Disagio.ToString("N2", CultureInfo.CurrentCulture) + " EUR";
            _zinsen.Text = _printHelper.Zinsen.ToString("N2", CultureInfo.CurrentCulture) + " EUR";
            _restschuld.Text = _printHelper.Restschuld.ToString("N2", CultureInfo.CurrentCulture) + " EUR";

            // Rates get three decimals, and "%" is appended without scaling, so the values must
            // already be percentages: 4.5 prints "4,500 %" under de-DE, while 0.045 would print
            // "0,045 %".
            _effektivzinsAlt.Text = _printHelper.EffektivzinsAlt.ToString("N3", CultureInfo.CurrentCulture) + " %";
            _effektivzins.Text = _printHelper.Effektivzins.ToString("N3", CultureInfo.CurrentCulture) + " %";
            _barwert.Text = _printHelper.Barwert.ToString("N2", CultureInfo.CurrentCulture) + " EUR";

            // Runs after the labels are filled, on every print, and receives both rows and their
            // template cells.
            _reportHelper.CreateColumns(headerRow, detailsRow, _printHelper, xrTableCell1, xrTableCell4);
        }

        /// <summary>
        /// Display is handled entirely by the report helper created in the constructor.
        /// </summary>
        public void ShowReport()
        {
            _reportHelper.ShowReport();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// No font is set, so value labels inherit the report's regular Verdana 9.75. The
        /// placeholder text is overwritten in BeforeReportPrint, and StylePriority flags set to
        /// false let the label's own borders and alignment take effect.
        /// </summary>
        private static void SetupValueLabel(XRLabel label, string name, string text, PointF location, SizeF size, DevExpress.XtraPrinting.TextAlignment alignment)
        {
            label.Borders = DevExpress.XtraPrinting.BorderSide.None;
            label.LocationFloat = new DevExpress.Utils.PointFloat(location.X, location.Y);
            label.Name = name;
            label.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            label.SizeF = size;
            label.StylePriority.UseBorders = false;
            label.StylePriority.UseTextAlignment = false;
            label.Text = text;
            label.TextAlignment = alignment;
        }

        /// <summary>
        /// Captions are bold and always right-aligned, so each caption ends just before its value
        /// column.
        /// </summary>
        private static void SetupCaptionLabel(XRLabel label, string name, string text, PointF location, SizeF size)
        {
            label.Borders = DevExpress.XtraPrinting.BorderSide.None;
            label.Font = new Font("Verdana", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label.LocationFloat = new DevExpress.Utils.PointFloat(location.X, location.Y);
            label.Name = name;
            label.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            label.SizeF = size;
            label.StylePriority.UseBorders = false;
            label.StylePriority.UseFont = false;
            label.StylePriority.UseTextAlignment = false;
            label.Text = text;
            label.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
        }

        /// <summary>
        /// All titles share a fixed 194.79 by 23 size. The control name serves as placeholder text
        /// until BeforeReportPrint writes Name or Typ.
        /// </summary>
        private static void SetupTitleLabel(XRLabel label, string name, PointF location)
        {
            label.Borders = DevExpress.XtraPrinting.BorderSide.None;
            label.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label.LocationFloat = new DevExpress.Utils.PointFloat(location.X, location.Y);
            label.Name = name;
            label.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            label.SizeF = new SizeF(194.7917F, 23F);
            label.StylePriority.UseBorders = false;
            label.StylePriority.UseFont = false;
            label.Text = name;
        }

        /// <summary>
        /// Panel and tables are 969 wide because the landscape page is 1169 wide and the left and
        /// right margins are 100 each: 1169 − 100 − 100 = 969. The summary has three caption and
        /// value pairs per column at y 62.46, 98.92 and 136.42. BeginInit and EndInit bracket the
        /// table and report setup.
        /// </summary>
        private void InitializeComponent()
        {
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            detailsRow = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            xrPanel1 = new DevExpress.XtraReports.UI.XRPanel();
            _barwert = new DevExpress.XtraReports.UI.XRLabel();
            _effektivzins = new DevExpress.XtraReports.UI.XRLabel();
            _effektivzinsAlt = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel14 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            _restschuld = new DevExpress.XtraReports.UI.XRLabel();
            _zinsen = new DevExpress.XtraReports.UI.XRLabel();
            _disagio = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            _gesamtaufwand = new DevExpress.XtraReports.UI.XRLabel();
            _effAuszahlung = new DevExpress.XtraReports.UI.XRLabel();
            _nominalbetrag = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            _typ = new DevExpress.XtraReports.UI.XRLabel();
            _name = new DevExpress.XtraReports.UI.XRLabel();
            PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            headerRow = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            ((ISupportInitialize)(xrTable2)).BeginInit();
            ((ISupportInitialize)(xrTable1)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            //
            // Detail
            //
            Detail.Controls.AddRange(new XRControl[] { xrTable2 });
            Detail.HeightF = 34.375F;
            Detail.Name = "Detail";
            Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            //
            // xrTable2
            //
            xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable2.Name = "xrTable2";
            xrTable2.Rows.AddRange(new XRTableRow[] { detailsRow });
            xrTable2.SizeF = new SizeF(968.9999F, 34.375F);
            //
            // detailsRow
            //
            detailsRow.Cells.AddRange(new XRTableCell[] { xrTableCell4 });
            detailsRow.Name = "detailsRow";
            detailsRow.Weight = 1D;
            //
            // xrTableCell4
            //
            xrTableCell4.Name = "xrTableCell4";
            xrTableCell4.StylePriority.UseTextAlignment = false;
            xrTableCell4.Text = "xrTableCell4";
            xrTableCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell4.Weight = 3D;
            //
            // TopMargin
            //
            TopMargin.Name = "TopMargin";
            TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            //
            // BottomMargin
            //
            BottomMargin.HeightF = 37.45829F;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            //
            // ReportHeader
            //
            ReportHeader.Controls.AddRange(new XRControl[] { xrPanel1 });
            ReportHeader.HeightF = 194.7917F;
            ReportHeader.Name = "ReportHeader";
            //
            // xrPanel1
            //
            xrPanel1.BackColor = Color.LightGray;
            xrPanel1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            xrPanel1.BorderWidth = 2F;
            xrPanel1.Controls.AddRange(new XRControl[] {
                _barwert,
                _effektivzins,
                _effektivzinsAlt,
                xrLabel15,
                xrLabel14,
                xrLabel13,
                _restschuld,
                _zinsen,
                _disagio,
                xrLabel9,
                xrLabel8,
                xrLabel7,
                _gesamtaufwand,
                _effAuszahlung,
                _nominalbetrag,
                xrLabel3,
                xrLabel2,
                xrLabel1,
                _typ,
                _name });
            xrPanel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrPanel1.Name = "xrPanel1";
            xrPanel1.SizeF = new SizeF(968.9999F, 194.7917F);
            xrPanel1.StylePriority.UseBackColor = false;
            xrPanel1.StylePriority.UseBorders = false;
            xrPanel1.StylePriority.UseBorderWidth = false;
            //
            // value labels, right column
            //
            SetupValueLabel(_barwert, "_barwert", "xrLabel6", new PointF(815.2499F, 136.4166F), new SizeF(143.7501F, 23F), DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            SetupValueLabel(_effektivzins, "_effektivzins", "xrLabel5", new PointF(815.2499F, 98.91663F), new SizeF(143.7501F, 23F), DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            SetupValueLabel(_effektivzinsAlt, "_effektivzinsAlt", "xrLabel4", new PointF(815.2499F, 62.45832F), new SizeF(143.7501F, 23F), DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            //
            // caption labels, right column
            //
            SetupCaptionLabel(xrLabel15, "xrLabel15", "Barwert", new PointF(659.8958F, 136.4166F), new SizeF(142.7083F, 23F));
            SetupCaptionLabel(xrLabel14, "xrLabel14", "Effektivzins", new PointF(659.8958F, 98.91663F), new SizeF(142.7083F, 23F));
            SetupCaptionLabel(xrLabel13, "xrLabel13", "Effektivzins (alt)", new PointF(659.8958F, 62.45832F), new SizeF(142.7083F, 23F));
            //
            // value labels, middle column
            //
            SetupValueLabel(_restschuld, "_restschuld", "xrLabel6", new PointF(485.4167F, 136.4166F), new SizeF(131.2499F, 23F), DevExpress.XtraPrinting.TextAlignment.MiddleRight);
            SetupValueLabel(_zinsen, "_zinsen", "xrLabel5", new PointF(485.4167F, 98.91663F), new SizeF(131.2499F, 23F), DevExpress.XtraPrinting.TextAlignment.MiddleRight);
            SetupValueLabel(_disagio, "_disagio", "xrLabel4", new PointF(485.4167F, 62.45832F), new SizeF(131.25F, 23F), DevExpress.XtraPrinting.TextAlignment.MiddleRight);
            //
            // caption labels, middle column
            //
            SetupCaptionLabel(xrLabel9, "xrLabel9", "Restschuld", new PointF(321.875F, 136.4166F), new SizeF(153.1249F, 23F));
            SetupCaptionLabel(xrLabel8, "xrLabel8", "Zinsen", new PointF(321.875F, 98.91663F), new SizeF(153.125F, 23F));
            SetupCaptionLabel(xrLabel7, "xrLabel7", "Disagio/Gebühren", new PointF(321.875F, 62.45832F), new SizeF(153.125F, 23F));
            //
            // value labels, left column
            //
            SetupValueLabel(_gesamtaufwand, "_gesamtaufwand", "_gesamtaufwand", new PointF(169.7917F, 136.4166F), new SizeF(123.9584F, 23F), DevExpress.XtraPrinting.TextAlignment.MiddleRight);
            SetupValueLabel(_effAuszahlung, "_effAuszahlung", "_effAuszahlung", new PointF(169.7917F, 98.91666F), new SizeF(123.9584F, 23F), DevExpress.XtraPrinting.TextAlignment.MiddleRight);
            SetupValueLabel(_nominalbetrag, "_nominalbetrag", "_nominalbetrag", new PointF(169.7917F, 62.45832F), new SizeF(123.9584F, 23F), DevExpress.XtraPrinting.TextAlignment.MiddleRight);
            //
            // caption labels, left column
            //
            SetupCaptionLabel(xrLabel3, "xrLabel3", "Gesamtaufwand", new PointF(11.04167F, 136.4166F), new SizeF(142.7083F, 23F));
            SetupCaptionLabel(xrLabel2, "xrLabel2", "eff. Auszahlung", new PointF(11.04167F, 98.91666F), new SizeF(142.7083F, 23F));
            SetupCaptionLabel(xrLabel1, "xrLabel1", "Nominalbetrag", new PointF(11.04167F, 62.45832F), new SizeF(142.7083F, 23F));
            //
            // _typ, _name
            //
            SetupTitleLabel(_typ, "_typ", new PointF(11.04167F, 10.00001F));
            SetupTitleLabel(_name, "_name", new PointF(352.0833F, 10.00001F));
            //
            // PageHeader
            //
            PageHeader.Controls.AddRange(new XRControl[] { xrTable1 });
            PageHeader.HeightF = 34.375F;
            PageHeader.Name = "PageHeader";
            //
            // xrTable1
            //
            xrTable1.AnchorVertical = VerticalAnchorStyles.Bottom;
            xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0.4166921F, 0F);
            xrTable1.Name = "xrTable1";
            xrTable1.Rows.AddRange(new XRTableRow[] { headerRow });
            xrTable1.SizeF = new SizeF(968.5833F, 34.375F);
            //
            // headerRow
            //
            headerRow.Cells.AddRange(new XRTableCell[] { xrTableCell1 });
            headerRow.Name = "headerRow";
            headerRow.Weight = 1D;
            //
            // xrTableCell1
            //
            xrTableCell1.CanGrow = false;
            xrTableCell1.Font = new Font("Verdana", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            xrTableCell1.Name = "xrTableCell1";
            xrTableCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 10, 0, 0, 100F);
            xrTableCell1.StylePriority.UseFont = false;
            xrTableCell1.StylePriority.UsePadding = false;
            xrTableCell1.StylePriority.UseTextAlignment = false;
            xrTableCell1.Text = "xrTableCell1";
            xrTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell1.Weight = 3D;
            //
            // PageFooter
            //
            PageFooter.Controls.AddRange(new XRControl[] { xrPageInfo1 });
            PageFooter.HeightF = 45.87502F;
            PageFooter.Name = "PageFooter";
            //
            // xrPageInfo1
            //
            xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(869F, 22.87502F);
            xrPageInfo1.Name = "xrPageInfo1";
            xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo1.SizeF = new SizeF(100F, 23F);
            xrPageInfo1.StylePriority.UseTextAlignment = false;
            xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            //
            // TilgungsplanReport
            //
            Bands.AddRange(new Band[] {
                Detail,
                TopMargin,
                BottomMargin,
                ReportHeader,
                PageHeader,
                PageFooter });
            Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Landscape = true;
            Margins = new System.Drawing.Printing.Margins(100, 100, 100, 37);
            PageHeight = 827;
            PageWidth = 1169;
            PaperKind = System.Drawing.Printing.PaperKind.A4;
            Version = "11.2";
            ((ISupportInitialize)(xrTable2)).EndInit();
            ((ISupportInitialize)(xrTable1)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
        }
    }
}
