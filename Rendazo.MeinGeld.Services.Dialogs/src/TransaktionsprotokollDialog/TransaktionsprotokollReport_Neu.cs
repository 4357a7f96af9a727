/*
 * Builds a printable transaction protocol as a DevExpress report by placing tables and labels at
 * absolute positions in the report header band just before printing. The constructor fills the
 * static header labels with the database name, a product-and-date line and a creation timestamp.
 * BeforeReportPrint then walks each transaction group, and one integer y-position is passed by ref
 * through every Add method, so each block advances it and the next block starts below the previous
 * one. For each group it writes an account table, one block per transaction chosen by type in
 * SetBlocks (collective orders recurse into their sub-orders), and a summary footer, then a
 * closing label. All generated content goes into ReportHeader; the Detail band is set to zero
 * height.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services;
using Rendazo.MeinGeld.Services.Base.Helper;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Rendazo.MeinGeld.Services.PocoEntities;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace Rendazo.MeinGeld.Services.Dialogs.TransaktionsprotokollDialog
{
   /// <summary>
   /// Report whose generated content depends on the transactions and database name passed to the
   /// constructor, with layout done in BeforeReportPrint.
   /// </summary>
   public class TransaktionsprotokollReport_Neu : XtraReport
   {
      #region Felder

      /// <summary>
      /// Groups of transactions, enumerated only when BeforeReportPrint runs; each group yields an
      /// account table, its transaction blocks and a summary footer, in that order.
      /// </summary>
      private readonly IEnumerable<ParentTransactions> _transactions;

      /// <summary>
      /// Height given to every row created by GetRow; rows are not allowed to grow, so only cells
      /// that set CanGrow can enlarge their content.
      /// </summary>
      private const int RowHeight = 18;
      /// <summary>
      /// Width of the left-hand caption cells. Together with the content width, a row is 160 + 400
      /// = 560 wide, while each table is given the full usable width from GetWidth (707 with the
      /// designer page size and margins).
      /// </summary>
      private const int LabelWidth = 160;
      /// <summary>
      /// Width of the right-hand value cells in every two-column row.
      /// </summary>
      private const int Contentwith =400;

      private IContainer components;
      private DetailBand Detail;
      private TopMarginBand TopMargin;
      private BottomMarginBand BottomMargin;
      private ReportHeaderBand ReportHeader;
      private XRLine xrLine2;
      private XRLabel xrLabel1;
      private XRLine xrLine1;
      private XRLabel xrLabel2;
      private XRLabel xrLabel3;
      private XRLabel xrLabelErstellung;
      private XRLabel xrLabelDatenbankdatei;
      private XRLabel xrLabelHeader;
      private PageFooterBand PageFooter;
      private XRPageInfo xrPageInfo2;

      #endregion

      #region Konstruktor

      /// <summary>
      /// Stores the groups without enumerating them and fills the header labels. Both timestamps
      /// read DateTime.Now at construction, not at print time. The header uses the current
      /// culture's short date ("d"), and the creation label uses the general date and time ("G").
      /// dbName is shown exactly as passed.
      /// </summary>
      public TransaktionsprotokollReport_Neu(IEnumerable<ParentTransactions> transactions, string dbName)
      {
         InitializeComponent();
         _transactions = transactions;
         xrLabelDatenbankdatei.Text = dbName;
         xrLabelHeader.Text = string.Format(CultureInfo.CurrentCulture, "{0}, am {1:d}", LicenseService.ProduktConfig.ApplikationsName, DateTime.Now);
         xrLabelErstellung.Text = DateTime.Now.ToString("G", CultureInfo.CurrentCulture);
      }

      #endregion

      #region Protected Override

      /// <summary>
      /// Lays out the whole protocol by adding controls to ReportHeader before the base printing
      /// proceeds. BeginInit and EndInit bracket the layout in try/finally, so EndInit still runs
      /// if building a block throws.
      /// </summary>
      protected override void BeforeReportPrint()
      {
         base.BeforeReportPrint();
         try
         {
            BeginInit();

            // The designer header ends at 114.84 (its lower line sits at 112.84 and is 2 high), so
            // starting at 120 leaves a small gap below the static header before the first group's
            // own 40-unit gap.
            int yStartLocation = 120;

            // Each group advances the shared y-position. With an empty collection the loop adds
            // nothing and the end label lands at 120.
            foreach (var parentTransactionse in _transactions)
            {
               AddAccountBlock(parentTransactionse, ref yStartLocation);
            }

            // The closing label is placed at the final y-position, below the last group's summary,
            // and spans the full usable width.
            XRLabel endLabel = new XRLabel();
            endLabel.Text = "Ende des Transaktionsprotokolls.";
            endLabel.Location = new Point(0, yStartLocation);
            endLabel.Width = GetWidth();              

            ReportHeader.Controls.Add(endLabel);
         }
         finally
         {
            EndInit();
         }
      }

      /// <summary>
      /// Releases the components container, if one was created, when disposing explicitly, then
      /// lets XtraReport dispose its own resources.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #endregion

      #region Private Methoden

      /// <summary>
      /// Writes one group in a fixed order: account table, then each transaction through SetBlocks,
      /// then the summary footer. All three share the ref position, so the order of these calls is
      /// the vertical order on the page.
      /// </summary>
      private void AddAccountBlock(ParentTransactions parentTransactionse, ref int startlocation)
      {
         AddAccountInfo(parentTransactionse, ref startlocation);

         foreach (Ausgangskorb transaction in parentTransactionse.Transactions)
         {
            SetBlocks(ref startlocation, transaction);
         }

         AddFooterInfo(parentTransactionse, ref startlocation);
      }

      /// <summary>
      /// Chooses a block layout for one transaction and advances the position by that block's
      /// height. Collective orders call back into this method for their sub-orders, so nested
      /// entries follow the same rules.
      /// </summary>
      private void SetBlocks(ref int startlocation, Ausgangskorb ausgangskorb)
      {
         // A transaction that fails IsAuftragscenterValid gets only its type-name row, whatever
         // its type, and skips the switch below.
         if (!ausgangskorb.IsAuftragscenterValid)
         {
            AddOtherBlock(ausgangskorb, ref startlocation);
            return;
         }

         // Standing orders, scheduled transfers, collective orders and SEPA direct debits get
         // dedicated layouts. Every other type falls through to the default block.
         switch (ausgangskorb.VorgangEnum)
         {
            #region Dauerauftrag

            case TransactionType.SepaDauerauftrag:
            case TransactionType.InternationalDauerauftrag:
            case TransactionType.LandeswaehrungDauerauftrag:
            case TransactionType.ExternerSepaDauerauftrag:
            case TransactionType.ExternerInternationalerDauerauftrag:
            case TransactionType.ExternerLandeswaehrungsDauerauftrag:
               AddDauerauftragBlock(ausgangskorb, ref startlocation);
               break;

            #endregion

            #region TerminUeberweisung

            case TransactionType.SepaTerminUeberweisung:
            case TransactionType.InternationalTerminueberweisung:
            case TransactionType.LandeswaehrungTerminUeberweisung:
            case TransactionType.ExternerSepaTerminueberweisung:
            case TransactionType.ExternerInternationalerTerminueberweisung:
            case TransactionType.ExternerLandeswaehrungsTerminueberweisung:
               AddTerminueberweisungBlock(ausgangskorb, ref startlocation);
               break;

            #endregion

            #region SammelOrder

            case TransactionType.DauerauftragSammelorder:
            case TransactionType.TerminueberweisungSammelorder:
            case TransactionType.LastschriftSammelorder:
            case TransactionType.ExternerDauerauftragSammelorder:
            case TransactionType.ExternerTerminueberweisungSammelorder:
            case TransactionType.ExternerLastschriftSammelorder:
               // The collective-order block prints its own summary and then recurses into each
               // entry of SammlerSet.
               AddSammlerBlock(ausgangskorb, ref startlocation);
               break;

            #endregion

            #region Lastschrift

            case TransactionType.SepaLastschrift:
            case TransactionType.ExternerSepaLastschrift:
            case TransactionType.ExternerLeerlaufSepaLastschrift:
               AddSepaLastschriftblock(ausgangskorb, ref startlocation);
               break;

            #endregion

            default:
               // The default block shows the type-name header row only when Sammler is null;
               // otherwise it starts directly with the recipient rows.
               AddDefaultBlock(ausgangskorb, ref startlocation, ausgangskorb.Sammler == null);
               break;
         }
      }

      /// <summary>
      /// Writes the account table that opens a group. With an account it has four rows (name, BIC,
      /// separated IBAN, access type); without one it has a single row reading "kontounabhängig".
      /// The table's height after AdjustSize, not a fixed row count, is added to the position.
      /// </summary>
      private void AddAccountInfo(ParentTransactions parentTransactionse, ref int startlocation)
      {
         // A 40-unit gap separates each group from the previous content, and the first group from
         // the static header.
         startlocation += 40;
         XRTable table = GetTable(startlocation);
         table.BeginInit();

         XRTableRow row1 = GetRow();
         XRTableCell cell1 = new XRTableCell
         {
            Width = LabelWidth,
            Text = "Auftraggeberkonto:",
            CanShrink = true,
            CanGrow = false
         };
         row1.Cells.Add(cell1);
         // A group with a null Account is labelled "kontounabhängig" instead of an account name,
         // and the BIC, IBAN and access-type rows below are skipped.
         string contenttext = parentTransactionse.Account != null ? parentTransactionse.Account.Kontoname : "kontounabhängig";
         XRTableCell content1 = new XRTableCell
         {
            Width = Contentwith,
            Text = contenttext,
            CanShrink = true,
            CanGrow = false
         };
         row1.Cells.Add(content1);
         table.Rows.Add(row1);

         if (parentTransactionse.Account != null)
         {


            XRTableRow row2 = GetRow();
            XRTableCell cell2 = new XRTableCell
            {
               Width = LabelWidth,
               Text = "BIC:",
               CanShrink = true,
               CanGrow = false
            };
            row2.Cells.Add(cell2);
            XRTableCell content2 = new XRTableCell
            {
               Width = Contentwith,
               Text = parentTransactionse.Account.BIC,
               CanShrink = true,
               CanGrow = false
            };
            row2.Cells.Add(content2);
            table.Rows.Add(row2);

            XRTableRow row3 = GetRow();
            XRTableCell cell3 = new XRTableCell
            {
               Width = LabelWidth,
               Text = "IBAN:",
               CanShrink = true,
               CanGrow = false
            };
            row3.Cells.Add(cell3);
            XRTableCell content3 = new XRTableCell
            {
               Width = Contentwith,
               Text = parentTransactionse.Account.IbanSeparated,
               CanShrink = true,
               CanGrow = false
            };
            row3.Cells.Add(content3);
            table.Rows.Add(row3);

            XRTableRow row4 = GetRow();
            XRTableCell cell4 = new XRTableCell
            {
               Width = LabelWidth,
               Text = "Zugangsart:",
               CanShrink = true,
               CanGrow = false
            };
            row4.Cells.Add(cell4);
            XRTableCell content4 = new XRTableCell
            {
               Width = Contentwith,
               Text = parentTransactionse.Account.ZugangString,
               CanShrink = true,
               CanGrow = false
            };
            row4.Cells.Add(content4);
            table.Rows.Add(row4);

         }


         // AdjustSize runs before EndInit and before Height is read, so the position advances by
         // the table's adjusted height.
         table.AdjustSize();
         table.EndInit();
         ReportHeader.Controls.Add(table);
         startlocation += table.Height;
      }

      /// <summary>
      /// Standing-order block: the default rows with the type-name header always shown, followed by
      /// three rows for first execution, interval and last execution. Rows appear in the order they
      /// are added to the table, and cells are attached to them afterwards.
      /// </summary>
      private void AddDauerauftragBlock(Ausgangskorb ausgangskorb, ref int startlocation)
      {
         // Each transaction block is separated from the previous one by 20 units.
         startlocation += 20;
         XRTable table = GetTable(startlocation);
         table.BeginInit();
         AddDefaultProps(ausgangskorb, table, true);

         XRTableRow row4 = GetRow();
         XRTableRow row5 = GetRow();
         XRTableRow row6 = GetRow();
         table.Rows.Add(row4);
         table.Rows.Add(row5);
         table.Rows.Add(row6);

         XRTableCell cell9 = new XRTableCell
         {
            Width = LabelWidth,
            Text = "Erstmals:",
            CanShrink = true,
            CanGrow = false
         };
         XRTableCell cell10 = new XRTableCell
         {
            Width = Contentwith,
            Text = string.Format(CultureInfo.CurrentCulture, "{0:d}", ausgangskorb.Datum),
            CanShrink = true,
            CanGrow = false
         };

         row4.Cells.Add(cell9);
         row4.Cells.Add(cell10);

         XRTableCell cell11 = new XRTableCell
         {
            Width = LabelWidth,
            Text = "Turnus:",
            CanShrink = true,
            CanGrow = false
         };
         XRTableCell cell12 = new XRTableCell
         {
            Width = Contentwith,
            Text = ausgangskorb.AkTurnus.ToString(),
            CanShrink = true,
            CanGrow = false
         };

         row5.Cells.Add(cell11);
         row5.Cells.Add(cell12);

         XRTableCell cell13 = new XRTableCell
         {
            Width = LabelWidth,
            Text = "Letztmals:",
            CanShrink = true,
            CanGrow = false
         };
         // A null AkLetztmals prints "n/a"; otherwise the value is printed as a short date.
         XRTableCell cell14 = new XRTableCell
         {
            Width = Contentwith,
            Text = ausgangskorb.AkLetztmals != null ? string.Format(CultureInfo.CurrentCulture, "{0:d}", ausgangskorb.AkLetztmals) : "n/a",
            CanShrink = true,
            CanGrow = false
         };

         row6.Cells.Add(cell13);
         row6.Cells.Add(cell14);

         table.AdjustSize();
         table.EndInit();
         ReportHeader.Controls.Add(table);
         startlocation += table.Height;
      }

      /// <summary>
      /// Scheduled-transfer block: the default rows with the header shown, plus one row that prints
      /// Datum as the due date.
      /// </summary>
      private void AddTerminueberweisungBlock(Ausgangskorb ausgangskorb, ref int startlocation)
      {
         startlocation += 20;
         XRTable table = GetTable(startlocation);
         table.BeginInit();
         AddDefaultProps(ausgangskorb, table, true);

         XRTableRow row4 = GetRow();
         table.Rows.Add(row4);

         XRTableCell cell9 = new XRTableCell
         {
            Width = LabelWidth,
            Text = "Termin:",
            CanShrink = true,
            CanGrow = false
         };
         XRTableCell cell10 = new XRTableCell
         {
            Width = Contentwith,
            Text = string.Format(CultureInfo.CurrentCulture, "{0:d}", ausgangskorb.Datum),
            CanShrink = true,
            CanGrow = false
         };

         row4.Cells.Add(cell9);
         row4.Cells.Add(cell10);
         table.AdjustSize();
         table.EndInit();
         ReportHeader.Controls.Add(table);
         startlocation += table.Height;
      }

      /// <summary>
      /// Collective-order block: a two-row table with the type name and the total amount from
      /// AkBetragString, then one block per sub-order. The table is placed and its height added
      /// before recursing, so the sub-orders appear beneath the total. An empty SammlerSet leaves
      /// only the two-row table.
      /// </summary>
      private void AddSammlerBlock(Ausgangskorb ausgangskorb, ref int startlocation)
      {
         startlocation += 20;
         XRTable sammlerTable = GetTable(startlocation);
         sammlerTable.BeginInit();
         XRTableRow row1 = GetRow();
         XRTableRow row2 = GetRow();
         sammlerTable.Rows.Add(row1);
         sammlerTable.Rows.Add(row2);

         XRTableCell cell1 = new XRTableCell
         {
            Width = LabelWidth,
            Text = EnumHelper.ConvertEnumToString(ausgangskorb.VorgangEnum),
            CanShrink = true,
            CanGrow = false
         };
         row1.Cells.Add(cell1);

         XRTableCell cell2 = new XRTableCell
         {
            Width = LabelWidth,
            Text = "Gesamtbetrag",
            CanShrink = true,
            CanGrow = false
         };
         XRTableCell cell3 = new XRTableCell
         {
            Width = Contentwith,
            Text = ausgangskorb.AkBetragString,
            CanShrink = true,
            CanGrow = false
         };

         row2.Cells.Add(cell2);
         row2.Cells.Add(cell3);

         sammlerTable.AdjustSize();
         sammlerTable.EndInit();
         ReportHeader.Controls.Add(sammlerTable);
         startlocation += sammlerTable.Height;

         // Each sub-order goes back through SetBlocks and uses the same shared position, so any
         // nesting stacks vertically.
         foreach (Ausgangskorb subauftrag in ausgangskorb.SammlerSet)
         {
            SetBlocks(ref startlocation, subauftrag);
         }
      }

      /// <summary>
      /// SEPA direct-debit block with its own layout instead of AddDefaultProps. It labels the
      /// counterparty "Zahlungspflichtiger" and adds creditor ID, mandate reference, debit type and
      /// purpose. The table always has nine rows, or ten with the end-to-end row.
      /// </summary>
      private void AddSepaLastschriftblock(Ausgangskorb ausgangskorb, ref int startlocation)
      {
         startlocation += 20;
         XRTable sepaLastschriftTable = GetTable(startlocation);
         sepaLastschriftTable.BeginInit();
         XRTableRow row1 = GetRow();
         sepaLastschriftTable.Rows.Add(row1);
         XRTableRow row2 = GetRow();
         sepaLastschriftTable.Rows.Add(row2);
         XRTableRow row3 = GetRow();
         sepaLastschriftTable.Rows.Add(row3);
         XRTableRow row4 = GetRow();
         sepaLastschriftTable.Rows.Add(row4);
         XRTableRow row5 = GetRow();
         sepaLastschriftTable.Rows.Add(row5);
         XRTableRow row11 = GetRow();
         // row11 is always created but only added here, between the amount and the creditor ID
         // rows, when ShowEndToEndForTransactionProtocol is set. The same flag guards filling its
         // cells further down.
         if (ausgangskorb.ShowEndToEndForTransactionProtocol)
         {
            sepaLastschriftTable.Rows.Add(row11);
         }
         XRTableRow row6 = GetRow();
         sepaLastschriftTable.Rows.Add(row6);
         XRTableRow row7 = GetRow();
         sepaLastschriftTable.Rows.Add(row7);
         XRTableRow row8 = GetRow();
         sepaLastschriftTable.Rows.Add(row8);
         XRTableRow row9 = GetRow();
         sepaLastschriftTable.Rows.Add(row9);

         XRTableCell cell1 = new XRTableCell
         {
            Width = LabelWidth,
            Text = EnumHelper.ConvertEnumToString(ausgangskorb.VorgangEnum),
            CanShrink = true,
            CanGrow = false
         };
         row1.Cells.Add(cell1);

         XRTableCell cell2 = new XRTableCell
         {
            Width = LabelWidth,
            Text = "Zahlungspflichtiger:",
            CanShrink = true,
            CanGrow = false
         };
         XRTableCell cell3 = new XRTableCell
         {
            Width = Contentwith,
            Text = ausgangskorb.AkEmpfName,
            CanShrink = true,
            CanGrow = false
         };
         row2.Cells.Add(cell2);
         row2.Cells.Add(cell3);

         // IsInternational switches only the captions (BIC/IBAN versus BLZ/Kontonr.); the values
         // come from AkEmpfBlz and AkEmpfKtoNrSeparated in both cases.
         XRTableCell cell4 = new XRTableCell
         {
            Width = LabelWidth,
            Text = ausgangskorb.IsInternational ? "BIC:" : "BLZ:",
            CanShrink = true,
            CanGrow = false
         };
         XRTableCell cell5 = new XRTableCell
         {
            Width = Contentwith,
            Text = ausgangskorb.AkEmpfBlz,
            CanShrink = true,
            CanGrow = false
         };
         row3.Cells.Add(cell4);
         row3.Cells.Add(cell5);

         XRTableCell cell6 = new XRTableCell
         {
            Width = LabelWidth,
            Text = ausgangskorb.IsInternational ? "IBAN:" : "Kontonr.:",
            CanShrink = true,
            CanGrow = false
         };
         XRTableCell cell7 = new XRTableCell
         {
            Width = Contentwith,
            Text = ausgangskorb.AkEmpfKtoNrSeparated,
            CanShrink = true,
            CanGrow = false
         };
         row4.Cells.Add(cell6);
         row4.Cells.Add(cell7);

         XRTableCell cell8 = new XRTableCell
         {
            Width = LabelWidth,
            Text = "Betrag:",
            CanShrink = true,
            CanGrow = false
         };
         // "#,#0.00" always prints two decimals and at least one integer digit, using the current
         // culture's separators. For example, 1234.5 prints as "1.234,50" in German and "1,234.50"
         // in US English, and 0 prints as "0,00". AkBetragWK is appended after a space.
         XRTableCell cell9 = new XRTableCell
         {
            Width = Contentwith,
            Text = string.Format(CultureInfo.CurrentCulture, "{0:#,#0.00} {1}", ausgangskorb.AkBetrag, ausgangskorb.AkBetragWK),
            CanShrink = true,
            CanGrow = false
         };
         row5.Cells.Add(cell8);
         row5.Cells.Add(cell9);
         if (ausgangskorb.ShowEndToEndForTransactionProtocol)
         {
            XRTableCell cell21 = new XRTableCell
            {
               Width = LabelWidth,
               Text = "End-to-End ID:",
               CanShrink = true,
               CanGrow = false
            };
            row11.Cells.Add(cell21);

            XRTableCell cell22 = new XRTableCell
            {
               Width = Contentwith,
               Text = ausgangskorb.EndToEndID,
               CanShrink = true,
               CanGrow = false
            };
            row11.Cells.Add(cell22);
         }

         XRTableCell cell10 = new XRTableCell
         {
            Width = LabelWidth,
            Text = "Gläubiger ID:",
            CanShrink = true,
            CanGrow = false
         };
         XRTableCell cell11 = new XRTableCell
         {
            Width = Contentwith,
            Text = ausgangskorb.CreditorId,
            CanShrink = true,
            CanGrow = false
         };
         row6.Cells.Add(cell10);
         row6.Cells.Add(cell11);

         XRTableCell cell12 = new XRTableCell
         {
            Width = LabelWidth,
            Text = "Mandatsref.:",
            CanShrink = true,
            CanGrow = false
         };
         XRTableCell cell13 = new XRTableCell
         {
            Width = Contentwith,
            Text = ausgangskorb.MandateId,
            CanShrink = true,
            CanGrow = false
         };
         row7.Cells.Add(cell12);
         row7.Cells.Add(cell13);

         XRTableCell cell14 = new XRTableCell
         {
            Width = LabelWidth,
            Text = "Lastschriftart:",
            CanShrink = true,
            CanGrow = false
         };
         // The debit type is turned into display text by EnumHelper, like the type names
         // elsewhere.
         XRTableCell cell15 = new XRTableCell
         {
            Width = Contentwith,
            Text = EnumHelper.ConvertEnumToString(ausgangskorb.DirDebTypeEnum),
            CanShrink = true,
            CanGrow = false
         };
         row8.Cells.Add(cell14);
         row8.Cells.Add(cell15);

         XRTableCell cell16 = new XRTableCell
         {
            Width = LabelWidth,
            Text = "Verwendungszweck:",
            CanShrink = true,
            CanGrow = false
         };
         // The purpose cell is the only cell in this table that may wrap and grow, so long text
         // can spread over several lines instead of being cut to the fixed row height.
         XRTableCell cell17 = new XRTableCell
         {
            Width = Contentwith,
            Text = ausgangskorb.AkText,
            Multiline = true,
            CanShrink = true,
            CanGrow = true,
            WordWrap = true
         };
         row9.Cells.Add(cell16);
         row9.Cells.Add(cell17);

         sepaLastschriftTable.AdjustSize();
         sepaLastschriftTable.EndInit();
         ReportHeader.Controls.Add(sepaLastschriftTable);
         startlocation += sepaLastschriftTable.Height;
      }

      /// <summary>
      /// Default block for types without a dedicated layout: only the rows from AddDefaultProps,
      /// with addHeaderRow deciding whether the type-name row appears.
      /// </summary>
      private void AddDefaultBlock(Ausgangskorb ausgangskorb, ref int startlocation, bool addHeaderRow)
      {
         startlocation += 20;

         XRTable table = GetTable(startlocation);
         table.BeginInit();
         AddDefaultProps(ausgangskorb, table, addHeaderRow);
         table.AdjustSize();
         table.EndInit();

         ReportHeader.Controls.Add(table);
         startlocation += table.Height;
      }

      /// <summary>
      /// Block for transactions that fail IsAuftragscenterValid: a single row with the converted
      /// type name and no amounts or recipient data.
      /// </summary>
      private void AddOtherBlock(Ausgangskorb ausgangskorb, ref int startlocation)
      {
         startlocation += 20;

         XRTable table = GetTable(startlocation);
         table.BeginInit();
         XRTableRow row1 = GetRow();
         table.Rows.Add(row1);

         XRTableCell cell1 = new XRTableCell
         {
            Width = LabelWidth,
            Text = EnumHelper.ConvertEnumToString(ausgangskorb.VorgangEnum),
            CanShrink = true,
            CanGrow = false
         };
         row1.Cells.Add(cell1);

         table.AdjustSize();
         table.EndInit();

         ReportHeader.Controls.Add(table);
         startlocation += table.Height;
      }

      #region AddFooterInfo

      /// <summary>
      /// Writes a group's summary: a 40-unit gap, a "Zusammenfassung" label, and then up to two
      /// sections. The new-orders section shows debit and/or credit sums; the changed-or-deleted
      /// section shows only a debit sum. Each label and table adds its own height to the shared
      /// position, so the sections stack in code order.
      /// </summary>
      private void AddFooterInfo(ParentTransactions parentTransactionse, ref int startlocation)
      {
         // A group without an account shows its sums in the home currency, as ParentTransactions does.
         var waehrung = parentTransactionse.Account != null ? parentTransactionse.Account.Waehrungskuerzel : DataProviderContainer.Resolve<IWaehrungsCache>().Hauswaehrung.Kuerzel;
         // The summary is separated from the group's last transaction block by 40 units, twice the
         // gap between transaction blocks.
         startlocation += 40;
         XRLabel sumLabel = new XRLabel
         {
            Text = "Zusammenfassung",
            Location = new Point(0, startlocation),
            Width = GetWidth(),
            CanShrink = true,
            CanGrow = false
         };

         ReportHeader.Controls.Add(sumLabel);
         startlocation += sumLabel.Height;

         // The new-orders section appears when either sum flag is set. Its table always gets both
         // rows, but each row gets cells only when its own flag is set, so with only one flag set
         // the other row stays empty.
         if (parentTransactionse.SumSollNewVisible || parentTransactionse.SumHabenNewVisivle)
         {
            XRLabel newLabel = new XRLabel
            {
               Text = "neue Aufträge",
               Location = new Point(0, startlocation),
               Width = GetWidth(),
               CanShrink = true,
               CanGrow = false
            };

            ReportHeader.Controls.Add(newLabel);
            startlocation += newLabel.Height;

            XRLabel summaryLine1 = new XRLabel
            {
               Text = "=============================================",
               Location = new Point(0, startlocation),
               Width = GetWidth(),
               CanShrink = true,
               CanGrow = false
            };
            ReportHeader.Controls.Add(summaryLine1);
            startlocation += summaryLine1.Height;

            XRTable summaryTable = GetTable(startlocation);
            summaryTable.BeginInit();

            XRTableRow row1 = GetRow();
            XRTableRow row2 = GetRow();
            summaryTable.Rows.Add(row1);
            summaryTable.Rows.Add(row2);

            if (parentTransactionse.SumSollNewVisible)
            {
               XRTableCell cell1 = new XRTableCell
               {
                  Width = LabelWidth,
                  Text = "Summe Soll:",
                  CanShrink = true,
                  CanGrow = false
               };
               row1.Cells.Add(cell1);

               XRTableCell cell2 = new XRTableCell
               {
                  Width = Contentwith,
                  Text = string.Format(CultureInfo.CurrentCulture, "{0:#,#0.00} {1}", parentTransactionse.SumSollNew, waehrung),
                  CanShrink = true,
                  CanGrow = false
               };
               row1.Cells.Add(cell2);
            }

            if (parentTransactionse.SumHabenNewVisivle)
            {
               XRTableCell cell1 = new XRTableCell
               {
                  Width = LabelWidth,
                  Text = "Summe Haben:",
                  CanShrink = true,
                  CanGrow = false
               };
               row2.Cells.Add(cell1);

               XRTableCell cell2 = new XRTableCell
               {
                  Width = Contentwith,
                  Text = string.Format(CultureInfo.CurrentCulture, "{0:#,#0.00} {1}", parentTransactionse.SumHabenNew, waehrung),
                  CanShrink = true,
                  CanGrow = false
               };
               row2.Cells.Add(cell2);
            }

            summaryTable.AdjustSize();
            summaryTable.EndInit();

            ReportHeader.Controls.Add(summaryTable);
            startlocation += summaryTable.Height;

            XRLabel summaryLine2 = new XRLabel
            {
               Text = "=============================================",
               Location = new Point(0, startlocation),
               Width = GetWidth(),
               CanShrink = true,
               CanGrow = false
            };
            ReportHeader.Controls.Add(summaryLine2);
            startlocation += summaryLine2.Height;
         }

         // The changed-or-deleted section depends only on SumSollEditVisible and prints only
         // SumSollEdit, framed by separator lines above and below the one-row table.
         if (parentTransactionse.SumSollEditVisible)
         {
            XRLabel editLabel = new XRLabel
            {
               Text = "Änderung oder Löschen bestehender Aufträge",
               Location = new Point(0, startlocation),
               Width = GetWidth(),
               CanShrink = true,
               CanGrow = false
            };

            ReportHeader.Controls.Add(editLabel);
            startlocation += editLabel.Height;

            XRLabel summaryLine = new XRLabel
            {
               Text = "=============================================",
               Location = new Point(0, startlocation),
               Width = GetWidth(),
               CanShrink = true,
               CanGrow = false
            };
            ReportHeader.Controls.Add(summaryLine);
            startlocation += summaryLine.Height;

            XRTable summaryTable = GetTable(startlocation);
            summaryTable.BeginInit();

            XRTableRow row1 = GetRow();

            XRTableCell cell1 = new XRTableCell
            {
               Width = LabelWidth,
               Text = "Summe Soll:",
               CanShrink = true,
               CanGrow = false
            };
            row1.Cells.Add(cell1);

            XRTableCell cell2 = new XRTableCell
            {
               Width = Contentwith,
               Text = string.Format(CultureInfo.CurrentCulture, "{0:#,#0.00} {1}", parentTransactionse.SumSollEdit, waehrung),
               CanShrink = true,
               CanGrow = false
            };
            row1.Cells.Add(cell2);

            summaryTable.Rows.Add(row1);
            summaryTable.AdjustSize();
            summaryTable.EndInit();

            ReportHeader.Controls.Add(summaryTable);
            startlocation += summaryTable.Height;

            XRLabel summaryLine1 = new XRLabel
            {
               Text = "=============================================",
               Location = new Point(0, startlocation),
               Width = GetWidth(),
               CanShrink = true,
               CanGrow = false
            };
            ReportHeader.Controls.Add(summaryLine1);
            startlocation += summaryLine1.Height;
         }
      }

      #endregion

      /// <summary>
      /// Creates an empty table at the left edge and the given y-position, spanning the usable page
      /// width. Callers add rows and must call AdjustSize before reading its height.
      /// </summary>
      private XRTable GetTable(int startlocation)
      {
         XRTable table = new XRTable
         {
            Location = new Point(0, startlocation),
            Width = GetWidth()
         };

         return table;
      }

      /// <summary>
      /// Every row gets the fixed RowHeight and may shrink but not grow; growth is allowed only on
      /// the purpose cells.
      /// </summary>
      private static XRTableRow GetRow()
      {
         XRTableRow row = new XRTableRow
         {
            Height = RowHeight,
            CanShrink = true,
            CanGrow = false
         };

         return row;
      }

      /// <summary>
      /// Usable width is the page width minus both side margins; with the designer values that is
      /// 827 − 60 − 60 = 707, the same width as the page-number field in the footer.
      /// </summary>
      private int GetWidth()
      {
         return PageWidth - Margins.Left - Margins.Right;
      }

      /// <summary>
      /// Fills a table with the rows shared by several block types. The rows are created in display
      /// order, but the type-name row (row1) and the end-to-end row (row6) are added only when
      /// their condition holds.
      /// </summary>
      private static void AddDefaultProps(Ausgangskorb ausgangskorb, XRTable table, bool addHeaderRow)
      {
         XRTableRow row1 = GetRow();
         if (addHeaderRow)
         {
            table.Rows.Add(row1);
         }

         XRTableRow row2 = GetRow();
         table.Rows.Add(row2);

         XRTableRow row3 = GetRow();
         table.Rows.Add(row3);

         XRTableRow row4 = GetRow();
         table.Rows.Add(row4);

         XRTableRow row5 = GetRow();
         table.Rows.Add(row5);

         XRTableRow row6 = GetRow();
         // Because row6 is added between the amount and purpose rows, the end-to-end ID appears
         // there when ShowEndToEndForTransactionProtocol is set.
         if (ausgangskorb.ShowEndToEndForTransactionProtocol)
         {
            table.Rows.Add(row6);
         }

         XRTableRow row7 = GetRow();
         table.Rows.Add(row7);

         XRTableCell cell1 = new XRTableCell
         {
            Width = LabelWidth,
            Text = EnumHelper.ConvertEnumToString(ausgangskorb.VorgangEnum),
            CanShrink = true,
            CanGrow = false
         };
         row1.Cells.Add(cell1);

         // The recipient, bank, account, amount, end-to-end and purpose cells are filled only when
         // Konto is non-null. With a null Konto, rows 2 to 5 and 7 are still part of the table but
         // have no cells.
         if (ausgangskorb.Konto != null)
         {
            //Name des Empfängers
            XRTableCell cell2 = new XRTableCell
            {
               Width = LabelWidth,
               Text = "Empfänger:",
               CanShrink = true,
               CanGrow = false
            };
            row2.Cells.Add(cell2);

            XRTableCell cell3 = new XRTableCell
            {
               Width = Contentwith,
               Text = ausgangskorb.AkEmpfName,
               CanShrink = true,
               CanGrow = false
            };
            row2.Cells.Add(cell3);

            XRTableCell cell4 = new XRTableCell
            {
               Width = LabelWidth,
               Text = ausgangskorb.IsInternational ? "BIC:" : "BLZ:",
               CanShrink = true,
               CanGrow = false
            };
            row3.Cells.Add(cell4);

            XRTableCell cell5 = new XRTableCell
            {
               Width = Contentwith,
               Text = ausgangskorb.AkEmpfBlz,
               CanShrink = true,
               CanGrow = false
            };
            row3.Cells.Add(cell5);

            XRTableCell cell7 = new XRTableCell
            {
               Width = LabelWidth,
               Text = ausgangskorb.IsInternational ? "IBAN:" : "Kontonr.:",
               CanShrink = true,
               CanGrow = false
            };
            row4.Cells.Add(cell7);

            XRTableCell cell8 = new XRTableCell
            {
               Width = Contentwith,
               Text = ausgangskorb.AkEmpfKtoNrSeparated,
               CanShrink = true,
               CanGrow = false
            };
            row4.Cells.Add(cell8);

            XRTableCell cell9 = new XRTableCell
            {
               Width = LabelWidth,
               Text = "Betrag:",
               CanShrink = true,
               CanGrow = false
            };
            row5.Cells.Add(cell9);

            // The amount here comes from AkBetragForDisplayInOnlinecenter, whereas the
            // direct-debit block prints AkBetrag; both use the same format and currency suffix.
            XRTableCell cell10 = new XRTableCell
            {
               Width = Contentwith,
               Text = string.Format(CultureInfo.CurrentCulture, "{0:#,#0.00} {1}", ausgangskorb.AkBetragForDisplayInOnlinecenter, ausgangskorb.AkBetragWK),
               CanShrink = true,
               CanGrow = false
            };
            row5.Cells.Add(cell10);

            if (ausgangskorb.ShowEndToEndForTransactionProtocol)
            {
               XRTableCell cell11 = new XRTableCell
               {
                  Width = LabelWidth,
                  Text = "End-to-End ID:",
                  CanShrink = true,
                  CanGrow = false
               };
               row6.Cells.Add(cell11);

               XRTableCell cell12 = new XRTableCell
               {
                  Width = Contentwith,
                  Text = ausgangskorb.EndToEndID,
                  CanShrink = true,
                  CanGrow = false
               };
               row6.Cells.Add(cell12);
            }

            //Verwendungzweck
            XRTableCell cell13 = new XRTableCell
            {
               Width = LabelWidth,
               Text = "Verwendungszweck:",
               CanShrink = true,
               CanGrow = false
            };
            row7.Cells.Add(cell13);

            XRTableCell cell14 = new XRTableCell
            {
               Width = Contentwith,
               Text = ausgangskorb.AkText,
               Multiline = true,
               CanShrink = true,
               CanGrow = true,
               WordWrap = true
            };
            row7.Cells.Add(cell14);
         }
      }

      #endregion

      #region Designer

      /// <summary>
      /// Sets up the fixed layout: A4 portrait at 827 × 1169 with 60-unit margins, a 114.84-high
      /// report header holding the title, creation and database labels between two lines, a
      /// zero-height Detail band, and a page footer with a centered page-info field. The base font
      /// is Segoe UI 9.75. The header label's placeholder text is replaced by the constructor.
      /// </summary>
      private void InitializeComponent()
      {
         Detail = new DetailBand();
         TopMargin = new TopMarginBand();
         BottomMargin = new BottomMarginBand();
         ReportHeader = new ReportHeaderBand();
         xrLine2 = new XRLine();
         xrLabel1 = new XRLabel();
         xrLine1 = new XRLine();
         xrLabel2 = new XRLabel();
         xrLabel3 = new XRLabel();
         xrLabelErstellung = new XRLabel();
         xrLabelDatenbankdatei = new XRLabel();
         xrLabelHeader = new XRLabel();
         PageFooter = new PageFooterBand();
         xrPageInfo2 = new XRPageInfo();
         ((ISupportInitialize)this).BeginInit();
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
         // ReportHeader
         // 
         ReportHeader.Controls.AddRange(new XRControl[] {
            xrLine2,
            xrLabel1,
            xrLine1,
            xrLabel2,
            xrLabel3,
            xrLabelErstellung,
            xrLabelDatenbankdatei,
            xrLabelHeader});
         ReportHeader.HeightF = 114.8429F;
         ReportHeader.Name = "ReportHeader";
         // 
         // xrLine2
         // 
         xrLine2.LocationFloat = new PointFloat(0F, 112.8429F);
         xrLine2.Name = "xrLine2";
         xrLine2.SizeF = new SizeF(498.9583F, 2F);
         // 
         // xrLabel1
         // 
         xrLabel1.BorderWidth = 0F;
         xrLabel1.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         xrLabel1.LocationFloat = new PointFloat(0F, 53.20832F);
         xrLabel1.Name = "xrLabel1";
         xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
         xrLabel1.SizeF = new SizeF(161.4583F, 18.83332F);
         xrLabel1.StylePriority.UseBorderWidth = false;
         xrLabel1.StylePriority.UseFont = false;
         xrLabel1.Text = "Transaktionsprotokoll";
         // 
         // xrLine1
         // 
         xrLine1.LocationFloat = new PointFloat(6.357829E-05F, 51.20831F);
         xrLine1.Name = "xrLine1";
         xrLine1.SizeF = new SizeF(498.9583F, 2F);
         // 
         // xrLabel2
         // 
         xrLabel2.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         xrLabel2.LocationFloat = new PointFloat(0F, 92.68268F);
         xrLabel2.Name = "xrLabel2";
         xrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
         xrLabel2.SizeF = new SizeF(102.0833F, 20.16026F);
         xrLabel2.StylePriority.UseFont = false;
         xrLabel2.Text = "Datenbankdatei:";
         // 
         // xrLabel3
         // 
         xrLabel3.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         xrLabel3.LocationFloat = new PointFloat(0F, 72.04164F);
         xrLabel3.Multiline = true;
         xrLabel3.Name = "xrLabel3";
         xrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
         xrLabel3.SizeF = new SizeF(102.0833F, 20.64104F);
         xrLabel3.StylePriority.UseFont = false;
         xrLabel3.Text = "Erstellung:\r\n";
         // 
         // xrLabelErstellung
         // 
         xrLabelErstellung.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         xrLabelErstellung.LocationFloat = new PointFloat(150F, 72.04164F);
         xrLabelErstellung.Multiline = true;
         xrLabelErstellung.Name = "xrLabelErstellung";
         xrLabelErstellung.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
         xrLabelErstellung.SizeF = new SizeF(348.9583F, 20.64104F);
         xrLabelErstellung.StylePriority.UseFont = false;
         // 
         // xrLabelDatenbankdatei
         // 
         xrLabelDatenbankdatei.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         xrLabelDatenbankdatei.LocationFloat = new PointFloat(150F, 92.84293F);
         xrLabelDatenbankdatei.Multiline = true;
         xrLabelDatenbankdatei.Name = "xrLabelDatenbankdatei";
         xrLabelDatenbankdatei.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
         xrLabelDatenbankdatei.SizeF = new SizeF(348.9583F, 20F);
         xrLabelDatenbankdatei.StylePriority.UseFont = false;
         xrLabelDatenbankdatei.Text = "\r\n";
         // 
         // xrLabelHeader
         // 
         xrLabelHeader.Font = new Font("Times New Roman", 10F);
         xrLabelHeader.ForeColor = SystemColors.AppWorkspace;
         xrLabelHeader.LocationFloat = new PointFloat(0F, 0F);
         xrLabelHeader.Multiline = true;
         xrLabelHeader.Name = "xrLabelHeader";
         xrLabelHeader.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
         xrLabelHeader.SizeF = new SizeF(498.9583F, 20F);
         xrLabelHeader.StylePriority.UseFont = false;
         xrLabelHeader.StylePriority.UseForeColor = false;
         xrLabelHeader.Text = "{Produktname}, am {Datum}";
         // 
         // PageFooter
         // 
         PageFooter.Controls.AddRange(new XRControl[] {
            xrPageInfo2});
         PageFooter.HeightF = 23F;
         PageFooter.Name = "PageFooter";
         // 
         // xrPageInfo2
         // 
         xrPageInfo2.AnchorVertical = VerticalAnchorStyles.Top;
         xrPageInfo2.Font = new Font("Segoe UI", 12F);
         xrPageInfo2.LocationFloat = new PointFloat(6.357829E-05F, 0F);
         xrPageInfo2.Name = "xrPageInfo2";
         xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
         xrPageInfo2.SizeF = new SizeF(707F, 23F);
         xrPageInfo2.StylePriority.UseFont = false;
         xrPageInfo2.StylePriority.UseTextAlignment = false;
         xrPageInfo2.TextAlignment = TextAlignment.MiddleCenter;
         // 
         // TransaktionsprotokollReport_Neu
         // 
         Bands.AddRange(new Band[] {
            Detail,
            TopMargin,
            BottomMargin,
            ReportHeader,
            PageFooter});
         Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         Margins = new System.Drawing.Printing.Margins(60, 60, 60, 60);
         PageHeight = 1169;
         PageWidth = 827;
         PaperKind = System.Drawing.Printing.PaperKind.A4;
         Version = "15.2";
         ((ISupportInitialize)this).EndInit();
      }

      #endregion
   }
}
