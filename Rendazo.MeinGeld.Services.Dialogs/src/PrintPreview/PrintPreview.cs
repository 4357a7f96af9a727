/*
 * Shows an XtraReport in a preview window and remembers page margins per report type. The
 * constructor binds the print control to the report's printing system, loads each side's margin
 * from configuration (falling back to the report's own margin) and applies the configured default
 * printer. On closing, each side whose margin now differs from that stored-or-default value is
 * written back to local configuration.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils.Zip;
using DevExpress.XtraReports.UI;
using Rendazo.MeinGeld.Services.Configurations;

namespace Rendazo.MeinGeld.Services.Dialogs.PrintPreview
{
  public partial class PrintPreview : Form
  {
    /// <summary>
    /// Set only by the report constructor; the margin helpers read its type name and margins.
    /// </summary>
    private readonly XtraReport _report;


    private enum PageMargin
    {
      Left,
      Right,
      Top,
      Bottom
    }


    public PrintPreview()
    {
      InitializeComponent();
    }

    public PrintPreview(XtraReport report) : this()
    {
      try
      {
        _report = report;
        CenterToParent();
      }
      catch (Exception)
      {
      }

      printControl1.PrintingSystem = report.PrintingSystem;

      // Each side of the control's page settings gets the margin stored for the report type, or the
      // report's own margin.
      printControl1.PrintingSystem.PageSettings.LeftMargin = GetMargin(PageMargin.Left);
      printControl1.PrintingSystem.PageSettings.RightMargin = GetMargin(PageMargin.Right);
      printControl1.PrintingSystem.PageSettings.TopMargin = GetMargin(PageMargin.Top);
      printControl1.PrintingSystem.PageSettings.BottomMargin = GetMargin(PageMargin.Bottom);

      try
      {
        // Any failure while applying the configured default printer is swallowed, so the preview
        // still opens with the printing system's current printer.
        printControl1.PrintingSystem.PageSettings.AssignPrinterSettings(Configurations.Einstellungen.ProgrammEinstellungen.DruckerStandardDrucker, string.Empty, new DevExpress.XtraPrinting.PrinterSettingsUsing());
      }
      catch (Exception)
      {
      }
    }


    protected override void OnClosing(CancelEventArgs e)
    {
      // Reads the margins as the user left them in the preview, before the base close runs.
      SetMargin(PageMargin.Left, printControl1.PrintingSystem.PageSettings.LeftMargin);
      SetMargin(PageMargin.Right, printControl1.PrintingSystem.PageSettings.RightMargin);
      SetMargin(PageMargin.Top, printControl1.PrintingSystem.PageSettings.TopMargin);
      SetMargin(PageMargin.Bottom, printControl1.PrintingSystem.PageSettings.BottomMargin);

      base.OnClosing(e);
    }


    private int GetMargin(PageMargin side)
    {
      // Key is the report's type name plus the side, e.g. a report type InvoiceReport and Left
      // gives "InvoiceReport.Left".
      var reportName = _report.GetType().Name + "." + side.ToString();
      var margin = 0;
      switch (side)
      {
          case PageMargin.Left:
            (margin) = _report.Margins.Left;
            break;
          case PageMargin.Right:
            (margin) = _report.Margins.Right;
            break;
          case PageMargin.Top:
            (margin) = _report.Margins.Top;
            break;
          case PageMargin.Bottom:
            (margin) = _report.Margins.Bottom;
            break;
      }

      // The report's own margin (not the page setting, which the preview changes) is the fallback
      // when nothing is stored under this key.
      return Config.GetIntProperty(nameof(PrintPreview), reportName, margin);
    }


    private void SetMargin(PageMargin side, int margin)
    {
      // A write happens only on change: with nothing stored and a report Left margin of 100,
      // keeping 100 writes nothing, while moving it to 80 stores 80.
      var om = GetMargin(side);
      if (margin == om) return;

      var reportName = _report.GetType().Name + "." + side.ToString();

      Config.SetProperty(Config.Scope.Local, nameof(PrintPreview), reportName, margin);
    }


    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
