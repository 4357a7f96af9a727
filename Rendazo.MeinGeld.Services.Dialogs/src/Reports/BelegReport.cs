/*
 * Builds a printable voucher for a list of bookings, one page group per booking, showing account
 * and counterparty data, booking dates and text, amounts with VAT, and a table of split bookings.
 * The constructor only stores the list as DataSource. At print time BeforeReportPrint adds
 * grouping by BuchungID, then SetBindings wires every label and table cell to booking properties,
 * and then SetFormattingRules attaches per-record rules for colouring and visibility. Both steps
 * read DataSource, so it must be set before printing starts. ShowReport builds the document and
 * shows it in a modal PrintPreview dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.Utils;
using Rendazo.MeinGeld.Services.Dialogs.PrintPreview;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Rendazo.MeinGeld.LetsTrade.Constanten;

namespace Rendazo.MeinGeld.Services.Dialogs.Reports
{
    public class BelegReport : DevExpress.XtraReports.UI.XtraReport
    {
        private IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private PageHeaderBand PageHeader;
        private XRLine xrLine1;
        private XRLabel xrLabel1;
        private GroupHeaderBand GroupHeader1;
        private XRPanel xrPanel2;
        private XRLabel _details;
        private XRLabel valuta;
        private XRLabel datum;
        private XRLabel vwz;
        private XRLabel xrLabel24;
        private XRLabel xrLabel25;
        private XRLabel xrLabel26;
        private XRLine xrLine3;
        private XRLabel xrLabel27;
        private XRPanel xrPanel1;
        private XRLabel empfKonto;
        private XRLabel empfBank;
        private XRLabel empfBlz;
        private XRLabel xrLabel10;
        private XRLabel xrLabel9;
        private XRLabel xrLabel8;
        private XRLabel _empfLabel;
        private XRLabel bank;
        private XRLabel iban;
        private XRLabel _konto;
        private XRLabel xrLabel5;
        private XRLabel xrLabel4;
        private XRLabel xrLabel3;
        private XRLine xrLine2;
        private XRLabel xrLabel2;
        private XRLabel waehrung;
        private XRLabel kursLabel;
        private XRLine xrLine4;
        private XRLabel xrLabel19;
        private XRLabel betragHauswaehrung;
        private XRLabel xrLabel29;
        private XRLine xrLine6;
        private XRLine xrLine5;
        private XRLabel empfaenger;
        private FormattingRule formattingRule1;
        private FormattingRule formattingRule2;
        private XRLabel buchungsNr;
        private XRLabel buchungsNrLabel;
        private XRLabel mwstAnteil;
        private XRLabel netto;
        private XRLabel mwstSatz;
        private XRLabel kurs;
        private XRLabel mwstAnteilLabel;
        private XRLabel xrLabel13;
        private XRLabel mwstSatzLabel;
        private XRLabel nettoLabel;
        private XRPanel panel2;
        private XRPageInfo xrPageInfo1;
        private XRLabel waehrungBetrag;
        private XRLabel betrag;
        private XRLabel xrLabel11;
        private DetailReportBand DetailReport;
        private DetailBand Detail1;
        /// <summary>
        /// Content table for the split bookings: one row per element of SplittBuchungSet, with
        /// cells in the same order and nearly the same weights as the header cells in _tableHeader.
        /// </summary>
        private XRTable _tableContent;
        private XRTableRow xrTableRow2;
        private XRTableCell _spltbeschreibungColumn;
        private XRTableCell _steuerColumn;
        private XRTableCell _mwstColumn;
        private ReportHeaderBand ReportHeader;
        private XRTable _tableHeader;
        private XRTableRow xrTableRow1;
        private XRTableCell _splitbeschreibungHeader;
        private XRTableCell _steuerHeader;
        private XRTableCell _mwstHeader;
        private XRTableCell _kategorieColumn;
        private XRTableCell _betragColumn;
        private XRLabel xrLabel14;
        private XRTableCell _kategorieHeader;
        private XRTableCell _betragHeader;
        private XRLine xrLine7;
        private XRLabel empfIban;
        private XRLabel ibanLabel;
        private XRLabel empfBic;
        private XRLabel bicLabel;
        private XRLabel _aufLabel;
        private XRLabel _sepaFields;
        private XRLabel _details2;
        /// <summary>
        /// The three free-category cells are removed from their rows at print time when the
        /// matching tree is not shown.
        /// </summary>
        private XRTableCell _frei1Column;
        private XRTableCell _frei2Column;
        private XRTableCell _frei3Column;
        private XRTableCell _frei1Header;
        private XRTableCell _frei2Header;
        private XRTableCell _frei3Header;

        /// <summary>
        /// Builds only the layout. No data is bound until BeforeReportPrint runs.
        /// </summary>
        public BelegReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each booking in the list becomes its own group, so a list of 3 bookings prints 3 groups.
        /// </summary>
        public BelegReport(IList<Buchung> datasource) : this()
        {
            DataSource = datasource;
        }

        protected override void BeforeReportPrint()
        {
            base.BeforeReportPrint();

            // Records are grouped by BuchungID, and PageBreak.BeforeBand starts every group on a
            // new page. Consecutive records with the same BuchungID share one header.
            GroupHeader1.GroupFields.Add(new GroupField("BuchungID"));
            GroupHeader1.PageBreak = PageBreak.BeforeBand;

            // Bindings and rules are attached here and not in the constructor because both read
            // this.DataSource, which the constructor sets only after InitializeComponent.
            SetBindings();
            SetFormattingRules();
        }

        private void SetBindings()
        {
            // Währung
            var hausWaehrung = DataProviderContainer.Resolve<IWaehrungsCache>();
            // Abbreviation of the home currency. It is used only in fixed label texts and replaces
            // the "[EUR]" texts set in the layout.
            string hw = hausWaehrung.Hauswaehrung.Kuerzel;

            // Binding paths walk nested properties of each booking, for example
            // Konto.Bank.Bankname.
            _konto.DataBindings.Add("Text", this.DataSource, "Konto.Kontoname");
            iban.DataBindings.Add("Text", this.DataSource, "Konto.IbanSeparated");
            bank.DataBindings.Add("Text", this.DataSource, "Konto.Bank.Bankname");
            empfaenger.DataBindings.Add("Text", this.DataSource, "Empfaenger");
            empfBlz.DataBindings.Add("Text", this.DataSource, "EmpfBLZ");
            empfBic.DataBindings.Add("Text", this.DataSource, "EmpfBLZ");
            empfBank.DataBindings.Add("Text", this.DataSource, "EmpfBank.Bankname");
            empfKonto.DataBindings.Add("Text", this.DataSource, "EmpfKontonummer");
            empfIban.DataBindings.Add("Text", this.DataSource, "EmpfIban");
            // The format prints two-digit day and month and a four-digit year, separated by dots.
            datum.DataBindings.Add("Text", this.DataSource, "Buchungsdatum", "{0:dd.MM.yyyy}");
            valuta.DataBindings.Add("Text", this.DataSource, "Valuta", "{0:dd.MM.yyyy}");
            vwz.DataBindings.Add("Text", this.DataSource, "Verwendungszweck");
            // With the professional export feature, the category details are split over _details
            // and _details2. Without it, _details shows details without categories and _details2
            // is hidden.
            if (LicenseService.ProduktConfig.Features.IsAllowed(BasicFeatures.ExPortProfessional))
            {
                _details.DataBindings.Add("Text", this.DataSource, "DetailsWithCategoriesForBelegDruckLabel");
                _details2.DataBindings.Add("Text", this.DataSource, "DetailsWithCategoriesForBelegDruck");
            }
            else
            {
                _details.DataBindings.Add("Text", this.DataSource, "DetailsWithoutCategoriesForBelegDruck");
                _details2.Visible = false;
            }
            buchungsNr.DataBindings.Add("Text", this.DataSource, "BuchNummer");

            // Konto-Währung
            kurs.DataBindings.Add("Text", this.DataSource, "Kurs", "{0:N5}");
            waehrung.DataBindings.Add("Text", this.DataSource, "Konto.Waehrung.Kuerzel");
            // A rate of 19 prints as "19.00 %" (the separator depends on culture).
            mwstSatz.DataBindings.Add("Text", this.DataSource, "MWSTSatz", "{0:N2} %");
            netto.DataBindings.Add("Text", this.DataSource, "Netto", "{0:N2}");
            mwstAnteil.DataBindings.Add("Text", this.DataSource, "MwstAmount", "{0:N2}");
            betragHauswaehrung.DataBindings.Add("Text", this.DataSource, "BetragHauswaehrung", "{0:N2}");

            // Konto-Währung
            betrag.DataBindings.Add("Text", this.DataSource, "Betrag", "{0:N2}");
            // Wraps the account currency code in square brackets, for example "[USD]".
            waehrungBetrag.DataBindings.Add("Text", this.DataSource, "Konto.Waehrung.Kuerzel", "[{0}]");

            // With home currency "EUR" this gives "Netto [EUR]".
            nettoLabel.Text = "Netto [" + hw + "]";
            mwstAnteilLabel.Text = "MwSt-Anteil [" + hw + "]";
            xrLabel29.Text = "Betrag [" + hw + "]";

            IBaumManager baumManager = DataProviderContainer.Resolve<IBaumManager>();
            _frei1Header.Text = baumManager.Baum3.Bezeichnung;
            // A hidden tree removes both its header cell and its content cell, so the header row
            // and content row keep the same column count and stay aligned.
            if (!baumManager.Baum3.Show)
            {
                xrTableRow1.Cells.Remove(_frei1Header);
                xrTableRow2.Cells.Remove(_frei1Column);
            }
            _frei2Header.Text = baumManager.Baum4.Bezeichnung;
            if (!baumManager.Baum4.Show)
            {
                xrTableRow1.Cells.Remove(_frei2Header);
                xrTableRow2.Cells.Remove(_frei2Column);
            }
            _frei3Header.Text = baumManager.Baum5.Bezeichnung;
            if (!baumManager.Baum5.Show)
            {
                xrTableRow1.Cells.Remove(_frei3Header);
                xrTableRow2.Cells.Remove(_frei3Column);
            }


            // Detail-Report
            DetailReport.DataMember = "SplittBuchungSet";

            // A null data source makes the cell resolve against the report data through the
            // DetailReport member SplittBuchungSet, once per split booking.
            _spltbeschreibungColumn.DataBindings.Add("Text", null, "SplittBuchungSet.Verwendungszweck");
            _kategorieColumn.DataBindings.Add("Text", null, "SplittBuchungSet.Kategorie1.Kategoriename");
            _steuerColumn.DataBindings.Add("Text", null, "SplittBuchungSet.Kategorie2.Kategoriename");
            _frei1Column.DataBindings.Add("Text", null, "SplittBuchungSet.Kategorie3.Kategoriename");
            _frei2Column.DataBindings.Add("Text", null, "SplittBuchungSet.Kategorie4.Kategoriename");
            _frei3Column.DataBindings.Add("Text", null, "SplittBuchungSet.Kategorie5.Kategoriename");
            _mwstColumn.DataBindings.Add("Text", null, "SplittBuchungSet.MWSTSatz", "{0:N2}");
            _betragColumn.DataBindings.Add("Text", null, "SplittBuchungSet.Betrag", "{0:N2}");
            _betragHeader.Text = "Betrag (" + hw + ")";
            
            // Replaces the layout's placeholder text with the SEPA field text of each booking.
            _sepaFields.DataBindings.Add("Text", null, "SepaFieldsForBelegDruck");
        }

        /// <summary>
        /// Each rule is added to FormattingRuleSheet and gets the report's DataSource. Its
        /// condition is evaluated per record, and its formatting applies only to records where the
        /// condition is true.
        /// </summary>
        private void SetFormattingRules()
        {
            FormattingRule fr;

            fr = new FormattingRule();
            FormattingRuleSheet.Add(fr);
            fr.DataSource = DataSource;
            fr.DataMember = DataMember;
            // The colour is decided by the sign of the account-currency Betrag, even though the
            // rule is attached to the home-currency amount.
            fr.Condition = "Betrag < 0";
            fr.Formatting.ForeColor = System.Drawing.Color.Red;
            betragHauswaehrung.FormattingRules.Add(fr);

            fr = new FormattingRule();
            FormattingRuleSheet.Add(fr);
            fr.DataSource = DataSource;
            fr.DataMember = DataMember;
            fr.Condition = "Betrag < 0";
            fr.Formatting.Visible = DefaultBoolean.False;
            // _aufLabel and _empfLabel sit at the same spot. A negative amount hides
            // "Auftraggeber:" and a positive one hides "Empfänger:".
            _aufLabel.FormattingRules.Add(fr);

            fr = new FormattingRule();
            FormattingRuleSheet.Add(fr);
            fr.DataSource = DataSource;
            fr.DataMember = DataMember;
            fr.Condition = "Betrag > 0";
            fr.Formatting.Visible = DefaultBoolean.False;
            _empfLabel.FormattingRules.Add(fr);

            fr = new FormattingRule();
            FormattingRuleSheet.Add(fr);
            fr.DataSource = DataSource;
            
            // Hides the "Buchungs-Nr.:" caption when BuchNummer is null or empty.
            fr.Condition = "IsNullOrEmpty(BuchNummer)";
            fr.Formatting.Visible = DefaultBoolean.False;
            buchungsNrLabel.FormattingRules.Add(fr);

            fr = new FormattingRule();
            FormattingRuleSheet.Add(fr);
            fr.DataSource = DataSource;
            // When the account already uses the home currency, the separate account-currency
            // amount row (caption, currency and value) is hidden.
            fr.Condition = "Konto.Waehrung.HausWaehrung == true";
            fr.Formatting.Visible = DefaultBoolean.False;
            betrag.FormattingRules.Add(fr);
            waehrungBetrag.FormattingRules.Add(fr);
            xrLabel11.FormattingRules.Add(fr);


            fr = new FormattingRule();
            FormattingRuleSheet.Add(fr);
            fr.DataSource = DataSource;
            fr.DataMember = DataMember;
            fr.Condition = "Betrag < 0";
            fr.Formatting.ForeColor = System.Drawing.Color.Red;
            betrag.FormattingRules.Add(fr);

            fr = new FormattingRule();
            FormattingRuleSheet.Add(fr);
            fr.DataSource = DataSource;
            // This rule is evaluated against the split collection, so bookings without split
            // bookings print no "Splitbuchungen" section at all.
            fr.DataMember = "SplittBuchungSet";
            fr.Condition = "Count == 0";
            fr.Formatting.Visible = DefaultBoolean.False;
            DetailReport.FormattingRules.Add(fr);

            fr = new FormattingRule();
            FormattingRuleSheet.Add(fr);
            fr.DataSource = DataSource;
            fr.DataMember = DataMember;
            // For SEPA bookings the BLZ and account-number lines are hidden.
            fr.Condition = "IsSepa == true";
            fr.Formatting.Visible = DefaultBoolean.False;

            xrLabel8.FormattingRules.Add(fr);
            xrLabel10.FormattingRules.Add(fr);
            empfBlz.FormattingRules.Add(fr);
            empfKonto.FormattingRules.Add(fr);

            fr = new FormattingRule();
            FormattingRuleSheet.Add(fr);
            fr.DataSource = DataSource;
            fr.DataMember = DataMember;
            // BIC and IBAN controls start hidden in the layout and become visible only for SEPA
            // records. They share their positions with empfBlz and empfKonto, so SEPA swaps which
            // pair is printed.
            fr.Condition = "IsSepa == true";
            fr.Formatting.Visible = DefaultBoolean.True;

            bicLabel.FormattingRules.Add(fr);
            empfBic.FormattingRules.Add(fr);
            ibanLabel.FormattingRules.Add(fr);
            empfIban.FormattingRules.Add(fr);
        }

        public void ShowReport()
        {
            // The document must be built before the preview opens, otherwise the dialog has no
            // pages to show.
            CreateDocument(false);

            // The using block disposes the preview once the modal dialog closes.
            using (var printPreview = new Rendazo.MeinGeld.Services.Dialogs.PrintPreview.PrintPreview(this))
            {
                printPreview.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is released only on explicit disposal and only if it
            // exists.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the bands: a page header with a print timestamp, a group header holding the
        /// account, booking and amount panels, and a detail report with the split table. The page
        /// is A4 at 827 × 1169 hundredths of an inch with 60 margins, which leaves 827 − 2 × 60 =
        /// 707 for the full-width lines and tables.
        /// </summary>
        private void InitializeComponent()
        {
            Detail = new DetailBand();
            TopMargin = new TopMarginBand();
            BottomMargin = new BottomMarginBand();
            PageHeader = new PageHeaderBand();
            xrPageInfo1 = new XRPageInfo();
            xrLine1 = new XRLine();
            xrLabel1 = new XRLabel();
            GroupHeader1 = new GroupHeaderBand();
            _sepaFields = new XRLabel();
            xrPanel2 = new XRPanel();
            _details2 = new XRLabel();
            _details = new XRLabel();
            valuta = new XRLabel();
            datum = new XRLabel();
            vwz = new XRLabel();
            xrLabel24 = new XRLabel();
            xrLabel25 = new XRLabel();
            xrLabel26 = new XRLabel();
            xrLine3 = new XRLine();
            xrLabel27 = new XRLabel();
            xrPanel1 = new XRPanel();
            ibanLabel = new XRLabel();
            empfBic = new XRLabel();
            buchungsNr = new XRLabel();
            buchungsNrLabel = new XRLabel();
            empfaenger = new XRLabel();
            empfKonto = new XRLabel();
            empfBank = new XRLabel();
            empfBlz = new XRLabel();
            xrLabel10 = new XRLabel();
            xrLabel9 = new XRLabel();
            xrLabel8 = new XRLabel();
            _empfLabel = new XRLabel();
            bank = new XRLabel();
            iban = new XRLabel();
            _konto = new XRLabel();
            xrLabel5 = new XRLabel();
            xrLabel4 = new XRLabel();
            xrLabel3 = new XRLabel();
            xrLabel2 = new XRLabel();
            bicLabel = new XRLabel();
            empfIban = new XRLabel();
            _aufLabel = new XRLabel();
            xrLine4 = new XRLine();
            xrLabel19 = new XRLabel();
            panel2 = new XRPanel();
            waehrungBetrag = new XRLabel();
            betrag = new XRLabel();
            xrLabel11 = new XRLabel();
            kursLabel = new XRLabel();
            kurs = new XRLabel();
            xrLabel13 = new XRLabel();
            waehrung = new XRLabel();
            mwstSatz = new XRLabel();
            netto = new XRLabel();
            mwstAnteil = new XRLabel();
            mwstSatzLabel = new XRLabel();
            nettoLabel = new XRLabel();
            mwstAnteilLabel = new XRLabel();
            xrLine5 = new XRLine();
            xrLine6 = new XRLine();
            xrLabel29 = new XRLabel();
            betragHauswaehrung = new XRLabel();
            xrLine2 = new XRLine();
            formattingRule1 = new FormattingRule();
            formattingRule2 = new FormattingRule();
            DetailReport = new DetailReportBand();
            Detail1 = new DetailBand();
            _tableContent = new XRTable();
            xrTableRow2 = new XRTableRow();
            _spltbeschreibungColumn = new XRTableCell();
            _kategorieColumn = new XRTableCell();
            _steuerColumn = new XRTableCell();
            _frei1Column = new XRTableCell();
            _frei2Column = new XRTableCell();
            _frei3Column = new XRTableCell();
            _mwstColumn = new XRTableCell();
            _betragColumn = new XRTableCell();
            ReportHeader = new ReportHeaderBand();
            xrLine7 = new XRLine();
            xrLabel14 = new XRLabel();
            _tableHeader = new XRTable();
            xrTableRow1 = new XRTableRow();
            _splitbeschreibungHeader = new XRTableCell();
            _kategorieHeader = new XRTableCell();
            _steuerHeader = new XRTableCell();
            _frei1Header = new XRTableCell();
            _frei2Header = new XRTableCell();
            _frei3Header = new XRTableCell();
            _mwstHeader = new XRTableCell();
            _betragHeader = new XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(_tableContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_tableHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            Detail.HeightF = 0F;
            Detail.Name = "Detail";
            Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            Detail.TextAlignment = TextAlignment.TopLeft;
            // 
            // TopMargin
            // 
            TopMargin.HeightF = 60F;
            TopMargin.Name = "TopMargin";
            TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            TopMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 60F;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // PageHeader
            // 
            PageHeader.Controls.AddRange(new XRControl[] {
            xrPageInfo1,
            xrLine1,
            xrLabel1});
            PageHeader.Font = new Font("Arial", 14.25F);
            PageHeader.HeightF = 46.33337F;
            PageHeader.Name = "PageHeader";
            PageHeader.StylePriority.UseFont = false;
            // 
            // xrPageInfo1
            // 
            xrPageInfo1.Font = new Font("Segoe UI", 14.25F);
            xrPageInfo1.Format = "{0:dd.MM.yyyy HH:mm:ss}";
            xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(487.1528F, 0F);
            xrPageInfo1.Name = "xrPageInfo1";
            xrPageInfo1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo1.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            xrPageInfo1.SizeF = new SizeF(219.8472F, 23F);
            xrPageInfo1.StylePriority.UseFont = false;
            xrPageInfo1.StylePriority.UseTextAlignment = false;
            xrPageInfo1.TextAlignment = TextAlignment.TopRight;
            // 
            // xrLine1
            // 
            xrLine1.ForeColor = SystemColors.ScrollBar;
            xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 23.00003F);
            xrLine1.Name = "xrLine1";
            xrLine1.SizeF = new SizeF(707F, 23.33334F);
            xrLine1.StylePriority.UseForeColor = false;
            // 
            // xrLabel1
            // 
            xrLabel1.Font = new Font("Segoe UI", 12F);
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new SizeF(140.625F, 23F);
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.Text = "Komfortausdruck";
            // 
            // GroupHeader1
            // 
            GroupHeader1.Controls.AddRange(new XRControl[] {
            _sepaFields,
            xrPanel2,
            xrPanel1,
            xrLine4,
            xrLabel19,
            panel2,
            xrLine2});
            GroupHeader1.GroupFields.AddRange(new GroupField[] {
            new GroupField("")});
            GroupHeader1.GroupUnion = GroupUnion.WholePage;
            GroupHeader1.HeightF = 745.8125F;
            GroupHeader1.Name = "GroupHeader1";
            // 
            // SepaDebitFields
            // 
            _sepaFields.Font = new Font("Segoe UI", 9.75F);
            _sepaFields.LocationFloat = new DevExpress.Utils.PointFloat(0F, 323.9583F);
            _sepaFields.Multiline = true;
            _sepaFields.Name = "_sepaFields";
            _sepaFields.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            _sepaFields.SizeF = new SizeF(351.0419F, 120.9167F);
            _sepaFields.StylePriority.UseFont = false;
            _sepaFields.Text = "End to End ID:";
            // 
            // xrPanel2
            // 
            xrPanel2.Controls.AddRange(new XRControl[] {
            _details2,
            _details,
            valuta,
            datum,
            vwz,
            xrLabel24,
            xrLabel25,
            xrLabel26,
            xrLine3,
            xrLabel27});
            xrPanel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 158.3333F);
            xrPanel2.Name = "xrPanel2";
            xrPanel2.SizeF = new SizeF(706.9999F, 165.625F);
            //
            // details2
            //
            _details2.Font = new Font("Segoe UI", 9.75F);
            _details2.LocationFloat = new DevExpress.Utils.PointFloat(529.9164f, 37.45836F);
            _details2.Multiline = true;
            _details2.Name = "_details2";
            _details2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            _details2.SizeF = new System.Drawing.SizeF(175.8334f, 128.1667f);
            _details2.StylePriority.UseFont = false;
            _details2.Text = "_details2";

            // 
            // details
            // 
            _details.Font = new Font("Segoe UI", 9.75F);
            _details.LocationFloat = new DevExpress.Utils.PointFloat(351.0419F, 37.45833F);
            _details.Multiline = true;
            _details.Name = "_details";
            _details.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            _details.SizeF = new SizeF(354.708F, 128.1667F);
            _details.StylePriority.UseFont = false;
            _details.Text = "_details";
            // 
            // valuta
            // 
            valuta.Font = new Font("Segoe UI", 9.75F);
            valuta.LocationFloat = new DevExpress.Utils.PointFloat(140.625F, 60.45837F);
            valuta.Name = "valuta";
            valuta.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            valuta.SizeF = new SizeF(210.4166F, 23F);
            valuta.StylePriority.UseFont = false;
            valuta.Text = "Valuta";
            // 
            // datum
            // 
            datum.Font = new Font("Segoe UI", 9.75F);
            datum.LocationFloat = new DevExpress.Utils.PointFloat(140.625F, 37.45833F);
            datum.Name = "datum";
            datum.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            datum.SizeF = new SizeF(210.4167F, 23F);
            datum.StylePriority.UseFont = false;
            datum.Text = "datum";
            // 
            // Verwendungszweck
            // 
            vwz.Font = new Font("Segoe UI", 9.75F);
            vwz.LocationFloat = new DevExpress.Utils.PointFloat(0F, 106.4583F);
            vwz.Multiline = true;
            vwz.Name = "vwz";
            vwz.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            vwz.SizeF = new SizeF(305.2083F, 59.16672F);
            vwz.StylePriority.UseFont = false;
            // 
            // xrLabel24
            // 
            xrLabel24.Font = new Font("Segoe UI", 9.75F);
            xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(0F, 83.45833F);
            xrLabel24.Name = "xrLabel24";
            xrLabel24.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel24.SizeF = new SizeF(140.625F, 23F);
            xrLabel24.StylePriority.UseFont = false;
            xrLabel24.Text = "Verwendungszweck:";
            // 
            // xrLabel25
            // 
            xrLabel25.Font = new Font("Segoe UI", 9.75F);
            xrLabel25.LocationFloat = new DevExpress.Utils.PointFloat(0F, 60.45831F);
            xrLabel25.Name = "xrLabel25";
            xrLabel25.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel25.SizeF = new SizeF(140.625F, 23F);
            xrLabel25.StylePriority.UseFont = false;
            xrLabel25.Text = "Wertstellung:";
            // 
            // xrLabel26
            // 
            xrLabel26.Font = new Font("Segoe UI", 9.75F);
            xrLabel26.LocationFloat = new DevExpress.Utils.PointFloat(0F, 37.45833F);
            xrLabel26.Name = "xrLabel26";
            xrLabel26.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel26.SizeF = new SizeF(140.625F, 23F);
            xrLabel26.StylePriority.UseFont = false;
            xrLabel26.Text = "Buchungsdatum:";
            // 
            // xrLine3
            // 
            xrLine3.ForeColor = SystemColors.ScrollBar;
            xrLine3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 23.00002F);
            xrLine3.Name = "xrLine3";
            xrLine3.SizeF = new SizeF(706.9999F, 2.000763F);
            xrLine3.StylePriority.UseForeColor = false;
            // 
            // xrLabel27
            // 
            xrLabel27.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            xrLabel27.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLabel27.Name = "xrLabel27";
            xrLabel27.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel27.SizeF = new SizeF(125F, 23F);
            xrLabel27.StylePriority.UseFont = false;
            xrLabel27.StylePriority.UseTextAlignment = false;
            xrLabel27.Text = "Buchungsdaten";
            xrLabel27.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrPanel1
            // 
            xrPanel1.Controls.AddRange(new XRControl[] {
            ibanLabel,
            empfBic,
            buchungsNr,
            buchungsNrLabel,
            empfaenger,
            empfKonto,
            empfBank,
            empfBlz,
            xrLabel10,
            xrLabel9,
            xrLabel8,
            _empfLabel,
            bank,
            iban,
            _konto,
            xrLabel5,
            xrLabel4,
            xrLabel3,
            xrLabel2,
            bicLabel,
            empfIban,
            _aufLabel});
            xrPanel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrPanel1.Name = "xrPanel1";
            xrPanel1.SizeF = new SizeF(707.0001F, 132.2917F);
            // 
            // ibanLabel
            // 
            ibanLabel.Font = new Font("Segoe UI", 9.75F);
            ibanLabel.LocationFloat = new DevExpress.Utils.PointFloat(351.0417F, 106.4583F);
            ibanLabel.Name = "ibanLabel";
            ibanLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            ibanLabel.SizeF = new SizeF(100F, 23F);
            ibanLabel.StylePriority.UseFont = false;
            ibanLabel.Text = "IBAN:";
            ibanLabel.Visible = false;
            // 
            // empfBic
            // 
            empfBic.Font = new Font("Segoe UI", 9.75F);
            empfBic.LocationFloat = new DevExpress.Utils.PointFloat(451.0416F, 60.45835F);
            empfBic.Name = "empfBic";
            empfBic.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            empfBic.SizeF = new SizeF(254.7084F, 23.00001F);
            empfBic.StylePriority.UseFont = false;
            empfBic.Text = "empfBic";
            empfBic.Visible = false;
            // 
            // buchungsNr
            // 
            buchungsNr.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            buchungsNr.LocationFloat = new DevExpress.Utils.PointFloat(586.3751F, 0F);
            buchungsNr.Name = "buchungsNr";
            buchungsNr.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            buchungsNr.SizeF = new SizeF(120.6249F, 20.99999F);
            buchungsNr.StylePriority.UseFont = false;
            buchungsNr.StylePriority.UseTextAlignment = false;
            buchungsNr.TextAlignment = TextAlignment.MiddleRight;
            // 
            // buchungsNrLabel
            // 
            buchungsNrLabel.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            buchungsNrLabel.LocationFloat = new DevExpress.Utils.PointFloat(486.3751F, 0F);
            buchungsNrLabel.Name = "buchungsNrLabel";
            buchungsNrLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            buchungsNrLabel.SizeF = new SizeF(100F, 23F);
            buchungsNrLabel.StylePriority.UseFont = false;
            buchungsNrLabel.StylePriority.UseTextAlignment = false;
            buchungsNrLabel.Text = "Buchungs-Nr.:";
            buchungsNrLabel.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // empfaenger
            // 
            empfaenger.Font = new Font("Segoe UI", 9.75F);
            empfaenger.LocationFloat = new DevExpress.Utils.PointFloat(451.0419F, 37.45833F);
            empfaenger.Name = "empfaenger";
            empfaenger.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            empfaenger.SizeF = new SizeF(255.9582F, 23F);
            empfaenger.StylePriority.UseFont = false;
            empfaenger.Text = "empfBlz";
            // 
            // empfKonto
            // 
            empfKonto.Font = new Font("Segoe UI", 9.75F);
            empfKonto.LocationFloat = new DevExpress.Utils.PointFloat(451.0417F, 106.4583F);
            empfKonto.Name = "empfKonto";
            empfKonto.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            empfKonto.SizeF = new SizeF(255.9583F, 23F);
            empfKonto.StylePriority.UseFont = false;
            empfKonto.Text = "empfKonto";
            // 
            // empfBank
            // 
            empfBank.Font = new Font("Segoe UI", 9.75F);
            empfBank.LocationFloat = new DevExpress.Utils.PointFloat(451.0417F, 83.45831F);
            empfBank.Name = "empfBank";
            empfBank.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            empfBank.SizeF = new SizeF(255.9582F, 23F);
            empfBank.StylePriority.UseFont = false;
            empfBank.Text = "empfBank";
            // 
            // empfBlz
            // 
            empfBlz.Font = new Font("Segoe UI", 9.75F);
            empfBlz.LocationFloat = new DevExpress.Utils.PointFloat(451.0416F, 60.4583F);
            empfBlz.Name = "empfBlz";
            empfBlz.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            empfBlz.SizeF = new SizeF(255.9584F, 23F);
            empfBlz.StylePriority.UseFont = false;
            empfBlz.Text = "empfBlz";
            // 
            // xrLabel10
            // 
            xrLabel10.Font = new Font("Segoe UI", 9.75F);
            xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(351.0416F, 106.4583F);
            xrLabel10.Name = "xrLabel10";
            xrLabel10.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel10.SizeF = new SizeF(100F, 23F);
            xrLabel10.StylePriority.UseFont = false;
            xrLabel10.Text = "Kontonummer:";
            // 
            // xrLabel9
            // 
            xrLabel9.Font = new Font("Segoe UI", 9.75F);
            xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(351.0417F, 83.45836F);
            xrLabel9.Name = "xrLabel9";
            xrLabel9.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel9.SizeF = new SizeF(100F, 23F);
            xrLabel9.StylePriority.UseFont = false;
            xrLabel9.Text = "Bank:";
            // 
            // xrLabel8
            // 
            xrLabel8.Font = new Font("Segoe UI", 9.75F);
            xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(351.0417F, 60.45834F);
            xrLabel8.Name = "xrLabel8";
            xrLabel8.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel8.SizeF = new SizeF(100F, 23F);
            xrLabel8.StylePriority.UseFont = false;
            xrLabel8.Text = "BLZ:";
            // 
            // _empfLabel
            // 
            _empfLabel.Font = new Font("Segoe UI", 9.75F);
            _empfLabel.LocationFloat = new DevExpress.Utils.PointFloat(351.0417F, 37.45832F);
            _empfLabel.Name = "_empfLabel";
            _empfLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            _empfLabel.SizeF = new SizeF(100F, 23F);
            _empfLabel.StylePriority.UseFont = false;
            _empfLabel.Text = "Empfänger:";
            // 
            // bank
            // 
            bank.Font = new Font("Segoe UI", 9.75F);
            bank.LocationFloat = new DevExpress.Utils.PointFloat(100F, 83.45833F);
            bank.Name = "bank";
            bank.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            bank.SizeF = new SizeF(251.0417F, 23F);
            bank.StylePriority.UseFont = false;
            bank.Text = "bank";
            // 
            // iban
            // 
            iban.Font = new Font("Segoe UI", 9.75F);
            iban.LocationFloat = new DevExpress.Utils.PointFloat(100F, 60.45834F);
            iban.Name = "iban";
            iban.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            iban.SizeF = new SizeF(251.0416F, 23F);
            iban.StylePriority.UseFont = false;
            iban.Text = "iban";
            // 
            // _konto
            // 
            _konto.Font = new Font("Segoe UI", 9.75F);
            _konto.LocationFloat = new DevExpress.Utils.PointFloat(100F, 37.45832F);
            _konto.Name = "_konto";
            _konto.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            _konto.SizeF = new SizeF(251.0417F, 23F);
            _konto.StylePriority.UseFont = false;
            _konto.Text = "_konto";
            // 
            // xrLabel5
            // 
            xrLabel5.Font = new Font("Segoe UI", 9.75F);
            xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 83.45833F);
            xrLabel5.Name = "xrLabel5";
            xrLabel5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel5.SizeF = new SizeF(100F, 23F);
            xrLabel5.StylePriority.UseFont = false;
            xrLabel5.Text = "Bank";
            // 
            // xrLabel4
            // 
            xrLabel4.Font = new Font("Segoe UI", 9.75F);
            xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 60.45831F);
            xrLabel4.Name = "xrLabel4";
            xrLabel4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel4.SizeF = new SizeF(100F, 23F);
            xrLabel4.StylePriority.UseFont = false;
            xrLabel4.Text = "IBAN";
            // 
            // xrLabel3
            // 
            xrLabel3.Font = new Font("Segoe UI", 9.75F);
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 37.45832F);
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel3.SizeF = new SizeF(100F, 23F);
            xrLabel3.StylePriority.UseFont = false;
            xrLabel3.Text = "Konto";
            // 
            // xrLabel2
            // 
            xrLabel2.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel2.SizeF = new SizeF(100F, 23F);
            xrLabel2.StylePriority.UseFont = false;
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.Text = "Kontodaten";
            xrLabel2.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // bicLabel
            // 
            bicLabel.Font = new Font("Segoe UI", 9.75F);
            bicLabel.LocationFloat = new DevExpress.Utils.PointFloat(351.0416F, 60.45831F);
            bicLabel.Name = "bicLabel";
            bicLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            bicLabel.SizeF = new SizeF(100F, 23F);
            bicLabel.StylePriority.UseFont = false;
            bicLabel.Text = "BIC:";
            bicLabel.Visible = false;
            // 
            // empfIban
            // 
            empfIban.Font = new Font("Segoe UI", 9.75F);
            empfIban.LocationFloat = new DevExpress.Utils.PointFloat(451.0419F, 106.4583F);
            empfIban.Name = "empfIban";
            empfIban.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            empfIban.SizeF = new SizeF(254.7082F, 23F);
            empfIban.StylePriority.UseFont = false;
            empfIban.Text = "empfIban";
            empfIban.Visible = false;
            // 
            // _aufLabel
            // 
            _aufLabel.LocationFloat = new DevExpress.Utils.PointFloat(351.0419F, 37.45829F);
            _aufLabel.Name = "_aufLabel";
            _aufLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            _aufLabel.SizeF = new SizeF(100F, 23F);
            _aufLabel.Text = "Auftraggeber:";
            // 
            // xrLine4
            // 
            xrLine4.ForeColor = SystemColors.ScrollBar;
            xrLine4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 491.125F);
            xrLine4.Name = "xrLine4";
            xrLine4.SizeF = new SizeF(706.9998F, 6.6875F);
            xrLine4.StylePriority.UseForeColor = false;
            // 
            // xrLabel19
            // 
            xrLabel19.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            xrLabel19.LocationFloat = new DevExpress.Utils.PointFloat(0F, 468.125F);
            xrLabel19.Name = "xrLabel19";
            xrLabel19.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel19.SizeF = new SizeF(100F, 23F);
            xrLabel19.StylePriority.UseFont = false;
            xrLabel19.StylePriority.UseTextAlignment = false;
            xrLabel19.Text = "Betrag";
            xrLabel19.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // panel2
            // 
            panel2.Controls.AddRange(new XRControl[] {
            waehrungBetrag,
            betrag,
            xrLabel11,
            kursLabel,
            kurs,
            xrLabel13,
            waehrung,
            mwstSatz,
            netto,
            mwstAnteil,
            mwstSatzLabel,
            nettoLabel,
            mwstAnteilLabel,
            xrLine5,
            xrLine6,
            xrLabel29,
            betragHauswaehrung});
            panel2.LocationFloat = new DevExpress.Utils.PointFloat(345.104F, 515.6F);
            panel2.Name = "panel2";
            panel2.SizeF = new SizeF(360.646F, 200.4208F);
            // 
            // waehrungBetrag
            // 
            waehrungBetrag.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            waehrungBetrag.LocationFloat = new DevExpress.Utils.PointFloat(48.95853F, 157.7293F);
            waehrungBetrag.Name = "waehrungBetrag";
            waehrungBetrag.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            waehrungBetrag.SizeF = new SizeF(75.00046F, 23.00002F);
            waehrungBetrag.StylePriority.UseFont = false;
            waehrungBetrag.StylePriority.UseTextAlignment = false;
            waehrungBetrag.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // betrag
            // 
            betrag.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            betrag.LocationFloat = new DevExpress.Utils.PointFloat(261.424F, 157.7293F);
            betrag.Name = "betrag";
            betrag.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            betrag.SizeF = new SizeF(99.22223F, 23.00006F);
            betrag.StylePriority.UseFont = false;
            betrag.StylePriority.UseTextAlignment = false;
            betrag.TextAlignment = TextAlignment.TopRight;
            // 
            // xrLabel11
            // 
            xrLabel11.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(0F, 157.7293F);
            xrLabel11.Name = "xrLabel11";
            xrLabel11.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel11.SizeF = new SizeF(48.9585F, 23F);
            xrLabel11.StylePriority.UseFont = false;
            xrLabel11.StylePriority.UseTextAlignment = false;
            xrLabel11.Text = "Betrag";
            xrLabel11.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // kursLabel
            // 
            kursLabel.Font = new Font("Segoe UI", 9.75F);
            kursLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            kursLabel.Multiline = true;
            kursLabel.Name = "kursLabel";
            kursLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            kursLabel.SizeF = new SizeF(123.9584F, 24.79169F);
            kursLabel.StylePriority.UseFont = false;
            kursLabel.Text = "Kurs:";
            // 
            // kurs
            // 
            kurs.Font = new Font("Segoe UI", 9.75F);
            kurs.LocationFloat = new DevExpress.Utils.PointFloat(260.6459F, 1.744526E-05F);
            kurs.Multiline = true;
            kurs.Name = "kurs";
            kurs.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            kurs.SizeF = new SizeF(100F, 24.79169F);
            kurs.StylePriority.UseFont = false;
            kurs.StylePriority.UseTextAlignment = false;
            kurs.TextAlignment = TextAlignment.TopRight;
            // 
            // xrLabel13
            // 
            xrLabel13.Font = new Font("Segoe UI", 9.75F);
            xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(0F, 24.79172F);
            xrLabel13.Multiline = true;
            xrLabel13.Name = "xrLabel13";
            xrLabel13.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel13.SizeF = new SizeF(123.9585F, 24.79169F);
            xrLabel13.StylePriority.UseFont = false;
            xrLabel13.Text = "Währung:";
            // 
            // waehrung
            // 
            waehrung.Font = new Font("Segoe UI", 9.75F);
            waehrung.LocationFloat = new DevExpress.Utils.PointFloat(260.6459F, 24.79173F);
            waehrung.Multiline = true;
            waehrung.Name = "waehrung";
            waehrung.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            waehrung.SizeF = new SizeF(100F, 24.79169F);
            waehrung.StylePriority.UseFont = false;
            waehrung.StylePriority.UseTextAlignment = false;
            waehrung.TextAlignment = TextAlignment.TopRight;
            // 
            // mwstSatz
            // 
            mwstSatz.Font = new Font("Segoe UI", 9.75F);
            mwstSatz.LocationFloat = new DevExpress.Utils.PointFloat(260.6462F, 49.58339F);
            mwstSatz.Multiline = true;
            mwstSatz.Name = "mwstSatz";
            mwstSatz.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            mwstSatz.SizeF = new SizeF(100F, 24.79169F);
            mwstSatz.StylePriority.UseFont = false;
            mwstSatz.StylePriority.UseTextAlignment = false;
            mwstSatz.TextAlignment = TextAlignment.TopRight;
            // 
            // netto
            // 
            netto.Font = new Font("Segoe UI", 9.75F);
            netto.LocationFloat = new DevExpress.Utils.PointFloat(260.6459F, 74.37511F);
            netto.Multiline = true;
            netto.Name = "netto";
            netto.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            netto.SizeF = new SizeF(100F, 24.79169F);
            netto.StylePriority.UseFont = false;
            netto.StylePriority.UseTextAlignment = false;
            netto.TextAlignment = TextAlignment.TopRight;
            // 
            // mwstAnteil
            // 
            mwstAnteil.Font = new Font("Segoe UI", 9.75F);
            mwstAnteil.LocationFloat = new DevExpress.Utils.PointFloat(260.6459F, 99.16676F);
            mwstAnteil.Multiline = true;
            mwstAnteil.Name = "mwstAnteil";
            mwstAnteil.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            mwstAnteil.SizeF = new SizeF(100F, 24.79169F);
            mwstAnteil.StylePriority.UseFont = false;
            mwstAnteil.StylePriority.UseTextAlignment = false;
            mwstAnteil.TextAlignment = TextAlignment.TopRight;
            // 
            // mwstSatzLabel
            // 
            mwstSatzLabel.Font = new Font("Segoe UI", 9.75F);
            mwstSatzLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 49.5834F);
            mwstSatzLabel.Multiline = true;
            mwstSatzLabel.Name = "mwstSatzLabel";
            mwstSatzLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            mwstSatzLabel.SizeF = new SizeF(123.9585F, 24.79169F);
            mwstSatzLabel.StylePriority.UseFont = false;
            mwstSatzLabel.Text = "MwSt-Satz:";
            // 
            // nettoLabel
            // 
            nettoLabel.Font = new Font("Segoe UI", 9.75F);
            nettoLabel.LocationFloat = new DevExpress.Utils.PointFloat(7.947286E-05F, 74.37509F);
            nettoLabel.Multiline = true;
            nettoLabel.Name = "nettoLabel";
            nettoLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            nettoLabel.SizeF = new SizeF(123.9585F, 24.79169F);
            nettoLabel.StylePriority.UseFont = false;
            nettoLabel.Text = "Netto [EUR]:";
            // 
            // mwstAnteilLabel
            // 
            mwstAnteilLabel.Font = new Font("Segoe UI", 9.75F);
            mwstAnteilLabel.LocationFloat = new DevExpress.Utils.PointFloat(3.178914E-05F, 99.16678F);
            mwstAnteilLabel.Multiline = true;
            mwstAnteilLabel.Name = "mwstAnteilLabel";
            mwstAnteilLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            mwstAnteilLabel.SizeF = new SizeF(123.9583F, 24.79169F);
            mwstAnteilLabel.StylePriority.UseFont = false;
            mwstAnteilLabel.Text = "MwSt-Anteil [EUR]";
            // 
            // xrLine5
            // 
            xrLine5.ForeColor = SystemColors.ScrollBar;
            xrLine5.LocationFloat = new DevExpress.Utils.PointFloat(0.0005187988F, 123.9585F);
            xrLine5.Name = "xrLine5";
            xrLine5.SizeF = new SizeF(360.6454F, 5.645874F);
            xrLine5.StylePriority.UseForeColor = false;
            // 
            // xrLine6
            // 
            xrLine6.ForeColor = SystemColors.ScrollBar;
            xrLine6.LocationFloat = new DevExpress.Utils.PointFloat(0F, 129.6043F);
            xrLine6.Name = "xrLine6";
            xrLine6.SizeF = new SizeF(360.6459F, 5.125F);
            xrLine6.StylePriority.UseForeColor = false;
            // 
            // xrLabel29
            // 
            xrLabel29.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            xrLabel29.LocationFloat = new DevExpress.Utils.PointFloat(0.0005324681F, 134.7293F);
            xrLabel29.Name = "xrLabel29";
            xrLabel29.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel29.SizeF = new SizeF(123.9585F, 23F);
            xrLabel29.StylePriority.UseFont = false;
            xrLabel29.StylePriority.UseTextAlignment = false;
            xrLabel29.Text = "Betrag [EUR]";
            xrLabel29.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // betragHauswaehrung
            // 
            betragHauswaehrung.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            betragHauswaehrung.LocationFloat = new DevExpress.Utils.PointFloat(261.424F, 134.7293F);
            betragHauswaehrung.Name = "betragHauswaehrung";
            betragHauswaehrung.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            betragHauswaehrung.SizeF = new SizeF(99.22205F, 23F);
            betragHauswaehrung.StylePriority.UseFont = false;
            betragHauswaehrung.StylePriority.UseTextAlignment = false;
            betragHauswaehrung.TextAlignment = TextAlignment.TopRight;
            // 
            // xrLine2
            // 
            xrLine2.ForeColor = SystemColors.ScrollBar;
            xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 22.99999F);
            xrLine2.Name = "xrLine2";
            xrLine2.SizeF = new SizeF(707F, 2.000761F);
            xrLine2.StylePriority.UseForeColor = false;
            // 
            // formattingRule1
            // 
            formattingRule1.Formatting.ForeColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            formattingRule1.Name = "formattingRule1";
            // 
            // formattingRule2
            // 
            formattingRule2.Name = "formattingRule2";
            // 
            // DetailReport
            // 
            DetailReport.Bands.AddRange(new Band[] {
            Detail1,
            ReportHeader});
            DetailReport.Level = 0;
            DetailReport.Name = "DetailReport";
            // 
            // Detail1
            //
            Detail1.Controls.AddRange(new XRControl[] {
                _tableContent
            });
            Detail1.HeightF = 28.125F;
            Detail1.Name = "Detail1";
            // 
            // table
            // 
            _tableContent.Font = new Font("Arial", 8.25F);
            _tableContent.LocationFloat = new DevExpress.Utils.PointFloat(2.0504E-05F, 0F);
            _tableContent.Name = "_tableContent";
            _tableContent.Rows.AddRange(new XRTableRow[] {
            xrTableRow2});
            _tableContent.SizeF = new SizeF(707.0001F, 28.125F);
            _tableContent.StylePriority.UseFont = false;
            // 
            // xrTableRow2
            // 
            xrTableRow2.Cells.AddRange(new XRTableCell[] {
               _spltbeschreibungColumn,
               _kategorieColumn,
               _steuerColumn,
               _frei1Column,
               _frei2Column,
               _frei3Column,
               _mwstColumn,
               _betragColumn});
            xrTableRow2.Name = "xrTableRow2";
            xrTableRow2.Weight = 1D;
            // 
            // xrTableCell11
            // 
            _spltbeschreibungColumn.BorderColor = SystemColors.ScrollBar;
            _spltbeschreibungColumn.Borders = BorderSide.Bottom;
            _spltbeschreibungColumn.Font = new Font("Segoe UI", 8.25F);
            _spltbeschreibungColumn.Name = "_spltbeschreibungColumn";
            _spltbeschreibungColumn.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            _spltbeschreibungColumn.StylePriority.UseBorderColor = false;
            _spltbeschreibungColumn.StylePriority.UseBorders = false;
            _spltbeschreibungColumn.StylePriority.UseFont = false;
            _spltbeschreibungColumn.StylePriority.UsePadding = false;
            _spltbeschreibungColumn.StylePriority.UseTextAlignment = false;
            _spltbeschreibungColumn.Text = "_spltbeschreibungColumn";
            _spltbeschreibungColumn.TextAlignment = TextAlignment.BottomLeft;
            _spltbeschreibungColumn.Weight = 0.471527300929639D;
            // 
            // xrTableCell12
            // 
            _kategorieColumn.BorderColor = SystemColors.ScrollBar;
            _kategorieColumn.Borders = BorderSide.Bottom;
            _kategorieColumn.Font = new Font("Segoe UI", 8.25F);
            _kategorieColumn.Name = "_kategorieColumn";
            _kategorieColumn.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            _kategorieColumn.StylePriority.UseBorderColor = false;
            _kategorieColumn.StylePriority.UseBorders = false;
            _kategorieColumn.StylePriority.UseFont = false;
            _kategorieColumn.StylePriority.UsePadding = false;
            _kategorieColumn.StylePriority.UseTextAlignment = false;
            _kategorieColumn.Text = "_kategorieColumn";
            _kategorieColumn.TextAlignment = TextAlignment.BottomLeft;
            _kategorieColumn.Weight = 0.409519991823893D;
            // 
            // xrTableCell13
            // 
            _steuerColumn.BorderColor = SystemColors.ScrollBar;
            _steuerColumn.Borders = BorderSide.Bottom;
            _steuerColumn.Font = new Font("Segoe UI", 8.25F);
            _steuerColumn.Name = "_steuerColumn";
            _steuerColumn.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            _steuerColumn.StylePriority.UseBorderColor = false;
            _steuerColumn.StylePriority.UseBorders = false;
            _steuerColumn.StylePriority.UseFont = false;
            _steuerColumn.StylePriority.UsePadding = false;
            _steuerColumn.StylePriority.UseTextAlignment = false;
            _steuerColumn.Text = "_steuerColumn";
            _steuerColumn.TextAlignment = TextAlignment.BottomLeft;
            _steuerColumn.Weight = 0.430566756473828D;

            // _frei1Column
            // 
            _frei1Column.BorderColor = SystemColors.ScrollBar;
            _frei1Column.Borders = BorderSide.Bottom;
            _frei1Column.Font = new Font("Segoe UI", 8.25F);
            _frei1Column.Name = "_frei1Column";
            _frei1Column.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            _frei1Column.StylePriority.UseBorderColor = false;
            _frei1Column.StylePriority.UseBorders = false;
            _frei1Column.StylePriority.UseFont = false;
            _frei1Column.StylePriority.UsePadding = false;
            _frei1Column.StylePriority.UseTextAlignment = false;
            _frei1Column.Text = "_frei";
            _frei1Column.TextAlignment = TextAlignment.BottomLeft;
            _frei1Column.Weight = 0.3527376168456938;
            // 
            // _frei2Column
            // 
            _frei2Column.BorderColor = SystemColors.ScrollBar;
            _frei2Column.Borders = BorderSide.Bottom;
            _frei2Column.Font = new Font("Segoe UI", 8.25F);
            _frei2Column.Name = "_frei2Column";
            _frei2Column.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            _frei2Column.StylePriority.UseBorderColor = false;
            _frei2Column.StylePriority.UseBorders = false;
            _frei2Column.StylePriority.UseFont = false;
            _frei2Column.StylePriority.UsePadding = false;
            _frei2Column.StylePriority.UseTextAlignment = false;
            _frei2Column.Text = "_frei2Column";
            _frei2Column.TextAlignment = TextAlignment.BottomLeft;
            _frei2Column.Weight = 0.3527377442344066;
            // 
            // _frei3Column
            // 
            _frei3Column.BorderColor = SystemColors.ScrollBar;
            _frei3Column.Borders = BorderSide.Bottom;
            _frei3Column.Font = new Font("Segoe UI", 8.25F);
            _frei3Column.Name = "_frei3Column";
            _frei3Column.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            _frei3Column.StylePriority.UseBorderColor = false;
            _frei3Column.StylePriority.UseBorders = false;
            _frei3Column.StylePriority.UseFont = false;
            _frei3Column.StylePriority.UsePadding = false;
            _frei3Column.StylePriority.UseTextAlignment = false;
            _frei3Column.Text = "_frei3Column";
            _frei3Column.TextAlignment = TextAlignment.BottomLeft;
            _frei3Column.Weight = 0.35273774423440685D;
            // 
            // _mwstColumn
            // 
            _mwstColumn.BorderColor = SystemColors.ScrollBar;
            _mwstColumn.Borders = BorderSide.Bottom;
            _mwstColumn.Font = new Font("Segoe UI", 8.25F);
            _mwstColumn.Name = "_mwstColumn";
            _mwstColumn.Padding = new PaddingInfo(0, 3, 0, 0, 100F);
            _mwstColumn.StylePriority.UseBorderColor = false;
            _mwstColumn.StylePriority.UseBorders = false;
            _mwstColumn.StylePriority.UseFont = false;
            _mwstColumn.StylePriority.UsePadding = false;
            _mwstColumn.StylePriority.UseTextAlignment = false;
            _mwstColumn.Text = "_mwstColumn";
            _mwstColumn.TextAlignment = TextAlignment.BottomRight;
            _mwstColumn.Weight = 0.25558819995112475D;
            // 
            // _betragColumn
            // 
            _betragColumn.BorderColor = SystemColors.ScrollBar;
            _betragColumn.Borders = BorderSide.Bottom;
            _betragColumn.Font = new Font("Segoe UI", 8.25F);
            _betragColumn.Name = "_betragColumn";
            _betragColumn.Padding = new PaddingInfo(0, 3, 0, 0, 100F);
            _betragColumn.StylePriority.UseBorderColor = false;
            _betragColumn.StylePriority.UseBorders = false;
            _betragColumn.StylePriority.UseFont = false;
            _betragColumn.StylePriority.UsePadding = false;
            _betragColumn.StylePriority.UseTextAlignment = false;
            _betragColumn.Text = "_betragColumn";
            _betragColumn.TextAlignment = TextAlignment.BottomRight;
            _betragColumn.Weight = 0.3085332214822219D;
            // 
            // ReportHeader
            // 
            ReportHeader.Controls.AddRange(new XRControl[] {
                xrLine7,
                xrLabel14,
                _tableHeader});
            ReportHeader.HeightF = 82.13889F;
            ReportHeader.Name = "ReportHeader";
            // 
            // xrLine7
            // 
            xrLine7.ForeColor = SystemColors.ScrollBar;
            xrLine7.LocationFloat = new DevExpress.Utils.PointFloat(0F, 43.73918F);
            xrLine7.Name = "xrLine7";
            xrLine7.SizeF = new SizeF(706.9998F, 6.687504F);
            xrLine7.StylePriority.UseForeColor = false;
            // 
            // xrLabel14
            // 
            xrLabel14.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(2.167442E-05F, 20.73921F);
            xrLabel14.Name = "xrLabel14";
            xrLabel14.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel14.SizeF = new SizeF(125F, 23F);
            xrLabel14.StylePriority.UseFont = false;
            xrLabel14.StylePriority.UseTextAlignment = false;
            xrLabel14.Text = "Splitbuchungen";
            xrLabel14.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // table1
            // 
            _tableHeader.AnchorVertical = VerticalAnchorStyles.Bottom;
            _tableHeader.Font = new Font("Arial", 8.25F);
            _tableHeader.LocationFloat = new DevExpress.Utils.PointFloat(2.414365E-05F, 52.97221F);
            _tableHeader.Name = "_tableHeader";
            _tableHeader.Rows.AddRange(new XRTableRow[] {
            xrTableRow1});
            _tableHeader.SizeF = new SizeF(707.0001F, 29.16667F);
            _tableHeader.StylePriority.UseFont = false;
            // 
            // xrTableRow1
            // 
            xrTableRow1.Cells.AddRange(new XRTableCell[] {

                _splitbeschreibungHeader,
                _kategorieHeader,
                _steuerHeader,
                _frei1Header,
                _frei2Header,
                _frei3Header,
                _mwstHeader,
                _betragHeader});
            xrTableRow1.Name = "xrTableRow1";
            xrTableRow1.Weight = 1D;
            // 
            // xrTableCell1
            // 
            _splitbeschreibungHeader.BackColor = Color.Transparent;
            _splitbeschreibungHeader.BorderColor = SystemColors.ScrollBar;
            _splitbeschreibungHeader.Borders = BorderSide.Bottom;
            _splitbeschreibungHeader.CanGrow = false;
            _splitbeschreibungHeader.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold);
            _splitbeschreibungHeader.Name = "_splitbeschreibungHeader";
            _splitbeschreibungHeader.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            _splitbeschreibungHeader.StylePriority.UseBackColor = false;
            _splitbeschreibungHeader.StylePriority.UseBorderColor = false;
            _splitbeschreibungHeader.StylePriority.UseBorders = false;
            _splitbeschreibungHeader.StylePriority.UseFont = false;
            _splitbeschreibungHeader.StylePriority.UsePadding = false;
            _splitbeschreibungHeader.StylePriority.UseTextAlignment = false;
            _splitbeschreibungHeader.Text = "Splitbeschreibung";
            _splitbeschreibungHeader.TextAlignment = TextAlignment.BottomLeft;
            _splitbeschreibungHeader.Weight = 0.471527221280656D;
            // 
            // xrTableCell2
            // 
            _kategorieHeader.BorderColor = SystemColors.ScrollBar;
            _kategorieHeader.Borders = BorderSide.Bottom;
            _kategorieHeader.CanGrow = false;
            _kategorieHeader.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold);
            _kategorieHeader.Name = "_kategorieHeader";
            _kategorieHeader.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            _kategorieHeader.StylePriority.UseBorderColor = false;
            _kategorieHeader.StylePriority.UseBorders = false;
            _kategorieHeader.StylePriority.UseFont = false;
            _kategorieHeader.StylePriority.UsePadding = false;
            _kategorieHeader.StylePriority.UseTextAlignment = false;
            _kategorieHeader.Text = "Kategorie";
            _kategorieHeader.TextAlignment = TextAlignment.BottomLeft;
            _kategorieHeader.Weight = 0.409520038615637D;
            // 
            // xrTableCell3
            // 
            _steuerHeader.BackColor = Color.Transparent;
            _steuerHeader.BorderColor = SystemColors.ScrollBar;
            _steuerHeader.Borders = BorderSide.Bottom;
            _steuerHeader.CanGrow = false;
            _steuerHeader.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold);
            _steuerHeader.Name = "_steuerHeader";
            _steuerHeader.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            _steuerHeader.StylePriority.UseBackColor = false;
            _steuerHeader.StylePriority.UseBorderColor = false;
            _steuerHeader.StylePriority.UseBorders = false;
            _steuerHeader.StylePriority.UseFont = false;
            _steuerHeader.StylePriority.UsePadding = false;
            _steuerHeader.StylePriority.UseTextAlignment = false;
            _steuerHeader.Text = "Steuerkategorie";
            _steuerHeader.TextAlignment = TextAlignment.BottomLeft;
            _steuerHeader.Weight = 0.430566495238752D;
            // 
            // xrTableCell3 frei1
            // 
            _frei1Header.BackColor = Color.Transparent;
            _frei1Header.BorderColor = SystemColors.ScrollBar;
            _frei1Header.Borders = BorderSide.Bottom;
            _frei1Header.CanGrow = false;
            _frei1Header.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold);
            _frei1Header.Name = "_frei1Header";
            _frei1Header.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            _frei1Header.StylePriority.UseBackColor = false;
            _frei1Header.StylePriority.UseBorderColor = false;
            _frei1Header.StylePriority.UseBorders = false;
            _frei1Header.StylePriority.UseFont = false;
            _frei1Header.StylePriority.UsePadding = false;
            _frei1Header.StylePriority.UseTextAlignment = false;
            _frei1Header.Text = "Frei1";
            _frei1Header.TextAlignment = TextAlignment.BottomLeft;
            _frei1Header.Weight = 0.35273769812355493;
            // 
            // xrTableCell3 frei2
            // 
            _frei2Header.BackColor = Color.Transparent;
            _frei2Header.BorderColor = SystemColors.ScrollBar;
            _frei2Header.Borders = BorderSide.Bottom;
            _frei2Header.CanGrow = false;
            _frei2Header.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold);
            _frei2Header.Name = "_frei2Header";
            _frei2Header.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            _frei2Header.StylePriority.UseBackColor = false;
            _frei2Header.StylePriority.UseBorderColor = false;
            _frei2Header.StylePriority.UseBorders = false;
            _frei2Header.StylePriority.UseFont = false;
            _frei2Header.StylePriority.UsePadding = false;
            _frei2Header.StylePriority.UseTextAlignment = false;
            _frei2Header.Text = "Frei2";
            _frei2Header.TextAlignment = TextAlignment.BottomLeft;
            _frei2Header.Weight = 0.3527376981235547;
            // 
            // xrTableCell3 frei3
            // 
            _frei3Header.BackColor = Color.Transparent;
            _frei3Header.BorderColor = SystemColors.ScrollBar;
            _frei3Header.Borders = BorderSide.Bottom;
            _frei3Header.CanGrow = false;
            _frei3Header.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold);
            _frei3Header.Name = "_frei3Header";
            _frei3Header.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            _frei3Header.StylePriority.UseBackColor = false;
            _frei3Header.StylePriority.UseBorderColor = false;
            _frei3Header.StylePriority.UseBorders = false;
            _frei3Header.StylePriority.UseFont = false;
            _frei3Header.StylePriority.UsePadding = false;
            _frei3Header.StylePriority.UseTextAlignment = false;
            _frei3Header.Text = "Frei3";
            _frei3Header.TextAlignment = TextAlignment.BottomLeft;
            _frei3Header.Weight = 0.3527376981235547;
            // 
            // xrTableCell4
            // 
            _mwstHeader.BackColor = Color.Transparent;
            _mwstHeader.BorderColor = SystemColors.ScrollBar;
            _mwstHeader.Borders = BorderSide.Bottom;
            _mwstHeader.CanGrow = false;
            _mwstHeader.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold);
            _mwstHeader.Name = "_mwstHeader";
            _mwstHeader.Padding = new PaddingInfo(0, 3, 0, 0, 100F);
            _mwstHeader.StylePriority.UseBackColor = false;
            _mwstHeader.StylePriority.UseBorderColor = false;
            _mwstHeader.StylePriority.UseBorders = false;
            _mwstHeader.StylePriority.UseFont = false;
            _mwstHeader.StylePriority.UsePadding = false;
            _mwstHeader.StylePriority.UseTextAlignment = false;
            _mwstHeader.Text = "MwSt-Satz";
            _mwstHeader.TextAlignment = TextAlignment.BottomRight;
            _mwstHeader.Weight = 0.2555881666673394D;
            // 
            // xrTableCell5
            // 
            _betragHeader.BorderColor = SystemColors.ScrollBar;
            _betragHeader.Borders = BorderSide.Bottom;
            _betragHeader.CanGrow = false;
            _betragHeader.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold);
            _betragHeader.Name = "_betragHeader";
            _betragHeader.Padding = new PaddingInfo(0, 3, 0, 0, 100F);
            _betragHeader.StylePriority.UseBorderColor = false;
            _betragHeader.StylePriority.UseBorders = false;
            _betragHeader.StylePriority.UseFont = false;
            _betragHeader.StylePriority.UsePadding = false;
            _betragHeader.StylePriority.UseTextAlignment = false;
            _betragHeader.Text = "Betrag [EUR]";
            _betragHeader.TextAlignment = TextAlignment.BottomRight;
            _betragHeader.Weight = 0.3085330636529442D;
            // 
            // BelegReport
            // 
            Bands.AddRange(new Band[] {
            Detail,
            TopMargin,
            BottomMargin,
            PageHeader,
            GroupHeader1,
            DetailReport});
            BorderColor = SystemColors.ScrollBar;
            Font = new Font("Arial", 9.75F);
            FormattingRuleSheet.AddRange(new FormattingRule[] {
            formattingRule1,
            formattingRule2});
            Margins = new System.Drawing.Printing.Margins(60, 60, 60, 60);
            PageHeight = 1169;
            PageWidth = 827;
            PaperKind = System.Drawing.Printing.PaperKind.A4;                           // A4-Format
            Version = "15.2";
            ((System.ComponentModel.ISupportInitialize)(_tableContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_tableHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
